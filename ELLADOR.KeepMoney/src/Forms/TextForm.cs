/*
 * A small edit dialog that returns its trimmed text and, once prepared by UsedByGtd, a GtdColor
 * chosen from a combo box filled with the enum's names. Init sets the banner and the starting
 * text. UsedByGtd with an item loads that item's text and color and writes both back when OK is
 * clicked. UsedByMutliTextEdit instead makes the text box multiline and makes both the box and the
 * form 50 pixels taller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using ELLADOR.KeepMoney.Util;
using ELLADOR.KeepMoney.UI;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Forms;

namespace ELLADOR.KeepMoney.Forms
{
	public class TextForm : ParentForm
	{
		private System.Windows.Forms.PictureBox pictureBoxLogo;

		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.ComboBox comboBoxColor;

		ListViewItemGtd gtdItem = null;
		private System.ComponentModel.IContainer components = null;

		public TextForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Program.Translation.ApplyTo(this);
		}

		public string GetText
		{
			get
			{
				return textBox1.Text.Trim();
			}
		}

		public GtdColor	GetColor
		{
			get
			{
				// The cast relies on the combo holding the GtdColor names in value order, with
				// values numbered from zero; if UsedByGtd was never called, the combo is empty and
				// the index is -1.
				return (GtdColor)comboBoxColor.SelectedIndex;
			}
		}

        public void Init(string title, string describe, string text)
        {
            // Create and display the banner in this form
            ELLADOR.Utility.BannerFactory.CreateBannerEx(this,
                pictureBoxLogo,
                Properties.Resources.box1_32,
                title, describe);
            this.textBox1.Text = text;
        }

		public void	UsedByGtd(ListViewItemGtd gtdItem)
		{
			this.comboBoxColor.Visible = true;

			// This appends to whatever the combo already holds, so a second call lists every name
			// twice.
			this.comboBoxColor.Items.AddRange(System.Enum.GetNames(typeof(GtdColor)));
			this.comboBoxColor.SelectedIndex = 0;
			if(gtdItem != null)
			{
				this.gtdItem = gtdItem;
				this.textBox1.Text = gtdItem.Text;
				this.comboBoxColor.SelectedIndex = (int)gtdItem.GroupField.Color;
			}
		}

		public void	UsedByMutliTextEdit()
		{
			this.comboBoxColor.Visible = false;
			this.Height += 50;
			this.textBox1.Multiline = true;
			this.textBox1.Height += 50;
		}


		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			if(gtdItem != null)
			{
				gtdItem.Text = textBox1.Text.Trim();
				gtdItem.GroupField.Color = (GtdColor)comboBoxColor.SelectedIndex;
				// The item's own color is taken from the group's border color after the group
				// color is set, so it follows the new choice.
				gtdItem.Color = gtdItem.GroupField.ColorBorder;
			}
			this.DialogResult =  DialogResult.OK;
		}


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.comboBoxColor = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(336, 55);
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox1.Location = new System.Drawing.Point(0, 55);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(336, 21);
            this.textBox1.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(264, 82);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(60, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "确定";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // comboBoxColor
            // 
            this.comboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColor.FormattingEnabled = true;
            this.comboBoxColor.Location = new System.Drawing.Point(0, 84);
            this.comboBoxColor.Name = "comboBoxColor";
            this.comboBoxColor.Size = new System.Drawing.Size(132, 20);
            this.comboBoxColor.TabIndex = 3;
            this.comboBoxColor.Visible = false;
            // 
            // TextForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 111);
            this.Controls.Add(this.comboBoxColor);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.pictureBoxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SingleLineForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "字符编辑器";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

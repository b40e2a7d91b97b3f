/*
 * Edits a GroupField in place. Init stores the group, fills the text boxes and builds one icon
 * item per image in Program.ImagesList. OK copies the trimmed text and selected icon index back
 * and sets Program.SaveKMD. Nothing is written until OK, so Cancel leaves the group unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELLADOR.Utility;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;
using ELLADOR.KeepMoney.Properties;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// Dialog for a group's name, note and icon; OK writes them into the group.
    /// </summary>
    public class GroupForm : ParentForm
    {
        private IContainer components = null;
        GroupField group = null;

        public GroupForm()
        {
            InitializeComponent();
            Program.Translation.ApplyTo(this);
            // The list view shares Program's image list, so its items line up with the indexes
            // stored in IconIndex.
            this.listViewIcon.LargeImageList = Program.ImagesList;
        }

        public void Init(GroupField groupField)
        {
            group = groupField;
            BannerFactory.CreateBannerEx(this, pictureBoxLogo, Resources.groupE32, LanguageUtil.编辑群组, LanguageUtil.编辑当前选定群组的属性);
            textBoxName.Text = group.Name;
            textBoxNote.Text = group.Note;
            // The item index is the icon's index in Program.ImagesList.
            for (int i = 0; i < Program.ImagesList.Images.Count; i++)
                listViewIcon.Items.Add(new ListViewItem(string.Empty, i));
            // An index beyond the list preselects nothing. For example, with 12 images and
            // IconIndex 15, no item is selected, and the check on SelectedIndices in
            // buttonOk_Click keeps 15 unless the user picks an icon.
            if (group.IconIndex < listViewIcon.Items.Count)
                listViewIcon.Items[group.IconIndex].Selected = true;
        }

        void buttonOk_Click(object sender, EventArgs e)
        {
            // Writes straight into the GroupField passed to Init, so the caller sees the change
            // through its own reference.
            group.Name = textBoxName.Text.Trim();
            group.Note = textBoxNote.Text.Trim();
            if (listViewIcon.SelectedIndices.Count > 0)
                group.IconIndex = listViewIcon.SelectedIndices[0];
            Program.SaveKMD = true;
            this.DialogResult = DialogResult.OK;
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
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.listViewIcon = new System.Windows.Forms.ListView();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(352, 55);
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 70);
            this.labelName.Name = "labelName";
            this.labelName.Text = LanguageUtil.名称;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(80, 66);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(260, 21);
            this.textBoxName.TabIndex = 1;
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(12, 97);
            this.labelNote.Name = "labelNote";
            this.labelNote.Text = LanguageUtil.备注;
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new System.Drawing.Point(80, 93);
            this.textBoxNote.Multiline = true;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new System.Drawing.Size(260, 40);
            this.textBoxNote.TabIndex = 2;
            // 
            // listViewIcon
            // 
            this.listViewIcon.HideSelection = false;
            this.listViewIcon.Location = new System.Drawing.Point(12, 141);
            this.listViewIcon.MultiSelect = false;
            this.listViewIcon.Name = "listViewIcon";
            this.listViewIcon.Size = new System.Drawing.Size(328, 110);
            this.listViewIcon.TabIndex = 3;
            this.listViewIcon.UseCompatibleStateImageBehavior = false;
            this.listViewIcon.View = System.Windows.Forms.View.LargeIcon;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(200, 261);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "确定";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(275, 261);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // GroupForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 295);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.listViewIcon);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.pictureBoxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑群组";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.TextBox textBoxNote;
        private System.Windows.Forms.ListView listViewIcon;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}

/*
 * Shows a fixed-size About dialog with a banner, four link labels and a read-only contact text
 * box. The constructor builds the controls, translates their text, then lays out the link labels.
 * The banner is drawn later, on Load, so it appears after translation. Each link click is handled
 * by one method that acts on that link and then closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ELLADOR.KeepMoney.Configuration;

namespace ELLADOR.KeepMoney.Forms {

	public class AboutForm : ParentForm {

		public AboutForm() {

			InitializeComponent();
			// Translation runs after InitializeComponent, so every control it relabels already
			// exists.
			Program.Translation.ApplyTo(this);

			// Only the four link labels are passed; the banner and the contact text box keep their
			// designer positions.
			SetControlLocation(new Control[] {
			   labelWebSite,
			   labelAcknowledgements,
			   labelLicense,
                           labelDonate,
			});
		}

		// 客户端装入触发的事件
		private void OnFormLoad(object sender, EventArgs e) {
			// The banner is built on Load, after translation, and shows the program's product
			// version (the build's InformationalVersion, as AppDefines.version).
			Utility.BannerFactory.CreateBannerEx(this, 
				this.m_bannerImage, Properties.Resources.rmb1_32, AppDefines.fullName, Application.ProductVersion);
		}

                /// <summary>
                /// Every link handler closes the dialog after acting on the click.
                /// </summary>
                private void OnLinkHomepage(object sender, LinkLabelLinkClickedEventArgs e)
                {
                    AppDefines.WebSite.Show(string.Empty);
                    Close();
                }

                private void OnLinkLicenseFile(object sender, LinkLabelLinkClickedEventArgs e)
                {
                    Close();
                }

                private void OnLinkAcknowledgements(object sender, LinkLabelLinkClickedEventArgs e)
                {
                    // Starting a process with an address opens it in the system's default handler
                    // for that kind of address.
                    System.Diagnostics.Process.Start("http://www.project.example");
                    Close();
                }

                private void OnLinkDonate(object sender, LinkLabelLinkClickedEventArgs e)
                {
                    // This uses the same WebSite.Show call as the homepage link, passing the
                    // donation address.
                    AppDefines.WebSite.Show(AppDefines.WebSite.DonationsUrl);
                    Close();
                } 

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Layout is suspended and the banner's initialization is bracketed, so the settings below
		/// apply together. ResumeLayout(false) followed by PerformLayout then runs a single layout
		/// pass at the end.
		/// </summary>
		private void InitializeComponent() {
			this.m_bannerImage = new System.Windows.Forms.PictureBox();
			this.labelWebSite = new System.Windows.Forms.LinkLabel();
			this.labelLicense = new System.Windows.Forms.LinkLabel();
			this.labelAcknowledgements = new System.Windows.Forms.LinkLabel();
			this.labelDonate = new System.Windows.Forms.LinkLabel();
			this.textBox1 = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.m_bannerImage)).BeginInit();
			this.SuspendLayout();

			this.m_bannerImage.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_bannerImage.Location = new System.Drawing.Point(0, 0);
			this.m_bannerImage.Name = "m_bannerImage";
			this.m_bannerImage.Size = new System.Drawing.Size(295, 55);
			this.m_bannerImage.TabIndex = 0;
			this.m_bannerImage.TabStop = false;

			//
			// linkWebSite
			//
			this.labelWebSite.AutoSize = true;
			this.labelWebSite.Location = new System.Drawing.Point(20, 67);
			this.labelWebSite.Name = "labelWebSite";
			this.labelWebSite.Size = new System.Drawing.Size(29, 12);
			this.labelWebSite.TabIndex = 4;
			this.labelWebSite.TabStop = true;
			this.labelWebSite.Text = "主页";
			this.labelWebSite.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkHomepage);
			//
			// linkLicense
			//
			this.labelLicense.AutoSize = true;
			this.labelLicense.Location = new System.Drawing.Point(175, 67);
			this.labelLicense.Name = "labelLicense";
			this.labelLicense.Size = new System.Drawing.Size(29, 12);
			this.labelLicense.TabIndex = 7;
			this.labelLicense.TabStop = true;
			this.labelLicense.Text = "许可";
			this.labelLicense.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkLicenseFile);
			//
			// linkAcknowledgements
			//
			this.labelAcknowledgements.AutoSize = true;
			this.labelAcknowledgements.Location = new System.Drawing.Point(93, 67);
			this.labelAcknowledgements.Name = "labelAcknowledgements";
			this.labelAcknowledgements.Size = new System.Drawing.Size(29, 12);
			this.labelAcknowledgements.TabIndex = 5;
			this.labelAcknowledgements.TabStop = true;
			this.labelAcknowledgements.Text = "鸣谢";
			this.labelAcknowledgements.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkAcknowledgements);
			//
			// labelDonate
			//
			this.labelDonate.AutoSize = true;
			this.labelDonate.Location = new System.Drawing.Point(248, 67);
			this.labelDonate.Name = "labelDonate";
			this.labelDonate.Size = new System.Drawing.Size(29, 12);
			this.labelDonate.TabIndex = 8;
			this.labelDonate.TabStop = true;
			this.labelDonate.Text = "捐助";
			this.labelDonate.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkDonate);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.textBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134))); this.textBox1.Location = new System.Drawing.Point(22, 91); 
            this.textBox1.Multiline = true; 
            this.textBox1.Name = "textBox1"; 
            this.textBox1.ReadOnly = true; 
            this.textBox1.Size = new System.Drawing.Size(254, 53); 
            this.textBox1.TabIndex = 9; 
            this.textBox1.Text = "Q  Q：12345678\r\n\r\nmail：contact@mail.example"; 

			//
			// AboutForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(295, 156);
            this.Controls.Add(this.textBox1); 
			this.Controls.Add(this.labelDonate);
			this.Controls.Add(this.labelAcknowledgements);
			this.Controls.Add(this.labelLicense);
			this.Controls.Add(this.labelWebSite);
			this.Controls.Add(this.m_bannerImage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "金钱袋";
			this.Load += new System.EventHandler(this.OnFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_bannerImage)).EndInit();
			this.ResumeLayout(false);
                        this.PerformLayout(); 
		}

		#endregion

		#region Private Member Variables

		private System.Windows.Forms.PictureBox m_bannerImage;
		private System.Windows.Forms.LinkLabel labelWebSite;
		private System.Windows.Forms.LinkLabel labelLicense;
		private System.Windows.Forms.LinkLabel labelAcknowledgements;
		private System.Windows.Forms.LinkLabel labelDonate;
		private System.Windows.Forms.TextBox textBox1;

		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion
	}
}

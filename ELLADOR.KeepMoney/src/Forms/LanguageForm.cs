/*
 * Lets the user pick the interface language from one built-in row plus a row for each file in
 * AppDefines.languagePath that loads as a translation. The constructor applies the current
 * translation, and Init must be called afterwards to draw the banner and fill the list. Picking a
 * different row, once confirmed, stores that row's text in Program.AppConfig.App.Language. For the
 * default language it only shows a message; any other language reloads the translation and closes
 * the form with DialogResult.OK.
 */
using System;
using System.IO;

using System.Windows.Forms;

using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Forms
{
	public class LanguageForm:ParentForm
	{
		private PictureBox pictureBox1;
                private ListView listView1;
                private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
                private ColumnHeader columnHeader3;
                private ColumnHeader columnHeader4;
                private Button buttonMore;
		
                protected override void Dispose(bool disposing) {
                    if (disposing && (components != null)) {
                        components.Dispose();
                    }
                    base.Dispose(disposing);
                }		
		
		private void InitializeComponent() {
                    this.pictureBox1 = new System.Windows.Forms.PictureBox();
                    this.listView1 = new System.Windows.Forms.ListView();
                    this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
                    this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
                    this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
                    this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
                    this.buttonMore = new System.Windows.Forms.Button();
                    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
                    this.SuspendLayout();
                    // 
                    // pictureBox1
                    // 
                    this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
                    this.pictureBox1.Location = new System.Drawing.Point(0, 0);
                    this.pictureBox1.Name = "pictureBox1";
                    this.pictureBox1.Size = new System.Drawing.Size(479, 55);
                    this.pictureBox1.TabIndex = 0;
                    this.pictureBox1.TabStop = false;
                    // 
                    // listView1
                    // 
                    this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
                    this.listView1.Cursor = System.Windows.Forms.Cursors.Hand;
                    this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
                    this.listView1.FullRowSelect = true;
                    this.listView1.GridLines = true;
                    this.listView1.Location = new System.Drawing.Point(0, 55);
                    this.listView1.MultiSelect = false;
                    this.listView1.Name = "listView1";
                    this.listView1.ShowGroups = false;
                    this.listView1.Size = new System.Drawing.Size(479, 203);
                    this.listView1.TabIndex = 1;
                    this.listView1.UseCompatibleStateImageBehavior = false;
                    this.listView1.View = System.Windows.Forms.View.Details;
                    this.listView1.SelectedIndexChanged += new System.EventHandler(this.OnLanguageChanged);
                    // 
                    // columnHeader1
                    // 
                    this.columnHeader1.Text = "可用语言";
                    this.columnHeader1.Width = 120;
                    // 
                    // columnHeader2
                    // 
                    this.columnHeader2.Text = "版本";
                    this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    this.columnHeader2.Width = 62;
                    // 
                    // columnHeader3
                    // 
                    this.columnHeader3.Text = "作者";
                    this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    this.columnHeader3.Width = 94;
                    // 
                    // columnHeader4
                    // 
                    this.columnHeader4.Text = "联系方式";
                    this.columnHeader4.Width = 191;
                    // 
                    // buttonMore
                    // 
                    this.buttonMore.Location = new System.Drawing.Point(335, 264);
                    this.buttonMore.Name = "buttonMore";
                    this.buttonMore.Size = new System.Drawing.Size(132, 23);
                    this.buttonMore.TabIndex = 2;
                    this.buttonMore.Text = "获取更多语言...";
                    this.buttonMore.UseVisualStyleBackColor = true;
                    this.buttonMore.Click += new System.EventHandler(this.OnMoreLanguage);
                    // 
                    // LanguageForm
                    // 
                    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.ClientSize = new System.Drawing.Size(479, 299);
                    this.Controls.Add(this.buttonMore);
                    this.Controls.Add(this.listView1);
                    this.Controls.Add(this.pictureBox1);
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                    this.MaximizeBox = false;
                    this.MinimizeBox = false;
                    this.Name = "LanguageForm";
                    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    this.Text = "选择语言";
                    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
                    this.ResumeLayout(false);
                }

                System.ComponentModel.IContainer components = null;

                public LanguageForm()
		{
			InitializeComponent();
			
			// This runs after InitializeComponent so that every control it translates already
			// exists.
			Program.Translation.ApplyTo(this);
		}
				
		public void	Init()
		{
			// Create the Banner ..
                    ELLADOR.Utility.BannerFactory.CreateBannerEx(this,
				pictureBox1, 
				Properties.Resources.language_32,
                                LanguageUtil.选择语言,
                                LanguageUtil.在这里你可以选择另一种用户界面语言);
			
			// Check my 'Language' Folder Exists ?..
			if(!Directory.Exists(AppDefines.languagePath))
				// My Folder Not Found ,,,Recreate..
				Directory.CreateDirectory(AppDefines.languagePath);
			
			// Add the default Simplified Chinese item in ListView
                ListViewItem lvi = listView1.Items.Add("简体中文");
			string[] version = AppDefines.version.Split('.');
			lvi.SubItems.Add(version[0]+"."+version[1]);
			lvi.SubItems.Add("KeepMoney");
			lvi.SubItems.Add("http://www.ledgerapp.example");
			LoadLanguageInfo();

		}
		
		void	OnMoreLanguage(object sender , EventArgs e)
		{
			AppDefines.WebSite.Show(AppDefines.WebSite.languageUrl);
		}
		
		void	OnLanguageChanged(object sender , EventArgs e)
                {
                    // SelectedIndexChanged also fires when the old row is deselected and nothing
                    // is selected yet, and that call is ignored.
                    if (listView1.SelectedItems.Count == 0)
                        return;

                    // Reselecting the language already in use asks nothing and changes nothing.
                    if (Program.AppConfig.App.Language == listView1.SelectedItems[0].Text)
                        return;

                    if (MessageBox.Show(LanguageUtil.确定加载新的语言文件, "",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes) {
                        Program.AppConfig.App.Language = listView1.SelectedItems[0].Text;

                        if (Program.AppConfig.App.Language == AppDefines.defaultLanguage)
                            MessageBox.Show(LanguageUtil.更新完成_请重启KeepMoney);
                        else {
                            // This is called only after Language holds the new text; the form then
                            // closes with OK, whereas the default-language branch leaves it open.
                            Program.LoadTranslation();
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }
                }
		
		void	LoadLanguageInfo()
		{
			string[] files = Directory.GetFiles(AppDefines.languagePath);
			foreach(string file in files)
			{
				// Every file in the folder is tried; a file that fails to load shows its exception
				// message, and the loop goes on to the next file.
				try
				{
					// Load the language file
					ELLADOR.Translation.Translate  info = ELLADOR.Translation.Translate.LoadFromFile(file);
					// Prepare the ListViewItem
					ListViewItem lvi = listView1.Items.Add( info.Properties.NameNative);
					lvi.SubItems.Add(info.Properties.ApplicationVersion);
					lvi.SubItems.Add(info.Properties.AuthorName);
					lvi.SubItems.Add(info.Properties.AuthorContact);
					
					lvi.Tag = file;
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message);
				}
			}
		}
	}
}

/*
 * Shows a small, always-on-top window that pages through text messages, each with an optional link
 * that a "more" label opens. Callers fill the page list through the two Add overloads before the
 * form loads. If they added nothing, the load handler reads pages from help.xml instead, or falls
 * back to one built-in page. The index field is shared by the previous and next buttons, ShowPage
 * and the link handler, and the buttons' enabled states keep it inside the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Forms
{
    public class MsgForm : ParentForm
    {
        /// <summary>
        /// One page of the popup: its text and an optional link for the "more" label.
        /// </summary>
        struct Page
        {
            public string text;
            /// <summary>
            /// Must be non-null, because ShowPage and the link handler read its Length; an empty
            /// string marks a page with no link.
            /// </summary>
            public string url;

            public Page(string t, string u)
            {
                this.text = t;
                this.url = u;
            }
        }

        private List<Page> pages = new List<Page>();
        /// <summary>
        /// Position of the page on screen; it starts at 0, and only the two buttons change it.
        /// </summary>
        private int index = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonPre;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.LinkLabel linkLabelMore;
        
        /// <summary>
        /// Reminder page built from an entry's name, note, amount and alert date. It carries no
        /// link, so "more" stays hidden.
        /// </summary>
        public void Add(Data.EntryField field)
        {
            // Builds four lines: the name and note up to the opening bracket, then the closing
            // bracket and amount, then LanguageUtil.于, then the alert date followed by
            // LanguageUtil.账务到期提醒.
            StringBuilder text = new StringBuilder(field.columnName);
            text.Append(" ( ");
            text.Append(field.columnNote);
            text.Append(" \r\n) ");
            text.Append(field.columnMoney);
            text.Append("\r\n");
            text.Append(LanguageUtil.于 + "\r\n");
            text.Append(field.columnAlertDate);
            text.Append(LanguageUtil.账务到期提醒);
            pages.Add(new Page(text.ToString(), string.Empty));
        }
        
        /// <summary>
        /// Pages are shown in the order they are added, and url follows the same rule as Page.url.
        /// </summary>
        public void Add(string text, string url)
        {
            pages.Add(new Page(text, url));
        }
       	
        /// <summary>
        /// Reads Help/KM/Item nodes from help.xml in the application folder. Any failure, including
        /// an item missing Text or Url or a file with no item, adds one fallback page; pages read
        /// before the failure stay.
        /// </summary>
        private void LoadHelpText()
        {
            // Sets the window title only when help pages are shown, replacing the title set in
            // InitializeComponent.
            Text = "╭∩╮（︶︿︶）╭∩╮";
			try
			{					
				XmlDocument doc = new XmlDocument();
                // The file name is appended to AppDefines.appPath as is, with no separator added.
                doc.Load(AppDefines.appPath + "help.xml");					
                foreach (XmlNode item in doc.SelectNodes("Help/KM/Item"))
                    pages.Add(new Page(item.SelectSingleNode("Text").InnerText,
                        item.SelectSingleNode("Url").InnerText));
                // pages was empty on entry, so a zero count here means help.xml held no Item node.
                if (pages.Count == 0)
                    throw new XmlException();
			}
			catch
			{
                pages.Add(new Page("程序帮助文件出现异常,请点击底部按钮获取更多信息...", 
                    "http://www.help-site.example/help/use/error.html#help"));
			}
        }

        public MsgForm()
        {
            InitializeComponent();
        }

        private void MsgForm_Load(object sender, EventArgs e)
        {
            // Help pages load only when the caller added nothing, so pages is never empty when
            // ShowPage runs.
            if (pages.Count == 0) LoadHelpText();
            ShowPage();
            // The first page is showing, so there is nothing before it.
            buttonPre.Enabled = false;
            if (pages.Count <= 1) buttonNext.Enabled = false;
        }

        private void buttonPre_Click(object sender, EventArgs e)
        {
            index--;
            buttonNext.Enabled = true;
            buttonPre.Enabled = true;
            // Disabling the buttons at either end keeps index within 0..pages.Count - 1.
            if (index == 0) buttonPre.Enabled = false;
            ShowPage();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            index++;
            buttonNext.Enabled = true;
            buttonPre.Enabled = true;
            // With three pages, two clicks take index from 0 to 2, which equals Count - 1 and
            // disables Next.
            if (index == pages.Count - 1) buttonNext.Enabled = false;
            ShowPage();
        }

        private void ShowPage()
        {
            labelText.Text = pages[index].text;
            // A link counts as present only when longer than 5 characters; an empty url hides the
            // label.
            if (pages[index].url.Length > 5)
                linkLabelMore.Visible = true;
            else
                linkLabelMore.Visible = false;
        }

        private void linkLabelMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = pages[index].url;
            // Opens the link with the shell's default handler.
            if (url.Length > 5)
                System.Diagnostics.Process.Start(url);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The window has a fixed size, stays on top and is centred on screen, and the buttons and
        /// link are anchored to its bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPre = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.labelText = new System.Windows.Forms.Label();
            this.linkLabelMore = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // buttonPre
            // 
            this.buttonPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPre.Location = new System.Drawing.Point(12, 151);
            this.buttonPre.Name = "buttonPre";
            this.buttonPre.Size = new System.Drawing.Size(89, 23);
            this.buttonPre.TabIndex = 0;
            this.buttonPre.Text = "上一条";
            this.buttonPre.UseVisualStyleBackColor = true;
            this.buttonPre.Click += new System.EventHandler(this.buttonPre_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.Location = new System.Drawing.Point(248, 151);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(85, 23);
            this.buttonNext.TabIndex = 1;
            this.buttonNext.Text = "下一条";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // labelText
            // 
            this.labelText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelText.Location = new System.Drawing.Point(12, 9);
            this.labelText.Name = "labelText";
            this.labelText.Padding = new System.Windows.Forms.Padding(5);
            this.labelText.Size = new System.Drawing.Size(320, 135);
            this.labelText.TabIndex = 2;
            // 
            // linkLabelMore
            // 
            this.linkLabelMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelMore.AutoSize = true;
            this.linkLabelMore.Location = new System.Drawing.Point(144, 156);
            this.linkLabelMore.Name = "linkLabelMore";
            this.linkLabelMore.Size = new System.Drawing.Size(47, 12);
            this.linkLabelMore.TabIndex = 3;
            this.linkLabelMore.TabStop = true;
            this.linkLabelMore.Text = "更多...";
            this.linkLabelMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMore_LinkClicked);
            // 
            // MsgForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(345, 180);
            this.Controls.Add(this.linkLabelMore);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPre);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消息提示框";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MsgForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }        
}

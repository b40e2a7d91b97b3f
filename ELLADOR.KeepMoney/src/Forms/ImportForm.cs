/*
 * Works in one of two modes set by Init: import reads a file through the chosen IDataFormat and
 * adds each entry to the data table, and export writes the given entries to a file. comboBoxFormat
 * gets its items in the order of Program.KMDataFormat, so SelectedFormat maps the combo index
 * straight back to that list. On OK, the form clears the error line and ignores an empty path.
 * Before an import it checks that both kinds of group exist, and when one is missing it shows a
 * message and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// Imports entries from a file, or exports the given entries to a file, through one of the
    /// formats in Program.KMDataFormat.
    /// </summary>
    public class ImportForm : ParentForm
    {
        private IContainer components = null;
        /// <summary>
        /// The entries to export; null means the form imports.
        /// </summary>
        List<EntryField> exportFields = null;

        public ImportForm()
        {
            InitializeComponent();
            Program.Translation.ApplyTo(this);
        }

        /// <summary>
        /// With null the form imports, with a list it exports those entries. Returns false when no
        /// format is there to work with.
        /// </summary>
        public bool Init(List<EntryField> fields)
        {
            exportFields = fields;
            Text = fields == null ? LanguageUtil.数据导入 : LanguageUtil.数据导出;
            buttonOk.Text = fields == null ? LanguageUtil.数据导入 : LanguageUtil.导出;
            // Clearing first lets Init be called more than once without repeating formats.
            comboBoxFormat.Items.Clear();
            foreach (IDataFormat format in Program.KMDataFormat)
                comboBoxFormat.Items.Add(format.Name);
            if (comboBoxFormat.Items.Count == 0)
                return false;
            // Setting the index raises SelectedIndexChanged, which fills the example link through
            // OnFormatChanged.
            comboBoxFormat.SelectedIndex = 0;
            return true;
        }

        IDataFormat SelectedFormat
        {
            // Depends on the combo items having been added in Program.KMDataFormat order by Init.
            get { return Program.KMDataFormat[comboBoxFormat.SelectedIndex]; }
        }

        void OnFormatChanged(object sender, EventArgs e)
        {
            linkLabelExample.Text = SelectedFormat.ExampleUrl;
        }

        void OnExampleClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the example URL to Process.Start, which opens it through the shell.
            System.Diagnostics.Process.Start(SelectedFormat.ExampleUrl);
        }

        void buttonBrowse_Click(object sender, EventArgs e)
        {
            // An open dialog is used for import and a save dialog for export, matching the mode
            // Init set.
            FileDialog dialog;
            if (exportFields == null)
                dialog = new OpenFileDialog();
            else
                dialog = new SaveFileDialog();
            // Extension is a filter part such as "(*.csv)|*.csv".
            dialog.Filter = SelectedFormat.Name + SelectedFormat.Extension;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                textBoxFile.Text = dialog.FileName;
            dialog.Dispose();
        }

        void buttonOk_Click(object sender, EventArgs e)
        {
            labelError.ResetText();
            string file = textBoxFile.Text.Trim();
            // An empty or blank path does nothing and leaves the dialog open.
            if (file.Length == 0)
                return;
            if (exportFields != null)
            {
                // The export closes the dialog right after ExportFile returns.
                SelectedFormat.ExportFile(exportFields, file);
                DialogResult = DialogResult.OK;
                return;
            }

            // Imported entries go to the default expense and income groups, so both must exist.
            if (!GroupField.GetGroupField.Exists(gf => gf.Id != -1 && !gf.IorE))
            {
                labelError.Text = LanguageUtil.缺乏支出群组_无法导入消费明细;
                return;
            }
            if (!GroupField.GetGroupField.Exists(gf => gf.Id != -1 && gf.IorE))
            {
                labelError.Text = LanguageUtil.缺乏收入群组_无法导入收入明细;
                return;
            }
            // Every returned entry is added to the data table before the main form reloads.
            List<EntryField> list = SelectedFormat.ImportFile(file);
            foreach (EntryField field in list)
                field.AddRowToDataTable();
            // The main form reloads and Program.SaveKMD is set only when at least one entry was
            // added. An empty import still closes with OK.
            if (list.Count > 0)
            {
                Program.TheMainForm.ReLoadEntry();
                Program.SaveKMD = true;
            }
            DialogResult = DialogResult.OK;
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
            this.components = new System.ComponentModel.Container();
            this.labelFormat = new System.Windows.Forms.Label();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.linkLabelExample = new System.Windows.Forms.LinkLabel();
            this.labelFile = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFormat
            // 
            this.labelFormat.AutoSize = true;
            this.labelFormat.Location = new System.Drawing.Point(12, 15);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Text = "格式";
            // 
            // comboBoxFormat
            // 
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.Location = new System.Drawing.Point(60, 12);
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.Size = new System.Drawing.Size(300, 20);
            this.comboBoxFormat.TabIndex = 0;
            this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.OnFormatChanged);
            // 
            // linkLabelExample
            // 
            this.linkLabelExample.AutoSize = true;
            this.linkLabelExample.Location = new System.Drawing.Point(58, 40);
            this.linkLabelExample.Name = "linkLabelExample";
            this.linkLabelExample.TabIndex = 1;
            this.linkLabelExample.TabStop = true;
            this.linkLabelExample.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnExampleClick);
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new System.Drawing.Point(12, 67);
            this.labelFile.Name = "labelFile";
            this.labelFile.Text = "文件";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(60, 64);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(262, 21);
            this.textBoxFile.TabIndex = 2;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(328, 63);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(32, 23);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.labelError.Location = new System.Drawing.Point(12, 98);
            this.labelError.Name = "labelError";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(214, 122);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(70, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "确定";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(290, 122);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(70, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ImportForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 157);
            this.Controls.Add(this.labelFormat);
            this.Controls.Add(this.comboBoxFormat);
            this.Controls.Add(this.linkLabelExample);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageUtil.数据导入导出;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.ComboBox comboBoxFormat;
        private System.Windows.Forms.LinkLabel linkLabelExample;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}

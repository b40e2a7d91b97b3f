/*
 * Lists the regular-entry plans in a DataListView and lets the user add, edit and delete them.
 * Every change goes through the same steps: clear labelError, check the plan (IsUsed) or edit it
 * (EditField), write to the field and its table row, reload the list from
 * RegularEntryField.GetRegularEntryField, and set Program.SaveKMD. The constructor only builds the
 * controls, so the list stays empty until Init is called. Edit and delete stop with a message in
 * labelError for any plan IsUsed reports. Double-clicking the list runs the edit handler.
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
    /// Lists the regular entries (instalments and recurring income) and adds, edits and deletes
    /// them. A plan that already posted entries is neither edited nor deleted.
    /// </summary>
    public class RegularEntrysForm : ParentForm
    {
        private IContainer components = null;

        public RegularEntrysForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, once the controls and the title set there exist.
            Program.Translation.ApplyTo(this);
        }

        public void Init()
        {
            // Reloads the list from the cached plans; the add, edit and delete handlers repeat
            // this after each change.
            dataListView1.SetObjects(RegularEntryField.GetRegularEntryField);
        }

        /// <summary>
        /// True when the plan has posted an entry; posted entries carry the plan's Id in Mark.
        /// </summary>
        bool IsUsed(RegularEntryField field)
        {
            // Mark holds text, so the Id is turned into a string once before the search. For
            // example, plan Id 7 matches Regular entries whose Mark is "7". A plan with Finish
            // above 0 counts as used even with no such entry.
            string mark = field.Id.ToString();
            return field.Finish > 0 || EntryField.GetEntryField.Exists(
                ef => ef.EntryType == KMDEntryType.Regular && ef.Mark == mark);
        }

        void buttonAdd_Click(object sender, EventArgs e)
        {
            labelError.ResetText();
            // The new field starts with no row, and the row is added only after OK, so cancelling
            // leaves the table unchanged.
            RegularEntryField field = new RegularEntryField(null);
            field.columnStartDate = DateTime.Today;
            string note;
            if (!EditField(field, out note))
                return;
            // SetNote looks the row up by Id, so the row has to be added before the note is
            // written.
            field.AddRowToDataTable();
            SetNote(field, note);
            dataListView1.SetObjects(RegularEntryField.GetRegularEntryField);
            Program.SaveKMD = true;
        }

        void buttonEdit_Click(object sender, EventArgs e)
        {
            labelError.ResetText();
            // With MultiSelect off there is at most one selected object; with none the handler
            // just returns. This also covers a double-click on empty space.
            RegularEntryField field = dataListView1.SelectedObject as RegularEntryField;
            if (field == null)
                return;
            // The check comes before the dialog, so a used plan never opens for editing.
            if (IsUsed(field))
            {
                labelError.Text = LanguageUtil.此行已有使用记录_无法编辑;
                return;
            }
            string note;
            if (!EditField(field, out note))
                return;
            SetNote(field, note);
            dataListView1.SetObjects(RegularEntryField.GetRegularEntryField);
            Program.SaveKMD = true;
        }

        void buttonDelete_Click(object sender, EventArgs e)
        {
            labelError.ResetText();
            RegularEntryField field = dataListView1.SelectedObject as RegularEntryField;
            if (field == null)
                return;
            if (IsUsed(field))
            {
                labelError.Text = LanguageUtil.此行已有使用记录_无法删除;
                return;
            }
            field.Remove();
            dataListView1.SetObjects(RegularEntryField.GetRegularEntryField);
            Program.SaveKMD = true;
        }

        /// <summary>
        /// The field has no note setter, so the note goes to its row in the table.
        /// </summary>
        static void SetNote(RegularEntryField field, string note)
        {
            // The filter "Id = " + Id (for example "Id = 12") must match a row, or [0] throws;
            // that is why buttonAdd_Click adds the row first.
            KMData.DataTableRegular.Select("Id = " + field.Id)[0]["Note"] = note;
        }

        /// <summary>
        /// Shows every column of the plan in a small dialog; the field is written only on OK.
        /// </summary>
        bool EditField(RegularEntryField field, out string note)
        {
            // Stays null when the dialog is cancelled, because only the OK callback sets written.
            note = null;
            // Groups (the recycle bin, Id -1, left out), enabled purses and interest modes.
            List<GroupField> groups = GroupField.GetGroupField.FindAll(gf => gf.Id != -1);
            // Only enabled purses are offered, so a plan whose purse is disabled shows the default
            // purse, or the first one if there is no default.
            List<BankField> banks = BankField.GetBankField.FindAll(bf => bf.Enable);
            List<InterestField> interests = InterestField.GetInterestField;

            TextBox textName = new TextBox();
            textName.Text = field.columnName;
            NumericUpDown numMoney = new NumericUpDown();
            numMoney.DecimalPlaces = 2;
            numMoney.Maximum = 100000000m;
            // The amount is shown as a positive value, and the positive value is what gets saved
            // back.
            numMoney.Value = Math.Abs(field.columnMoney);
            NumericUpDown numDay = new NumericUpDown();
            numDay.Minimum = 1;
            numDay.Maximum = 28; // a day every month has: CalcData dates each instalment on it
            // The stored day is clamped before it is assigned, because a NumericUpDown throws when
            // Value falls outside Minimum..Maximum. For example, 0 shows as 1 and 31 shows as 28.
            numDay.Value = Math.Min(Math.Max(field.columnDay, 1), 28);
            NumericUpDown numTime = new NumericUpDown();
            numTime.Minimum = 1;
            numTime.Maximum = 1000;
            // The instalment count is clamped the same way into 1..1000.
            numTime.Value = Math.Min(Math.Max(field.columnTime, 1), 1000);
            DateTimePicker dateStart = new DateTimePicker();
            dateStart.Format = DateTimePickerFormat.Short;
            dateStart.Value = field.columnStartDate;
            ComboBox comboGroup = new ComboBox();
            comboGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (GroupField gf in groups)
                comboGroup.Items.Add(gf.Name);
            // FindIndex gives -1 for an unknown group, and Math.Max turns that into 0, the first
            // group.
            comboGroup.SelectedIndex = Math.Max(groups.FindIndex(gf => gf.Id == field.GroupId), 0);
            ComboBox comboBank = new ComboBox();
            comboBank.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (BankField bf in banks)
                comboBank.Items.Add(bf.Name);
            int bankIndex = banks.FindIndex(bf => bf.Id == field.BankId);
            // Selection order: the plan's own purse, then the default enabled purse, then index 0.
            comboBank.SelectedIndex = bankIndex >= 0 ? bankIndex : Math.Max(banks.FindIndex(bf => bf.Default), 0);
            ComboBox comboInterest = new ComboBox();
            comboInterest.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (InterestField inf in interests)
                comboInterest.Items.Add(inf.columnName);
            comboInterest.SelectedIndex = Math.Max(interests.FindIndex(inf => inf.Id == field.InterestId), 0);
            CheckBox checkCredit = new CheckBox();
            checkCredit.Checked = field.columnUseCredit;
            CheckBox checkCompound = new CheckBox();
            checkCompound.Checked = field.columnCompound;
            TextBox textNote = new TextBox();
            textNote.Text = field.columnNote;

            // inputs and captions are paired by index, so the two arrays must keep the same order
            // and length.
            Control[] inputs = new Control[] { textName, numMoney, numDay, numTime, dateStart, comboGroup,
                comboBank, comboInterest, checkCredit, checkCompound, textNote };
            string[] captions = new string[] { LanguageUtil.名称, LanguageUtil.金额, "每月日", "期数", "开始日期",
                "群组", "钱袋", "利息模式", "信用卡", "复利", LanguageUtil.备注 };
            string written = null;
            // The callback copies the inputs into the field only when both group and purse have a
            // selection; otherwise it returns false and writes nothing.
            bool ok = FieldDialog.Show(this, Text, captions, inputs, 185, () =>
            {
                if (comboGroup.SelectedIndex < 0 || comboBank.SelectedIndex < 0)
                    return false;
                field.columnName = textName.Text.Trim();
                field.columnMoney = numMoney.Value;
                field.columnDay = (int)numDay.Value;
                field.columnTime = (int)numTime.Value;
                // .Date drops the picker's time of day.
                field.columnStartDate = dateStart.Value.Date;
                field.GroupId = groups[comboGroup.SelectedIndex].Id;
                field.BankId = banks[comboBank.SelectedIndex].Id;
                // With no interest mode selected, the field keeps its previous InterestId.
                if (comboInterest.SelectedIndex >= 0)
                    field.InterestId = interests[comboInterest.SelectedIndex].Id;
                field.columnUseCredit = checkCredit.Checked;
                field.columnCompound = checkCompound.Checked;
                // An out parameter can't be assigned inside a lambda, so the note goes through the
                // local written.
                written = textNote.Text.Trim();
                return true;
            });
            note = written;
            return ok;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one column per entry of aspects, texts and widths, all paired by index. Column 1,
        /// the amount, is right-aligned.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataListView1 = new BrightIdeasSoftware.DataListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.labelError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataListView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataListView1, one column per column* aspect of RegularEntryField
            // 
            string[] aspects = new string[] { "columnName", "columnMoney", "columnDay", "columnTime", "columnStartDate",
                "columnFinish2", "columnGroupName", "columnBankName", "columnInterestName", "columnUseCredit",
                "columnCompound", "columnNote" };
            string[] texts = new string[] { LanguageUtil.名称, LanguageUtil.金额, "每月日", "期数", "开始日期",
                LanguageUtil.完成, "群组", "钱袋", "利息模式", "信用卡", "复利", LanguageUtil.备注 };
            int[] widths = new int[] { 100, 70, 50, 45, 120, 50, 70, 70, 70, 50, 40, 120 };
            for (int i = 0; i < aspects.Length; i++)
            {
                BrightIdeasSoftware.OLVColumn column = new BrightIdeasSoftware.OLVColumn();
                column.AspectName = aspects[i];
                column.Text = texts[i];
                column.Width = widths[i];
                if (i == 1)
                    column.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                this.dataListView1.AllColumns.Add(column);
                this.dataListView1.Columns.Add(column);
            }
            this.dataListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataListView1.FullRowSelect = true;
            this.dataListView1.GridLines = true;
            this.dataListView1.HideSelection = false;
            this.dataListView1.MultiSelect = false;
            this.dataListView1.Name = "dataListView1";
            this.dataListView1.ShowGroups = false;
            this.dataListView1.TabIndex = 0;
            this.dataListView1.UseCompatibleStateImageBehavior = false;
            this.dataListView1.View = System.Windows.Forms.View.Details;
            this.dataListView1.DoubleClick += new System.EventHandler(this.buttonEdit_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelError);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(820, 60);
            this.panel1.TabIndex = 1;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(5, 6);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "新增";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(85, 6);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "编辑";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(165, 6);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 2;
            this.buttonDelete.Text = "删除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.labelError.Location = new System.Drawing.Point(5, 38);
            this.labelError.Name = "labelError";
            this.labelError.TabIndex = 3;
            // 
            // RegularEntrysForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 320);
            this.Controls.Add(this.dataListView1);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "RegularEntrysForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageUtil.定期账务;
            ((System.ComponentModel.ISupportInitialize)(this.dataListView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private BrightIdeasSoftware.DataListView dataListView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label labelError;
    }
}

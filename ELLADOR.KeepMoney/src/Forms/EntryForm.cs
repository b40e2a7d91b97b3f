/*
 * Lets the user add an entry to a group or edit an existing one, then on OK checks the amount
 * against the chosen purse, writes the entry, shifts purse balances and updates tag counts. A
 * caller constructs the form, calls one Init overload, shows it, and on DialogResult.OK reads
 * GetField. FillPurses fills the banks list and comboBoxPurse together, so a combo index picks the
 * BankField at the same list index; buttonOk_Click depends on that pairing. For a new entry, field
 * stays null until OK succeeds, and that null is how buttonOk_Click tells adding apart from
 * editing.
 */
using System;
using System.Collections.Generic;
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
    /// Dialog that adds an entry to a group or edits an existing entry. OK writes the entry and
    /// moves the purse balances; the caller reads the entry from GetField.
    /// </summary>
    public class EntryForm : ParentForm
    {
        private IContainer components = null;
        /// <summary>
        /// Set only by Init(GroupField). The new-entry branch of buttonOk_Click reads its Id.
        /// </summary>
        GroupField group = null;
        /// <summary>
        /// Null while adding until OK succeeds. Holds the edited entry after Init(EntryField).
        /// </summary>
        EntryField field = null;
        /// <summary>
        /// The purses offered, in the order of comboBoxPurse's items.
        /// </summary>
        List<BankField> banks = new List<BankField>();

        public EntryForm()
        {
            InitializeComponent();
            Program.Translation.ApplyTo(this);
            // The Value setter rounds to this same DecimalPlaces, so calculator results fit the
            // control.
            this.numericUpDownMoney.DecimalPlaces = Program.AppConfig.Money.DecimalPlaces;
            this.dateTimePickerDate.CustomFormat = Program.AppConfig.App.DateFormat;
        }

        public EntryField GetField
        {
            get { return field; }
        }

        /// <summary>
        /// Takes the calculator's result as the amount; the group gives the sign.
        /// </summary>
        public decimal Value
        {
            // Takes the magnitude, rounds it to the control's places with decimal.Round's default
            // to-even rule, then caps it at Maximum (100000000 in InitializeComponent). For
            // example, -12.345 with 2 places becomes 12.34, and 250000000 becomes 100000000.
            set { numericUpDownMoney.Value = Math.Min(numericUpDownMoney.Maximum, decimal.Round(Math.Abs(value), numericUpDownMoney.DecimalPlaces)); }
        }

        /// <summary>
        /// A new entry in the group.
        /// </summary>
        public void Init(GroupField groupField)
        {
            group = groupField;
            // -1 matches no purse id, so FillPurses selects the purse marked Default instead.
            FillPurses(-1);
            this.Text = LanguageUtil.添加记录;
            BannerFactory.CreateBannerEx(this, pictureBoxLogo, Resources.entryN32, LanguageUtil.添加记录, LanguageUtil.你可以在这里记录收入与支出的明细);
        }

        /// <summary>
        /// An existing entry.
        /// </summary>
        public void Init(EntryField entryField)
        {
            field = entryField;
            FillPurses(field.BankId);
            dateTimePickerDate.Value = field.Date;
            textBoxName.Text = field.columnName;
            // Money can be signed, but the control only holds a magnitude. OK applies the group's
            // sign again.
            numericUpDownMoney.Value = Math.Abs(field.Money);
            textBoxTag.Text = field.columnTag;
            textBoxNote.Text = field.columnNote;
            checkBoxAlert.Checked = field.AlertDate.HasValue;
            if (field.AlertDate.HasValue)
                dateTimePickerAlert.Value = field.AlertDate.Value;
            this.Text = LanguageUtil.编辑查看记录;
            BannerFactory.CreateBannerEx(this, pictureBoxLogo, Resources.entryE24, LanguageUtil.编辑查看记录, LanguageUtil.你可以在这里记录收入与支出的明细);
        }

        /// <summary>
        /// Adds each offered purse to banks and comboBoxPurse at the same position. With bankId -1,
        /// the last Default purse is selected. Otherwise the purse with that id is selected. If
        /// nothing matched, the first item is selected.
        /// </summary>
        void FillPurses(int bankId)
        {
            foreach (BankField bf in BankField.GetBankField)
            {
                // Disabled purses are left out, except the one the edited entry already uses.
                if (!bf.Enable && bf.Id != bankId)
                    continue;
                banks.Add(bf);
                comboBoxPurse.Items.Add(bf.Name);
                // For example, when editing an entry in purse 3, purse 3 is selected even if it is
                // disabled, because the filter above kept it.
                if (bf.Id == bankId || (bankId == -1 && bf.Default))
                    comboBoxPurse.SelectedIndex = comboBoxPurse.Items.Count - 1;
            }
            if (comboBoxPurse.SelectedIndex < 0 && comboBoxPurse.Items.Count > 0)
                comboBoxPurse.SelectedIndex = 0;
        }

        void buttonCalc_Click(object sender, EventArgs e)
        {
            // CalcForm pushes its result into Value while this form is its owner.
            new CalcForm().ShowDialog(this);
        }

        /// <summary>
        /// Every check returns before anything is changed, so a rejected OK leaves balances and
        /// tags untouched and the dialog open. Text fields and tags are written only after the
        /// amount and purse are accepted.
        /// </summary>
        void buttonOk_Click(object sender, EventArgs e)
        {
            BankField bank = banks[comboBoxPurse.SelectedIndex];
            decimal money = numericUpDownMoney.Value;
            if (field == null)
            {
                // Same rule as the quick-add panel: a null Row means a zero amount or a purse
                // that cannot pay.
                EntryField ef = new EntryField(group.Id, bank.Id, dateTimePickerDate.Value, money, KMDEntryType.Normal);
                if (ef.Row == null)
                {
                    MessageBox.Show(LanguageUtil.钱袋余额不足或金额为零);
                    return;
                }
                ef.AddRowToDataTable();
                field = ef;
            }
            else
            {
                // The old amount is already in its purse, so only the added expense is checked.
                decimal extra = money - (bank.Id == field.BankId ? Math.Abs(field.Money) : 0);
                // A zero amount is always rejected. The sufficiency check runs only when
                // GetGroupType returns false for the entry's group.
                if (money == 0 || (!GroupField.GetGroupType(field.GroupId) && extra > 0
                    && !BankField.VerifyWhetherSufficientToPay(bank.Id, extra)))
                {
                    MessageBox.Show(LanguageUtil.钱袋余额不足或金额为零);
                    return;
                }
                // The old amount leaves the old purse and the new amount goes to the chosen one.
                BankField.GetBankField.Find(bf => bf.Id == field.BankId).SetBankBalance(-field.Money);
                // The old balance must be reversed while field still holds the old BankId and
                // Money. The new balance is applied only after they are overwritten.
                field.BankId = bank.Id;
                field.Date = dateTimePickerDate.Value;
                field.Money = money;
                bank.SetBankBalance(field.Money);
                Program.SaveKMD = true;
            }
            field.columnName = textBoxName.Text.Trim();
            // The Tags table counts the tags the entry gains and loses, as the tag menu does.
            List<string> oldTags = new List<string>(field.columnTag.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            List<string> newTags = new List<string>();
            // Trims each piece and drops blanks and duplicates. For example, "trip, gift ,gift"
            // gives [trip, gift].
            foreach (string tag in textBoxTag.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                if (tag.Trim().Length > 0 && !newTags.Contains(tag.Trim()))
                    newTags.Add(tag.Trim());
            // With old "food,trip" and new [trip, gift], AddTag gets [gift], RemoveTag gets food,
            // and the entry stores "trip,gift".
            TagField.AddTag(newTags.FindAll(t => !oldTags.Contains(t)));
            foreach (string tag in oldTags.FindAll(t => !newTags.Contains(t)))
                TagField.RemoveTag(tag);
            field.columnTag = string.Join(",", newTags.ToArray());
            field.columnNote = textBoxNote.Text.Trim();
            // An unchecked box clears any alert date the entry had.
            field.AlertDate = checkBoxAlert.Checked ? (DateTime?)dateTimePickerAlert.Value : null;
            // Setting DialogResult closes the modal dialog, so the caller can then read GetField.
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
            this.labelDate = new System.Windows.Forms.Label();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelPurse = new System.Windows.Forms.Label();
            this.comboBoxPurse = new System.Windows.Forms.ComboBox();
            this.labelMoney = new System.Windows.Forms.Label();
            this.numericUpDownMoney = new System.Windows.Forms.NumericUpDown();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.labelTag = new System.Windows.Forms.Label();
            this.textBoxTag = new System.Windows.Forms.TextBox();
            this.checkBoxAlert = new System.Windows.Forms.CheckBox();
            this.dateTimePickerAlert = new System.Windows.Forms.DateTimePicker();
            this.labelNote = new System.Windows.Forms.Label();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMoney)).BeginInit();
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
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(12, 70);
            this.labelDate.Name = "labelDate";
            this.labelDate.Text = LanguageUtil.日期;
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDate.Location = new System.Drawing.Point(80, 66);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.Size = new System.Drawing.Size(200, 21);
            this.dateTimePickerDate.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 97);
            this.labelName.Name = "labelName";
            this.labelName.Text = LanguageUtil.摘要;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(80, 93);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(260, 21);
            this.textBoxName.TabIndex = 2;
            // 
            // labelPurse
            // 
            this.labelPurse.AutoSize = true;
            this.labelPurse.Location = new System.Drawing.Point(12, 124);
            this.labelPurse.Name = "labelPurse";
            this.labelPurse.Text = "钱袋";
            // 
            // comboBoxPurse
            // 
            this.comboBoxPurse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPurse.Location = new System.Drawing.Point(80, 120);
            this.comboBoxPurse.Name = "comboBoxPurse";
            this.comboBoxPurse.Size = new System.Drawing.Size(150, 20);
            this.comboBoxPurse.TabIndex = 3;
            // 
            // labelMoney
            // 
            this.labelMoney.AutoSize = true;
            this.labelMoney.Location = new System.Drawing.Point(12, 151);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Text = LanguageUtil.金额;
            // 
            // numericUpDownMoney
            // 
            this.numericUpDownMoney.Location = new System.Drawing.Point(80, 147);
            this.numericUpDownMoney.Maximum = new decimal(100000000);
            this.numericUpDownMoney.Name = "numericUpDownMoney";
            this.numericUpDownMoney.Size = new System.Drawing.Size(150, 21);
            this.numericUpDownMoney.TabIndex = 4;
            this.numericUpDownMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonCalc
            // 
            this.buttonCalc.Location = new System.Drawing.Point(236, 146);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(104, 23);
            this.buttonCalc.TabIndex = 5;
            this.buttonCalc.Text = "计算器";
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // labelTag
            // 
            this.labelTag.AutoSize = true;
            this.labelTag.Location = new System.Drawing.Point(12, 178);
            this.labelTag.Name = "labelTag";
            this.labelTag.Text = LanguageUtil.标记;
            // 
            // textBoxTag
            // 
            this.textBoxTag.Location = new System.Drawing.Point(80, 174);
            this.textBoxTag.Name = "textBoxTag";
            this.textBoxTag.Size = new System.Drawing.Size(260, 21);
            this.textBoxTag.TabIndex = 6;
            // 
            // checkBoxAlert
            // 
            this.checkBoxAlert.AutoSize = true;
            this.checkBoxAlert.Location = new System.Drawing.Point(12, 204);
            this.checkBoxAlert.Name = "checkBoxAlert";
            this.checkBoxAlert.TabIndex = 7;
            this.checkBoxAlert.Text = LanguageUtil.提醒;
            this.checkBoxAlert.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerAlert
            // 
            this.dateTimePickerAlert.Location = new System.Drawing.Point(80, 201);
            this.dateTimePickerAlert.Name = "dateTimePickerAlert";
            this.dateTimePickerAlert.Size = new System.Drawing.Size(200, 21);
            this.dateTimePickerAlert.TabIndex = 8;
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(12, 232);
            this.labelNote.Name = "labelNote";
            this.labelNote.Text = LanguageUtil.备注;
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new System.Drawing.Point(80, 228);
            this.textBoxNote.Multiline = true;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new System.Drawing.Size(260, 50);
            this.textBoxNote.TabIndex = 9;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(200, 288);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 23);
            this.buttonOk.TabIndex = 10;
            this.buttonOk.Text = "确定";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(275, 288);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // EntryForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 322);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.dateTimePickerAlert);
            this.Controls.Add(this.checkBoxAlert);
            this.Controls.Add(this.textBoxTag);
            this.Controls.Add(this.labelTag);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.numericUpDownMoney);
            this.Controls.Add(this.labelMoney);
            this.Controls.Add(this.comboBoxPurse);
            this.Controls.Add(this.labelPurse);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.dateTimePickerDate);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.pictureBoxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "账务记录";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMoney)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelPurse;
        private System.Windows.Forms.ComboBox comboBoxPurse;
        private System.Windows.Forms.Label labelMoney;
        private System.Windows.Forms.NumericUpDown numericUpDownMoney;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Label labelTag;
        private System.Windows.Forms.TextBox textBoxTag;
        private System.Windows.Forms.CheckBox checkBoxAlert;
        private System.Windows.Forms.DateTimePicker dateTimePickerAlert;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.TextBox textBoxNote;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}

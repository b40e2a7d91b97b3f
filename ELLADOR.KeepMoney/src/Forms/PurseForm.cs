/*
 * Provides a dialog for managing purses, listing BankField.GetBankField in a data list view.
 * Clicking a row stores that purse in the bank field, and the enable, delete, edit and right-click
 * handlers then act on it. The consistency check runs on a BackgroundWorker that fills
 * recomputedBalances, and the completion handler enables Repair, which writes those sums back as
 * balances. A transfer chosen from the context menu adds two Transfer entries that point to each
 * other. On close the main window is updated, entries are reloaded if reloadEntryField was set,
 * and saving is flagged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELLADOR.Utility;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;
using ELLADOR.KeepMoney.Properties;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// Window for listing, adding, deleting, enabling and transferring between purses, plus a
    /// balance-versus-entries consistency check with a repair step.
    /// </summary>
    public class PurseForm : ParentForm
    {
        /// <summary>
        /// Holds designer-created components such as the context menu, and is released in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Purse of the most recently clicked row, set by OnCellClick and cleared after a delete;
        /// the enable, delete and right-click handlers return early while it is null.
        /// </summary>
        BankField bank = null;
        /// <summary>
        /// Set by a delete or a completed transfer, so that FormClosed asks the main window to
        /// reload its entries.
        /// </summary>
        bool reloadEntryField = false;
        /// <summary>
        /// A new worker is created for each check run, and its completion handler restores the
        /// window.
        /// </summary>
        BackgroundWorker bgworker = null;
        /// <summary>
        /// Maps each enabled purse whose stored balance disagrees with its entries to the
        /// recomputed sum; filled by the background check and read by repair.
        /// </summary>
        Hashtable recomputedBalances = new Hashtable();

        /// <summary>
        /// Translation is applied after InitializeComponent, once the controls it can reach have
        /// been created.
        /// </summary>
        public PurseForm()
        {
            InitializeComponent();
            Program.Translation.ApplyTo(this);
        }
        void PurseForm_Load(object sender, EventArgs e)
        {
            BannerFactory.CreateBannerEx(this, pictureBoxLogo, Resources.ba6_32, LanguageUtil.钱袋配置, LanguageUtil.设置用来存储收入与支出的账户);
            // The list is bound to the live purse list itself, so changes to those objects show
            // after a refresh.
            dataListView1.SetObjects(BankField.GetBankField);
            // Rows are coloured by index, so this relies on the list showing purses in the same
            // order as GetBankField.
            for (int i = 0; i < BankField.GetBankField.Count; i++)
                if (!BankField.GetBankField[i].Enable)
                    this.dataListView1.Items[i].ForeColor = Color.Red;
        }
        void buttonAdd_Click(object sender, EventArgs e)
        {
            // A BankField built with null is added as a new row, and the rebuild below makes it
            // appear in the list.
            BankField bf = new BankField(null);
            bf.AddNewRowToDataTable();
            // SetObjects rebuilds every row and resets colours, so disabled purses must be painted
            // red again afterwards.
            dataListView1.SetObjects(BankField.GetBankField);
            for (int i = 0; i < BankField.GetBankField.Count; i++)
                if (!BankField.GetBankField[i].Enable)
                    this.dataListView1.Items[i].ForeColor = Color.Red;
        }
        void buttonEnable_Click(object sender, EventArgs e)
        {
            if (bank == null)
                return;
            // The default purse must stay enabled, and a purse with pending regular entries cannot
            // be toggled.
            if (bank.Default)
            {
                labelError.Text = LanguageUtil.默认钱袋不能禁用;
                return;
            }
            // A regular entry counts as pending while Finish differs from columnTime; any such
            // entry on this purse blocks the toggle.
            if (RegularEntryField.GetRegularEntryField.Find(regular => regular.BankId == bank.Id && regular.Finish != regular.columnTime) != null)
            {
                labelError.Text = LanguageUtil.钱袋有未完成的定期账务_无法禁用;
                return;
            }
            // Only the in-memory flag changes here; the row colour and the button caption are then
            // updated to match it.
            bank.Enable = !bank.Enable;
            if (bank.Enable)
            {
                // Assumes the selected row is the purse held in bank; both are set together in
                // OnCellClick.
                this.dataListView1.SelectedItem.ForeColor = SystemColors.ControlText;
                // The caption always names the action the next click will perform, so an enabled
                // purse shows the disable text.
                buttonEnable.Text = LanguageUtil.禁用;
            }
            else
            {
                this.dataListView1.SelectedItem.ForeColor = Color.Red;
                buttonEnable.Text = LanguageUtil.启用;
            }
            this.dataListView1.Refresh();
        }
        void buttonDelete_Click(object sender, EventArgs e)
        {

            if (bank == null)
                return;
            if (bank.Default)
            {
                labelError.Text = LanguageUtil.默认钱袋不能删除;
                return;
            }
            // Removing a purse also removes its entries, so the entry list is flagged for reload
            // when the window closes.
            if (DialogResult.No == MessageBox.Show(LanguageUtil.此操作将移除其所属的所有账务记录_是否继续, "", MessageBoxButtons.YesNo))
                return;
            // bank is cleared after removal so that no later handler acts on a purse that is no
            // longer in the list.
            bank.Remove();
            bank = null;
            dataListView1.SetObjects(BankField.GetBankField);
            for (int i = 0; i < BankField.GetBankField.Count; i++)
                if (!BankField.GetBankField[i].Enable)
                    this.dataListView1.Items[i].ForeColor = Color.Red;
            reloadEntryField = true;
        }
        void PurseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The main window refreshes its purse-related menu state first, whether or not
            // anything changed.
            Program.TheMainForm.UpdateUI(UIState.ConfigBankMenu);
            if (reloadEntryField)
                Program.TheMainForm.ReLoadEntry();
            // Any change made here, including edits saved cell by cell, is marked for saving on
            // close.
            Program.SaveKMD = true;
        }
        /// <summary>
        /// 防止同时具有两个默认账户
        /// </summary>
        void OnDefaultPurseChanged(object sender, BrightIdeasSoftware.SubItemCheckingEventArgs e)
        {
            // Clears any earlier message so that only the outcome of this check is shown.
            labelError.ResetText();
            // Unchecking is refused so that one purse always stays default; the only way to move
            // the flag is to check another purse.
            if (e.NewValue == CheckState.Unchecked)
            {
                e.Canceled = true;
                labelError.Text = LanguageUtil.默认钱袋不能取消;
                return;
            }
            // The row being checked can differ from the selected purse in bank, so its own Enable
            // flag is tested.
            BankField row = (BankField)e.RowObject;
            if (!row.Enable)
            {
                e.Canceled = true;
                labelError.Text = LanguageUtil.钱袋已停用_无法编辑;
                return;
            }

            // Clears every flag before the list takes the new checked value, so at most one purse
            // ends up default.
            foreach (BankField bf in BankField.GetBankField)
                bf.Default = false;
            // Rebuilding the list repaints every checkbox, so the cleared flags show before the
            // new one is set.
            this.dataListView1.SetObjects(BankField.GetBankField);
        }
        /// <summary>
        /// 行选中改变时，刷新设置
        /// </summary>
        void OnCellClick(object sender, BrightIdeasSoftware.CellClickEventArgs e)
        {
            labelError.ResetText();
            // The clicked item is selected explicitly before SelectedObject is read, so bank
            // always matches the clicked row.
            this.dataListView1.SelectedItem = e.Item;
            if (this.dataListView1.SelectedObject != null)
            {
                bank = (BankField)this.dataListView1.SelectedObject;
                // The caption shows the opposite of the purse's current state, as in
                // buttonEnable_Click.
                buttonEnable.Text = bank.Enable ? LanguageUtil.禁用 : LanguageUtil.启用;
            }
            else
                bank = null;
        }
        void OnCellRightClick(object sender, BrightIdeasSoftware.CellRightClickEventArgs e)
        {
            // Acts on the purse chosen by the last left click, not on the row under the pointer.
            if (bank == null)
                return;
            // The menu is rebuilt on every right click, so targets always reflect the current
            // purse list.
            contextMenuStrip1.Items.Clear();
            // Only an enabled purse with a positive balance offers transfer targets; every other
            // purse appears once as a target, and the source itself is skipped.
            if (bank.Enable && bank.Balance > 0)
                for (int i = 0; i < BankField.GetBankField.Count; i++)
                {
                    if (BankField.GetBankField[i].Id == bank.Id)
                        continue;
                    // Each item carries its target purse in Tag, which OnContextMenuItemClick
                    // reads as the destination.
                    ToolStripMenuItem item = new ToolStripMenuItem(LanguageUtil.调整到 + BankField.GetBankField[i].Name);
                    item.Tag = BankField.GetBankField[i];
                    contextMenuStrip1.Items.Add(item);
                }
            else
            {
                // One disabled item explains why no transfer is offered.
                ToolStripMenuItem item = new ToolStripMenuItem(bank.Enable ? LanguageUtil.余额不足 : LanguageUtil.钱袋已停用_无法编辑);
                // A disabled item cannot be clicked, so OnContextMenuItemClick never runs from
                // this explanatory entry.
                item.Enabled = false;
                item.ForeColor = Color.White;
                contextMenuStrip1.Items.Add(item);
            }

            contextMenuStrip1.Show(Control.MousePosition);
        }
        void OnStartEditCell(object sender, BrightIdeasSoftware.CellEditEventArgs e)
        {
            // Disabled purses reject every edit; on enabled ones only the Balance column is
            // refused, and Name, Credit and Url stay editable.
            if (!bank.Enable)
            {
                e.Cancel = true;
                labelError.Text = LanguageUtil.钱袋已停用_无法编辑;
            }
            else
                if (e.Column.AspectName == "Balance")
                {
                    labelError.Text = LanguageUtil.钱袋余额不能修改;
                    e.Cancel = true;
                }
        }
        void OnFinishEditCell(object sender, BrightIdeasSoftware.CellEditEventArgs e)
        {
            // Writes straight to the Banks table by column name; a rejected value leaves only the
            // error text.
            if (!KMData.SetRowValue(ELLADOR.KeepMoney.Data.DataTableName.Banks, bank.Id, e.Column.AspectName, e.NewValue))
                labelError.Text = LanguageUtil.录入数据有误;
        }
        void buttonCheck_Click(object sender, EventArgs e)
        {
            // Nothing starts unless the user answers Yes to the warning about the time it takes.
            if (DialogResult.Yes == MessageBox.Show(LanguageUtil.此操作耗时_是否继续, "", MessageBoxButtons.YesNo))
            {
                labelError.Text = LanguageUtil.数据检测中_请稍后;
                buttonCheck.Enabled = false;
                // Hiding the control box and disabling the window stop it from closing or changing
                // purses while the worker still reads the purse and entry lists.
                this.ControlBox = false;
                this.Enabled = false;
                // The worker runs DoWork off the UI thread, and its completion is raised back on
                // the UI thread.
                this.bgworker = new BackgroundWorker();
                this.bgworker.DoWork += new DoWorkEventHandler(bgworker_DoWork);
                this.bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgworker_RunWorkerCompleted);
                this.bgworker.RunWorkerAsync();
            }
        }
        void bgworker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared first so that a second run does not keep purses that were repaired or
            // already match.
            recomputedBalances.Clear();
            // Disabled purses are not checked, so repair never changes them. Example: entries of
            // 100, -30 and 5 give 75; a stored balance of 80 is recorded as 75.
            foreach (BankField purse in BankField.GetBankField.FindAll(bf => bf.Enable))
            {
                // Sums use decimal, so entries such as 0.10 and 0.20 add up to exactly 0.30 and
                // compare exactly with the stored balance.
                decimal money = 0.00m;
                foreach (EntryField ef in EntryField.GetEntryField.FindAll(ef => ef.BankId == purse.Id))
                    money += ef.Money;
                if (money != purse.Balance)
                    recomputedBalances[purse] = money;
            }
        }
        void bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The window is re-enabled before any result is shown, whichever branch follows.
            buttonCheck.Enabled = true;
            labelError.ResetText();
            this.ControlBox = true;
            this.Enabled = true;
            if (e.Error != null)
                labelError.Text = e.Error.Message;
            else if (recomputedBalances.Count == 0)
            {
                labelError.Text = LanguageUtil.数据一致;
                // After a consistent result the check stays disabled for the rest of this window's
                // life.
                buttonCheck.Enabled = false;
            }
            else
            {
                // Repair is enabled only when at least one purse was recorded with a different
                // sum.
                buttonRepair.Enabled = true;
                BrightIdeasSoftware.TextDecoration td = new BrightIdeasSoftware.TextDecoration(LanguageUtil.数据不一致, 255);
                td.Alignment = ContentAlignment.MiddleCenter;
                td.Font = new Font(this.Font.Name, this.Font.SizeInPoints + 2);
                td.TextColor = Color.Firebrick;
                td.Rotation = -20;
                // The warning overlay is attached to the last row; an empty list would leave no
                // row to hold it.
                this.dataListView1.GetItem(this.dataListView1.Items.Count - 1).Decoration = td;
            }
        }
        void buttonRepair_Click(object sender, EventArgs e)
        {
            // Repair is disabled first so it runs once per check, and a new check is needed to
            // enable it again.
            buttonRepair.Enabled = false;
            // Removes the warning overlay that the completion handler placed on the last row.
            this.dataListView1.GetItem(this.dataListView1.Items.Count - 1).Decoration = null;
            foreach (DictionaryEntry de in recomputedBalances)
            {
                ((BankField)de.Key).Balance = (decimal)de.Value;
            }
            // RefreshObjects redraws the rows so the repaired balances appear, and SaveKMD marks
            // them for saving.
            this.dataListView1.RefreshObjects(BankField.GetBankField);
            Program.SaveKMD = true;
        }
        void OnHyperLinkClick(object sender, BrightIdeasSoftware.HyperlinkClickedEventArgs e)
        {
            // The link text is only shown in a message box and is not opened.
            MessageBox.Show(e.Url);
        }
        void OnContextMenuItemClick(object sender, ToolStripItemClickedEventArgs e)
        {
            labelError.ResetText();
            // A cancelled dialog or unparsable text leaves money at 0, which the positive-amount
            // check below rejects.
            decimal money = 0m;
            // The source is the selected purse, and the target comes from the clicked item's Tag.
            // Example: with a balance of 50, entering 60 gives the insufficient-balance message,
            // while entering 20 writes two entries of 20.
            BankField bankFrom = bank;
            BankField bankTo = (BankField)e.ClickedItem.Tag;
            TextForm tf = new TextForm();
            tf.Init(LanguageUtil.钱袋调拨, LanguageUtil.钱袋之间资金流动, "");
            // The amount is parsed only when the dialog returns OK.
            if (tf.ShowDialog() == DialogResult.OK)
                decimal.TryParse(tf.GetText, out money);
            if (money <= 0)
                labelError.Text = LanguageUtil.调拨金额必须为正数;
            else
                if (money > bankFrom.Balance)
                    labelError.Text = LanguageUtil.余额不足;
                else
                {
                    // The two entries use separate default groups, requested with false and true;
                    // if either is missing, nothing is written.
                    GroupField expenseGroup = GroupField.GetDefaultGroup(false);
                    if (expenseGroup == null) return;
                    GroupField incomeGroup = GroupField.GetDefaultGroup(true);
                    if (incomeGroup == null) return;
                    // Both entries are created before either is filled, because each Mark below
                    // needs the other's Id.
                    EntryField entryOut = new EntryField(expenseGroup.Id);
                    EntryField entryIn = new EntryField(incomeGroup.Id);
                    entryOut.columnName = LanguageUtil.钱袋调拨;
                    entryOut.GroupId = expenseGroup.Id;
                    entryOut.Money = money;
                    entryOut.Date = DateTime.Now;
                    // The note names the source first, then the target, and the incoming entry's
                    // note is built the same way from its own side.
                    entryOut.columnNote = LanguageUtil.从 + bankFrom.Name + " " + LanguageUtil.调出 + LanguageUtil.到 + bankTo.Name;
                    entryOut.BankId = bankFrom.Id;
                    entryOut.EntryType = KMDEntryType.Transfer;
                    // Each entry's Mark holds the Id of its partner, so both Ids must exist before
                    // either row is added.
                    entryOut.Mark = entryIn.Id.ToString();
                    // Adding each entry moves its purse's balance, which keeps the balance equal to
                    // the entry sum the check recomputes.
                    entryOut.AddRowToDataTable();
                    entryIn.columnName = LanguageUtil.钱袋调拨;
                    entryIn.GroupId = incomeGroup.Id;
                    entryIn.Money = money;
                    entryIn.Date = DateTime.Now;
                    entryIn.columnNote = LanguageUtil.从 + bankTo.Name + " " + LanguageUtil.调入 + LanguageUtil.到 + bankFrom.Name;
                    entryIn.BankId = bankTo.Id;
                    entryIn.EntryType = KMDEntryType.Transfer;
                    entryIn.Mark = entryOut.Id.ToString();
                    entryIn.AddRowToDataTable();
                    // The purse rows are refreshed so the changed balances appear, and
                    // reloadEntryField makes the main window pick up the new entries when this
                    // window closes.
                    this.dataListView1.RefreshObjects(BankField.GetBankField);
                    reloadEntryField = true;
                }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not during finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the list events to the handlers above. The column aspect
        /// names Name, Balance, Credit, Url and Default are the property names the list reads, and
        /// OnStartEditCell compares against the Balance name. Cell editing starts on double-click,
        /// and with MultiSelect off, SelectedObject holds at most one purse.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.dataListView1 = new BrightIdeasSoftware.DataListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn4 = new BrightIdeasSoftware.OLVColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonEnable = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonRepair = new System.Windows.Forms.Button();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataListView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(506, 55);
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // dataListView1
            // 
            this.dataListView1.AllColumns.Add(this.olvColumn1);
            this.dataListView1.AllColumns.Add(this.olvColumn5);
            this.dataListView1.AllColumns.Add(this.olvColumn2);
            this.dataListView1.AllColumns.Add(this.olvColumn3);
            this.dataListView1.AllColumns.Add(this.olvColumn4);
            this.dataListView1.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.dataListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn5,
            this.olvColumn2,
            this.olvColumn3,
            this.olvColumn4});
            this.dataListView1.DataSource = null;
            this.dataListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataListView1.FullRowSelect = true;
            this.dataListView1.GridLines = true;
            this.dataListView1.Location = new System.Drawing.Point(0, 55);
            this.dataListView1.MultiSelect = false;
            this.dataListView1.Name = "dataListView1";
            this.dataListView1.OwnerDraw = true;
            this.dataListView1.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.dataListView1.ShowGroups = false;
            this.dataListView1.Size = new System.Drawing.Size(506, 175);
            this.dataListView1.TabIndex = 1;
            this.dataListView1.UseCompatibleStateImageBehavior = false;
            this.dataListView1.View = System.Windows.Forms.View.Details;
            this.dataListView1.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this.OnFinishEditCell);
            this.dataListView1.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.OnStartEditCell);
            this.dataListView1.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.OnCellClick);
            this.dataListView1.CellRightClick += new System.EventHandler<BrightIdeasSoftware.CellRightClickEventArgs>(this.OnCellRightClick);
            this.dataListView1.SubItemChecking += new System.EventHandler<BrightIdeasSoftware.SubItemCheckingEventArgs>(this.OnDefaultPurseChanged);
            this.dataListView1.HyperlinkClicked += new System.EventHandler<BrightIdeasSoftware.HyperlinkClickedEventArgs>(this.OnHyperLinkClick);
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Name";
            this.olvColumn1.Text = "名称";
            this.olvColumn1.Width = 119;
            // 
            // olvColumn5
            // 
            this.olvColumn5.AspectName = "Balance";
            this.olvColumn5.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn5.Text = "余额";
            this.olvColumn5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "Credit";
            this.olvColumn2.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn2.Text = "信用额";
            this.olvColumn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn2.Width = 71;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "Url";
            this.olvColumn3.Hyperlink = true;
            this.olvColumn3.IsTileViewColumn = true;
            this.olvColumn3.Text = "网址";
            this.olvColumn3.Width = 180;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = "Default";
            this.olvColumn4.CheckBoxes = true;
            this.olvColumn4.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn4.Text = "默认";
            this.olvColumn4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.ShowItemToolTips = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(128, 26);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuItemClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonEnable);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.buttonRepair);
            this.panel1.Controls.Add(this.buttonCheck);
            this.panel1.Controls.Add(this.labelError);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 230);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(506, 77);
            this.panel1.TabIndex = 2;
            // 
            // buttonEnable
            // 
            this.buttonEnable.Location = new System.Drawing.Point(110, 6);
            this.buttonEnable.Name = "buttonEnable";
            this.buttonEnable.Size = new System.Drawing.Size(95, 23);
            this.buttonEnable.TabIndex = 8;
            this.buttonEnable.Text = "禁用";
            this.buttonEnable.UseVisualStyleBackColor = true;
            this.buttonEnable.Click += new System.EventHandler(this.buttonEnable_Click);
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(5, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(498, 1);
            this.label3.TabIndex = 7;
            // 
            // buttonRepair
            // 
            this.buttonRepair.Enabled = false;
            this.buttonRepair.Location = new System.Drawing.Point(412, 45);
            this.buttonRepair.Name = "buttonRepair";
            this.buttonRepair.Size = new System.Drawing.Size(87, 23);
            this.buttonRepair.TabIndex = 5;
            this.buttonRepair.Text = "修复 ";
            this.buttonRepair.UseVisualStyleBackColor = true;
            this.buttonRepair.Click += new System.EventHandler(this.buttonRepair_Click);
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(381, 6);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(122, 23);
            this.buttonCheck.TabIndex = 4;
            this.buttonCheck.Text = "检查数据完整性";
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.labelError.Location = new System.Drawing.Point(108, 50);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(83, 12);
            this.labelError.TabIndex = 2;
            this.labelError.Text = "此操作危险！";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(5, 45);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(97, 23);
            this.buttonDelete.TabIndex = 1;
            this.buttonDelete.Text = "删除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(5, 6);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(97, 23);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "新增";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // PurseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 307);
            this.Controls.Add(this.dataListView1);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PurseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "钱袋配置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PurseForm_FormClosed);
            this.Load += new System.EventHandler(this.PurseForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataListView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBoxLogo;
        /// <summary>
        /// Rows are refilled from GetBankField by SetObjects, in the same order as that list.
        /// </summary>
        private BrightIdeasSoftware.DataListView dataListView1;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// A single status line is used both for error messages and for check results.
        /// </summary>
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Starts disabled and is enabled only by a check that finds purses with differing
        /// balances.
        /// </summary>
        private System.Windows.Forms.Button buttonRepair;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Button buttonEnable;
    }
}

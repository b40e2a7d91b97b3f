/*
 * Builds and refreshes the main window's menus, toolbars and summary panes for the data file that
 * is open. Opening a file goes through IsSuccessfullyOpenTheKMDfile: it loads KMData, asks for the
 * login, updates the recent-file list and its menu, sets up the reminder bell, runs
 * CalcData.CalcRegular and reloads the view. UpdateUI passes a UIState to routines that enable
 * menus, rebuild the purse menu and refresh the list, chart and bottom totals. The income and
 * expense totals live in globalIncome and globalExpense; CalculateStatistics sets them from all
 * entries, and UpdateToolBarBottom adjusts them and shows them. Expenses are kept as negative
 * amounts throughout, so the balance is the plain sum of the two totals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Resources;
using System.Runtime.CompilerServices;

using ELLADOR.KeepMoney.UI;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Forms;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;
using ELLADOR.KeepMoney.Properties;
using BSE.Windows.Forms;
using System.Xml.Serialization;
using BrightIdeasSoftware;

namespace ELLADOR.KeepMoney.Forms
{
	/// <summary>
	/// 菜单栏
	/// </summary>
    public partial class MainForm : ParentForm
	{
        #region 收支列表右键菜单

        private void InitEntryMenu()
        {
            // TheEntryMenu keeps the entry context menu in a fixed order: 0 add, 1 edit, 2 delete,
            // then a separator, the tag submenu, a separator and reminder removal.
            // UpdateUI_ConfigEditMenu enables items by these indexes, so changing the order of the
            // AddRange below means changing it too.
            TheEntryMenu = new ToolStripItemCollection(contextMenuStripEntry, new ToolStripItem[] { });

            ToolStripMenuItem newEntry = new ToolStripMenuItem(LanguageUtil.添加记录);
            newEntry.Name = "NewEntry";
            newEntry.Image = Resources.entryN32;
            newEntry.Click += new EventHandler(OnNewEntryInMenu);
            ToolStripMenuItem editEntry = new ToolStripMenuItem(LanguageUtil.编辑查看记录);
            editEntry.Name = "EditEntry";
            editEntry.Image = Resources.entryE24;
            editEntry.Click += new EventHandler(OnEditEntry);
            ToolStripMenuItem deleteEntry = new ToolStripMenuItem(LanguageUtil.删除记录);
            deleteEntry.Name = "DeleteEntry";
            deleteEntry.Image = Resources.entryD32;
            deleteEntry.Click += new EventHandler(OnDeleteEntry);
            ToolStripSeparator toolSeparator = new ToolStripSeparator() ;

            // menuTags and menuRemoveAlertDate are kept in fields because UpdateUI_ConfigEditMenu
            // enables them according to the selection. The tag submenu reacts through its
            // DropDownOpening and DropDownItemClicked handlers.
            menuTags = new ToolStripMenuItem(LanguageUtil.标记);
            menuTags.Name = "Tags";
            menuTags.DropDownOpening += new EventHandler(Tags_DropDownOpening);
            menuTags.DropDownItemClicked += new ToolStripItemClickedEventHandler(Tags_DropDownItemClicked);
            ToolStripMenuItem addTag = new ToolStripMenuItem(LanguageUtil.添加标记);
            addTag.Name = "AddTag";
            addTag.DropDownItemClicked += new ToolStripItemClickedEventHandler(AddTag_DropDownItemClicked);
            ToolStripMenuItem menuAdd = new ToolStripMenuItem(LanguageUtil.新增标记);
            menuAdd.Name = "NewTag";
            ToolStripSeparator toolSeparator2 = new ToolStripSeparator();
            ToolStripMenuItem menuLoan = new ToolStripMenuItem(LanguageUtil.借款);
            ToolStripMenuItem menuAccrual = new ToolStripMenuItem(LanguageUtil.贷款);
            addTag.DropDownItems.AddRange(new ToolStripItem[] { menuAdd, toolSeparator2, menuLoan, menuAccrual });
            ToolStripMenuItem deleteTag = new ToolStripMenuItem(LanguageUtil.移除标记);
            deleteTag.Name = "DeleteTag";
            deleteTag.DropDownItemClicked += new ToolStripItemClickedEventHandler(DeleteTag_DropDownItemClicked);
            ToolStripSeparator toolSeparator3 = new ToolStripSeparator();
            // addTag and deleteTag must stay first and second in menuTags, because
            // UpdateUI_ConfigEditMenu enables DropDownItems[0] and [1] as add-tag and remove-tag.
            menuTags.DropDownItems.AddRange(new ToolStripItem[] { addTag, deleteTag, toolSeparator3, menuLoan, menuAccrual });

            ToolStripSeparator toolSeparator4 = new ToolStripSeparator();
            menuRemoveAlertDate = new ToolStripMenuItem(LanguageUtil.移除提醒);
            menuRemoveAlertDate.Name = "RemoveAlertDate";
            menuRemoveAlertDate.Image = Resources.alert_32;
            menuRemoveAlertDate.Click += new EventHandler(OnRemoveAlertDate);

            TheEntryMenu.AddRange(new ToolStripItem[] { newEntry, editEntry, deleteEntry, toolSeparator, menuTags, toolSeparator4, menuRemoveAlertDate });
            // Only real menu items get ImageScaling None, so their images are drawn at their own
            // size instead of being scaled to the menu's default image size. Separators fail the
            // type test and are passed over.
            foreach (ToolStripItem item in TheEntryMenu)
            {
                if (item is ToolStripMenuItem)
                {
                    item.ImageScaling = ToolStripItemImageScaling.None;
                }
            }
        }

        /// <summary>
        /// Builds the sort menu of the task list, the items of 视图>时间管理. Both items share
        /// gtdSort_Click, which can tell them apart by their Name.
        /// </summary>
        private void InitGtdEntryMenu()
        {
            this.TheGtdEntryMenu = new ToolStripItemCollection(contextMenuStripGroup, new ToolStripItem[] { });

            ToolStripMenuItem itmGtdSortLevel = new ToolStripMenuItem(LanguageUtil.按优先级排序);
            itmGtdSortLevel.Name = "menuItemGtdLevel";
            // Exactly one of the two items is ticked, following configGtd.SortByDate: true ticks
            // the date item and false ticks the priority item. UpdateUI_GtdMenu later keeps them
            // in step through indexes 0 and 1.
            itmGtdSortLevel.Checked = !configGtd.SortByDate;
            itmGtdSortLevel.Click += new EventHandler(gtdSort_Click);
            ToolStripMenuItem itmGtdSortDate = new ToolStripMenuItem(LanguageUtil.按日期排序);
            itmGtdSortDate.Name = "menuItemGtdEndDate";
            itmGtdSortDate.Checked = configGtd.SortByDate;
            itmGtdSortDate.Click += new EventHandler(gtdSort_Click);

            TheGtdEntryMenu.AddRange(new ToolStripItem[] { itmGtdSortLevel, itmGtdSortDate });
            menuViewGtd.DropDownItems.AddRange(TheGtdEntryMenu);
        }

        #endregion

        /// <summary>
		/// 设置是否显示该列
		/// </summary>
		private void ConfigListViewEntrysAndMenuItemColumn(ToolStripMenuItem item)
		{
            AceColumn ac;

            // A non-null item is a column entry the user clicked. Its column's Show flag becomes
            // the opposite of the item's current tick. A ticked item has its list column removed
            // by key, and an unticked one gets its column added back. The entry data is then shown
            // again to fill the list.
            if (item != null)
            {
                ac = (AceColumn)item.Tag;
                ac.Show = !item.Checked;

                if (item.Checked)
                {
                    listViewEntry.Columns.RemoveByKey(ac.ColumnName);
                }
                else
                {
                    AddListViewEntryColumn(ac);
                }
                ShowEntryData();
            }
            else          // 读取配置文件
            {
                // With no item, the column menu is built from configuration. Every configured
                // column gets a checkable item named "column" plus its Type, and that name is
                // written back to ColumnName. As a result the menu item, the list column key and
                // the column's aspect all share one string.
                foreach (AceColumn ace in configMainForm.ListViewEntryColumns)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(ace.GetDisplayName());
                    menuItem.Name = "column" + ace.Type;
                    ace.ColumnName = menuItem.Name;
                    menuItem.Tag = ace;

                    menuItem.CheckOnClick = true;
                    menuViewEntryColumn.DropDownItems.Add(menuItem);
                }

                // The menu keeps the configured order, but the list columns are added after
                // sorting by ColumnIndex. A column with index 1 therefore lands to the left of one
                // with index 3, whatever their order in the configuration.
                configMainForm.ListViewEntryColumns.Sort(new Comparison<AceColumn>(Compare));

                // Only columns flagged Show are ticked and added. The lookup by ColumnName works
                // because the first loop gave each menu item that name.
                foreach (AceColumn ace in configMainForm.ListViewEntryColumns)
                {
                    if (ace.Show)
                    {
                        ((ToolStripMenuItem)menuViewEntryColumn.DropDownItems[ace.ColumnName]).Checked = true;
                        AddListViewEntryColumn(ace);
                    }
                }
            }
 
            // The money column is found by the key built from its type and right-aligned after
            // either path. This overrides whatever alignment AddListViewEntryColumn gave it when
            // the column was created.
            if (listViewEntry.Columns["columnMoney"] != null)
            {
                listViewEntry.Columns["columnMoney"].TextAlign = HorizontalAlignment.Right;
            }
		}

        /// <summary>
        /// 根据 index 属性排序
        /// </summary>
        /// <param name="ac1"></param>
        /// <param name="ac2"></param>
        /// <returns></returns>
        private int Compare(AceColumn ac1, AceColumn ac2)
        {
            // Sorts ascending by ColumnIndex. For indexes 2 and 5, CompareTo returns a negative
            // number, so the column with index 2 comes first. Equal indexes compare as 0, and
            // List.Sort may leave such columns in either order.
            return ac1.ColumnIndex.CompareTo(ac2.ColumnIndex);
        }

        /// <summary>
        /// 添加用于显示的列
        /// </summary>
        private void AddListViewEntryColumn(AceColumn ac)
        {
            // In ObjectListView the second constructor argument is the aspect name, so ColumnName
            // also picks the EntryField member whose value fills the column. Setting Name makes
            // the same string the key used by RemoveByKey and by Columns[...] lookups. Tag links
            // the column back to its configuration.
            OLVColumn viewColumn = new OLVColumn(ac.GetDisplayName(), ac.ColumnName);
            viewColumn.TextAlign = AceColumn.GetTextAlign(ac.Type);
            viewColumn.Name = ac.ColumnName;
            viewColumn.Searchable = true;
            viewColumn.Width = ac.Width;
            viewColumn.Tag = ac;
            listViewEntry.Columns.Add(viewColumn);
        }

        private void ChangeMainFormStatus()
        {
            showForm = !showForm;

            // showForm records whether the window should be visible and flips on every call, so
            // the method acts as a toggle. With tray minimizing on and ShowInTaskBarAndTray off,
            // the window is shown or hidden outright. Otherwise it is only restored to Normal or
            // minimized.
            if (showForm)
            {
                if (configMainForm.MinimizeToTray && configMainForm.ShowInTaskBarAndTray == false)
                {
                    base.Show();
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                }
            }
            else
            {
                if (configMainForm.MinimizeToTray && configMainForm.ShowInTaskBarAndTray == false)
                {
                    Hide();
                }
                else
                {
                    WindowState = FormWindowState.Minimized;
                }
            }
        }

        /// <summary>
        /// 如果文件为访问则返回false
        /// </summary>
        /// <param name="file"></param>
        private bool IsSuccessfullyOpenTheKMDfile(string file)
        {
            // The file must exist first. Otherwise a message says it can't be reached and nothing
            // else changes.
            if (!File.Exists(file))
            {
                MessageBox.Show(LanguageUtil.文件无法访问_可能文件已移除);
                return false;
            }

            // Any exception while KMData loads the file makes the open fail quietly, with no
            // message shown here.
            try
            {
                kmData = new KMData(file, false);
            }
            catch
            {
                return false;
            }
            // A file that is not a data file leaves the tables missing; KMData has told why.
            if (!KMData.IsDataLoadSuccessfully) return false;
            bool success;
            // The login prompt appears only when configuration asks for it. Cancelling it makes
            // the open fail before the file is added to the recent list.
            DisplayTheLoginForm(LoginFormState.Login, out success);
            if (!success) return false;

            // The rest runs only after a successful login. The file moves to the top of the recent
            // list, the controls are set up for it, and the reminder bell is worked out from the
            // loaded entries before CalcData.CalcRegular runs.
            WriteFileOpenRecord(file);
            ConfigControlsWhenOpenKMDfile(file);

            ConfigureAlertMessage();
            CalcData.CalcRegular();
            // The list, totals and chart were filled before the due instalments were posted.
            ReLoadEntry();

            return true;
        }

        /// <summary>
        /// 记录文件打开路径
        /// </summary>
        private void WriteFileOpenRecord(string lastestFile)
        {
            AceFileOpenRecord record;

            // no valid file opened
            if (lastestFile == null)
            {
                // With no file path, the selected group's Id is stored in the first record, which
                // the newest open put at the top. Nothing is stored when no node is selected.
                if (treeViewExGroup.SelectedNode != null)
                    this.configApp.FileOpenRecords[0].LastSelectedGroupId = ((GroupField)treeViewExGroup.SelectedNode.Tag).Id;
            }
            else
            {
                // An existing record for the same path is taken out and reused, so its other
                // settings such as LastSelectedGroupId are kept. A new path gets a fresh record.
                record = configApp.FileOpenRecords.Find(delegate(AceFileOpenRecord ofr)
                {
                    return ofr.FilePath == lastestFile;
                });

                if (record != null)
                {
                    configApp.FileOpenRecords.Remove(record);
                }
                else
                {
                    record = new AceFileOpenRecord();
                    record.FilePath = lastestFile;
                }

                // The list holds at most five records, newest first. With five stored and a new
                // path, the oldest at index 4 is dropped before the insert at 0. Reopening the
                // file at index 2 removes it, leaving four, then puts it back at 0, so no other
                // record is lost.
                if (configApp.FileOpenRecords.Count == 5)
                {
                    configApp.FileOpenRecords.RemoveAt(4);
                }
                configApp.FileOpenRecords.Insert(0, record);
                // The recent-file items in the menu are rebuilt right away from the updated list.
                ReadFileOpenRecord();
            }
        }

        /// <summary>
        /// 读取文件打开记录
        /// </summary>
        private void ReadFileOpenRecord()
        {
            // The first three items of menuFileOpen are fixed and stay. Every item after them is a
            // recent-file item and is removed before the list is added again.
            while (menuFileOpen.DropDownItems.Count > 3) 
            { 
                menuFileOpen.DropDownItems.RemoveAt(3); 
            }

            int quantity = configApp.FileOpenRecords.Count;
            AceFileOpenRecord record;
            // Each record becomes an item whose text is the full path, and all of them share
            // FileOpenRecord_Click. They appear in the list's newest-first order.
            for (int i = 0; i < quantity; i++)
            {
                record = configApp.FileOpenRecords[i];
                menuFileOpen.DropDownItems.Add(record.FilePath, null, new EventHandler(FileOpenRecord_Click));
            }
        }

        private void ConfigureAlertMessage()
        {
            // With reminders turned off, the bell is hidden and the scan of entries is skipped.
            if (!configApp.EnablAlertMessage)
            {
                toolMenuAlert.Visible = false;
                return;
            }

            // The entries whose reminder date has come go to the bell button, which lists them in
            // MsgForm when clicked; it shows only when there is one.
            List<EntryField> alerts = entryField.FindAll(ef => ef.AlertDate.HasValue && ef.AlertDate.Value.Date <= DateTime.Today);
            // The comparison above goes by day, so a reminder due later today already counts. For
            // example, one set for 18:00 is included in the morning.
            toolMenuAlert.Tag = alerts;
            toolMenuAlert.Visible = alerts.Count > 0;
        }

        private void PrintEntryList(ListView listView)
        {
            PrintForm printForm = new PrintForm();
            // The print form gets the list view, a title and the instructions text. It opens
            // modeless and is owned by this form.
            printForm.Init(listView, LanguageUtil.收支明细, AppDefines.kmoneyInstructions, "", 0);
            printForm.Show(this);
        }

        private void DisplayTheLoginForm(LoginFormState loginFormState, out bool hasAuthorized)
        {
            // hasAuthorized starts true and only the Login case can clear it, so ChangePwd and
            // Lock always report authorized to the caller.
            hasAuthorized = true;
            LoginForm loginForm = new LoginForm();
            switch (loginFormState)
            {
                case LoginFormState.Login:
                    // With the login form turned off in configuration, Login passes without
                    // showing anything. When it is on, the dialog is topmost and any result other
                    // than OK refuses access.
                    if (configApp.DisplayTheLoginForm)
                    {
                        loginForm.TopMost = true;
                        if (loginForm.ShowDialog() != DialogResult.OK) hasAuthorized = false;
                    }
                    break;
                case LoginFormState.ChangePwd:
                    // Changing the password opens the form modeless, owned by the main window, and
                    // returns at once.
                    loginForm.ChangePwd = true;
                    loginForm.Show(this);
                    break;
                case LoginFormState.Lock:
                    // Locking hides the main window and the tray menu's new-entry items while the
                    // modal login form is open. It shows them again afterwards, whatever the
                    // dialog returned.
                    loginForm.LockForm = true;
                    this.Visible = false;
                    notifyMenuItemLine.Visible = false;
                    notifyMenuItemNewEntry.Visible = false;
                    loginForm.ShowDialog();
                    this.Visible = true;
                    notifyMenuItemLine.Visible = true;
                    notifyMenuItemNewEntry.Visible = true;
                    break;
            }
        }

        private string GetNewKMDfilePath(KMDformat format)
        {
            // An empty string is returned when the dialog is cancelled, so callers must treat it
            // as no path.
            string newKMDfilePath = string.Empty;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.InitialDirectory = AppDefines.appPath;

                // A CSV export and a new data file differ only in the filter and the suggested
                // name. Both start in the application folder.
                if (format == KMDformat.CSV)
                {
                    saveFileDialog.Filter = "CSV(*.csv)|*.csv";
                    saveFileDialog.FileName = "kmd_csv";
                }
                else
                {
                    saveFileDialog.Filter = "KMoney数据(*.kmd)|*.kmd";
                    saveFileDialog.FileName = LanguageUtil.新建数据库;
                }

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    newKMDfilePath = saveFileDialog.FileName;
                }
            }

            return newKMDfilePath;
        }

        private void ListViewDisplayGroups()
        {
            // With no columns nothing changes. With grouping turned off, the list just stops
            // showing groups.
            if (listViewEntry.Columns.Count == 0) return;
            listViewEntry.ShowGroups = configMainForm.DisplayGroups;
            if (!listViewEntry.ShowGroups) return;

            // The group column is the first column flagged Sort, taken in configuration order.
            // With none flagged, the first column in the list is used. BuildList then rebuilds the
            // list so the groups follow that column.
            AceColumn acSort = null;
            foreach (AceColumn ac in configMainForm.ListViewEntryColumns)
            {
                if (ac.Sort)
                {
                    acSort = ac;
                    break;
                }
            }
            if (acSort != null)
                listViewEntry.PrimarySortColumn = (OLVColumn)listViewEntry.Columns[acSort.ColumnName];
            else
                listViewEntry.PrimarySortColumn = (OLVColumn)listViewEntry.Columns[0];

            listViewEntry.BuildList();
        }

        private EntryField GetSelectedEntry()
        {
            // Returns the selected entry only when it may be edited. With nothing selected it
            // returns null without a message. Each refusal shows a message and returns null.
            EntryField entryRecord = null;
            if (listViewEntry.SelectedObject != null)
            {
                entryRecord = (EntryField)listViewEntry.SelectedObject;
                // Regular entries are refused here. Entries whose purse has expired, or whose
                // purse (looked up by the entry's BankId) is disabled, are refused too.
                if (entryRecord.EntryType == KMDEntryType.Regular)
                {
                    MessageBox.Show(LanguageUtil.定期账务_无法于当前窗体编辑);
                    return null;
                }
                else if (entryRecord.EntryType == KMDEntryType.BankHasExpired || !bankField.Find(bf => bf.Id == entryRecord.BankId).Enable)
                {
                    MessageBox.Show(LanguageUtil.所属钱袋已禁用_请在钱袋配置中更改);
                    return null;
                }
                else if (configBill.LockBill && (entryRecord.Date <= Program.YearShown.AddMonths(-1)))
                {
                    MessageBox.Show(LanguageUtil.无法修改删除已出账单的记录_请在选项中更改配置);
                    entryRecord = null;
                }
            }
            return entryRecord;
        }

        private void CalculateStatistics()
        {
            // Both totals restart at zero and are summed over all entries except transfers.
            // Positive amounts are income; all others, zero included, are added to the negative
            // expense total. Example: entries of +500, -120 and -80 plus a -300 transfer give
            // income 500 and expense -200.
            globalIncome = 0;
            globalExpense = 0;

            // income or expenses including regular entry (being not created).
            foreach (EntryField entry in entryField.FindAll(delegate(EntryField ef)
            {
                return ef.EntryType != KMDEntryType.Transfer;
            }))
            {
                if (entry.Money > 0)
                {
                    globalIncome += entry.Money;
                }
                else
                {
                    globalExpense += entry.Money;
                }
            }
        }

        public void ReLoadEntry()
        {
            // In the money view the list, totals and chart are refreshed. UpdateToolBarBottom with
            // 0 then only writes the new totals to the bottom bar, which is why
            // CalculateStatistics must run before it. The task view is redrawn by ShowGtd instead.
            if (configMainForm.UItype == UiType.Money)
            {
                ShowEntryData(); 
                CalculateStatistics();
                UpdateChart(configChart.DefaultChart);
                UpdateToolBarBottom(true, 0);
            }
            else
            {
                ShowGtd();
            }
        }

        /// <summary>
        /// 多语言支持
        /// </summary>
        private void ApplyTranslate()
        {
            // The form's own controls are translated first. Then each menu's and toolbar's items
            // are translated under a key that names that strip.
            Program.Translation.ApplyTo(this);
            Program.Translation.ApplyTo("ELLADOR.KeepMoney.Forms.contextMenuStripMain", contextMenuStripMain.Items);
            Program.Translation.ApplyTo("ELLADOR.KeepMoney.Forms.contextMenuStripNotify", contextMenuStripNotify.Items);
            Program.Translation.ApplyTo("ELLADOR.KeepMoney.Forms.toolStripTop", toolStripTop.Items);
            Program.Translation.ApplyTo("ELLADOR.KeepMoney.Forms.toolStripBottom", toolStripBottom.Items);
        }

        public void UpdateUI(UIState state)
        {
            // Sends each UI state to its routine. DataHasBeenChanged passes no entry here, so in
            // the money view it only marks the data as changed. Init also writes the zeroed totals
            // to the bottom bar.
            switch (state)
            {
                case UIState.DataHasBeenChanged:
                    this.UpdateUI_DataHasBeenChanged(null);
                    break;
                case UIState.ConfigBankMenu:
                    this.UpdateUI_ConfigBankMenu();
                    break;
                case UIState.ConfigEditMenu:
                    this.UpdateUI_ConfigEditMenu();
                    break;
                case UIState.OpenKMD:
                    this.UpdateUI_OpenKMD();
                    break;
                case UIState.Init:
                    this.UpdateUI_Init();
                    this.UpdateToolBarBottom(true, 0);
                    break;
            }
        }

        public void UpdateUI(UIState state, EntryField field)
        {
            // Only DataHasBeenChanged uses the entry. Every other state goes to the one-argument
            // overload, and the entry is ignored.
            if (state == UIState.DataHasBeenChanged)
            {
                this.UpdateUI_DataHasBeenChanged(field);
            }
            else
            {
                this.UpdateUI(state);
            }
        }

        private void UpdateUI_GtdMenu()
        {
            // In the default task view the two sort items are ticked from configGtd.SortByDate.
            // Either way, the task view is redrawn afterwards.
            if (gtdView is GtdViewDefault)
            {
                ((ToolStripMenuItem)this.TheGtdEntryMenu[0]).Checked = !configGtd.SortByDate;
                ((ToolStripMenuItem)this.TheGtdEntryMenu[1]).Checked = configGtd.SortByDate;
            }
            else 
            {
                // Items 0 and 1 are the sort items; calendar style items would follow them, and
                // the menu builds none, so none is ticked.
                for (int i = 0; i < 3 && i + 2 < this.TheGtdEntryMenu.Count; i++)
                {
                    ((ToolStripMenuItem)this.TheGtdEntryMenu[i + 2]).Checked = i == (int)configGtd.CalendarStyle;
                }
            }
            gtdView.UpdateGtdView(true);
        }

        private void UpdateUI_DataHasBeenChanged(EntryField field)
        {
            // The data is flagged as needing a save first, even when the money branch below
            // returns early for a null entry.
            Program.SaveKMD = true;

            switch (this.configMainForm.UItype)
            {
                // The task view refreshes both its list and its view in full.
                case UiType.Gtd:
                    this.listViewGtd1.UpdateList();
                    gtdView.UpdateGtdView(true);
                    break;
                case UiType.Money:
                    if (field == null) return;
                    this.ShowEntryData();
                    this.UpdateChart(this.configChart.DefaultChart);
                    // The money view adds only the changed entry's amount to the running totals
                    // instead of recounting them. With income 1000 and expense -300, a new entry
                    // of -50 makes the expense -350 and the balance 650. A positive amount goes to
                    // income.
                    if (field.Money > 0)
                    {
                        this.UpdateToolBarBottom(true, field.Money);
                    }
                    else
                    {
                        this.UpdateToolBarBottom(false, field.Money);
                    }
                    break;
            }
        }

        private void UpdateUI_ConfigBankMenu()
        {
            // The purse menu and the purse combo box are rebuilt from scratch each time so they
            // match bankField. Every purse gets a checkable menu item, ticked when the purse is
            // visible, with the purse in Tag. Only enabled purses go into the combo box, as text.
            menuViewPurseColumn.DropDownItems.Clear();
            comboBoxPurse.Items.Clear();

            ToolStripMenuItem menuItem;
            foreach (BankField bf in bankField)
            {
                menuItem = new ToolStripMenuItem(bf.Name);
                menuItem.Tag = bf;
                // The default purse's text gets the default label appended, and the combo box
                // shows that same text.
                if (bf.Default)
                    menuItem.Text = menuItem.Text + " - (" + LanguageUtil.默认+ ")";
                menuItem.Checked = bf.Visible;
                menuItem.CheckOnClick = true;
                menuViewPurseColumn.DropDownItems.Add(menuItem);

                if (bf.Enable)
                {
                    comboBoxPurse.Items.Add(menuItem.Text);
                }

                // The default purse is selected as the combo item just added, at Items.Count - 1.
                // The assert expects some purse to be selected once the loop ends.
                if (bf.Default)
                {
                    comboBoxPurse.SelectedIndex = comboBoxPurse.Items.Count - 1;
                }
            }

            Debug.Assert(comboBoxPurse.SelectedIndex > -1);
        }

        private void UpdateUI_ConfigEditMenu()
        {
            // Every command starts disabled and is enabled only by what the current view and
            // selection allow.
            bool enableModifyGroup = false;
            bool enableAddEntry = false;
            bool enableModifyEntry = false;
            bool enableAlertDate = false;
            bool enableAddTag = false;
            bool enableDeleteTag = false;

            bool enableMenuTag = false;

            switch (configMainForm.UItype)
            {
                case UiType.Gtd:
                    // In the task view, group edit and delete depend only on the task list having
                    // items. The tag and reminder commands stay off.
                    if (listViewGtd1.Items.Count > 0) enableModifyGroup = true;
                    break;
                case UiType.Money:
                    enableMenuTag = true;
                    // Adding entries and changing groups need a selected group node.
                    enableAddEntry = enableModifyGroup = treeViewExGroup.SelectedNode != null;

                    // With an entry selected, edit, delete and add-tag are enabled. Remove-tag
                    // needs non-empty tag text, and remove-reminder needs non-empty reminder text.
                    EntryField entryRecord = (EntryField)listViewEntry.SelectedObject;
                    if (entryRecord != null)
                    {
                        enableModifyEntry = true;
                        enableAddTag = true;
                        if (entryRecord.columnTag != string.Empty)
                        {
                            enableDeleteTag = true;
                        }
                        if (entryRecord.columnAlertDate != string.Empty)
                        {
                            enableAlertDate = true;
                        }
                    }
                    break;
            }

            // Positions 1 and 2 of TheGroupMenu are the group edit and delete commands.
            TheGroupMenu[1].Enabled = enableModifyGroup;
            TheGroupMenu[2].Enabled = enableModifyGroup;

            // Indexes 0 to 2 are add, edit and delete, as InitEntryMenu placed them. menuTags
            // items 0 and 1 are add-tag and remove-tag.
            TheEntryMenu[0].Enabled = enableAddEntry;
            TheEntryMenu[1].Enabled = enableModifyEntry;
            TheEntryMenu[2].Enabled = enableModifyEntry;
            // In the task view, 删除记录 removes the task last clicked, while it is listed.
            if (configMainForm.UItype == UiType.Gtd) TheEntryMenu[2].Enabled = gtdView.Tasks.Contains(gtdView.SelectedTask);
            menuTags.DropDownItems[0].Enabled = enableAddTag;
            menuTags.DropDownItems[1].Enabled = enableDeleteTag;
            menuRemoveAlertDate.Enabled = enableAlertDate;

            menuTags.Enabled = enableMenuTag;
        }

        private void UpdateUI_OpenKMD()
        {
            // Opening a file enables the toolbar commands and shows the data, view, tool and edit
            // menus. Lock and change-password are enabled only when the login form is in use.
            // toolMenuSave is left as it was.
            toolMenuMode.Enabled = true;
            toolMenuNewEntry.Enabled = true;
            toolMenuScan.Enabled = true;
            toolMenuImport.Enabled = true;
            toolMenuPrint.Enabled = true;
            toolMenuLine.Enabled = true;
            toolMenuHistogram.Enabled = true;
            toolMenuPie.Enabled = true;
            toolMenuNormal.Enabled = true;

            menuData.Visible = true;
            menuView.Visible = true;
            menuTool.Visible = true;
            menuEdit.Visible = true;

            menuFileCloseKMD.Enabled = true;
            if (configApp.DisplayTheLoginForm)
            {
                menuFileLock.Enabled = true;
                menuFileChangePwd.Enabled = true;
            }
            menuFileSaveAs.Enabled = true;

            notifyMenuItemLine.Visible = true;
            notifyMenuItemNewEntry.Visible = true;

            // The purse menu and combo box are built before the money view or the task view is set
            // up.
            this.UpdateUI(UIState.ConfigBankMenu);

            splitContainerCenter.Visible = true;
            splitContainerLeft.Visible = true;
            panelLeft.Visible = true;

            if (configMainForm.UItype == UiType.Money) this.InitMoney();
            else this.InitGtd();
        }

        private void UpdateUI_Init()
        {
            // Puts the window into its no-file state. The file commands that need an open file and
            // the toolbar commands are disabled, the data menus and panes are hidden, and the
            // totals are reset to zero. UpdateUI then writes those zeros to the bottom bar.
            menuFileLock.Enabled = false;
            menuFileSaveAs.Enabled = false;
            menuFileCloseKMD.Enabled = false;
            menuFileChangePwd.Enabled = false;

            toolMenuMode.Enabled = false;
            toolMenuSave.Enabled = false;
            toolMenuPrint.Enabled = false;
            toolMenuNewEntry.Enabled = false;
            toolMenuImport.Enabled = false;
            toolMenuScan.Enabled = false;
            toolMenuFilter.Visible = false;
            toolMenuAlert.Visible = false;
            toolMenuLine.Enabled = false;
            toolMenuHistogram.Enabled = false;
            toolMenuPie.Enabled = false;
            toolMenuNormal.Enabled = false;

            menuData.Visible = false;
            menuView.Visible = false;
            menuTool.Visible = false;
            menuEdit.Visible = false;

            notifyMenuItemLine.Visible = false;
            notifyMenuItemNewEntry.Visible = false;

            globalExpense = 0;
            globalIncome = 0;

            splitContainerCenter.Visible = false;
            splitContainerLeft.Visible = false;
            panelLeft.Visible = false;
            panelRight.Visible = false;
        }

        private void UpdateToolBarBottom(bool income, decimal money)
        {
            // The amount is added to one running total. Expenses arrive as negative numbers, so
            // the balance is the plain sum, and passing 0 just redraws the totals. Example: income
            // 1000 and expense -1200 show a balance of -200 in MinusColor; a balance of zero or
            // more uses PlusColor.
            if (income)
            {
                globalIncome += money;
            }
            else
            {
                globalExpense += money;
            }

            decimal balance = globalIncome + globalExpense;

            toolMenuIncome.Text = globalIncome.ToString();
            toolMenuExpense.Text = globalExpense.ToString();
            toolMenuBalance.Text = balance.ToString();
            toolMenuBalance.ForeColor = (balance < 0) ? Color.FromArgb(configMoney.MinusColor) : Color.FromArgb(configMoney.PlusColor);
        }

        /// <summary>
        /// 显示报表界面
        /// </summary>
        private void UpdateChart(ChartType chartType)
        {
            // Histogram and line charts fill chartPanel1 alone and hide the second panel and the
            // bottom panel. The normal view and the pie chart have their own layouts.
            switch(chartType) 
            {
            case ChartType.Normal:
                this.UpdateNormal();
                break;
                
            case ChartType.Histogram:
                chartPanel1.Visible = true;
                chartPanel2.Visible = false;
                chartPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
                chartPanelBottom.Visible = false;
                ChartUtil.ShowChart(chartType, chartPanel1, null);
                break;

            case ChartType.Line:
                chartPanel1.Visible = true;
                chartPanel2.Visible = false;
                chartPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
                chartPanelBottom.Visible = false;
                ChartUtil.ShowChart(chartType, chartPanel1, null);
                break;

            case ChartType.Pie:
                UpdatePie();
                break;
            }
        }

        private void UpdateNormal()
        {
            // Only purses with a positive balance count toward the shown balance. Balances of 300,
            // -50 and 200 show 500.
            decimal sum = 0;
            decimal totalRepayment = 0;
            foreach (BankField bf in bankField.FindAll(delegate(BankField purse) { return purse.Balance > 0; }))
            {
                sum += bf.Balance;
            }
            linkLabelBalance.Text = sum.ToString();

            sum = 0;
            // The credit figure sums AvailableCredit over purses whose credit limit is above zero.
            foreach (BankField bf in bankField.FindAll(delegate(BankField purse) { return purse.Credit > 0; }))
            {
                sum += bf.AvailableCredit();
            }
            linkLabelCredit.Text = sum.ToString();

            sum = 0;
            List<EntryField> listLoan=new List<EntryField>();
            List<EntryField> listRepayment = new List<EntryField>();
            // Entries are sorted by their tag text. One containing the 贷款 tag adds to the loan
            // total; otherwise one containing 借款 adds to the repayment total. An entry with both
            // tags therefore counts only as a loan. Each label keeps its entries in Tag.
            foreach (EntryField entry in entryField)
            {
                if (entry.columnTag.Contains(LanguageUtil.贷款))
                {
                    sum += entry.Money;
                    listLoan.Add(entry);
                }
                else if (entry.columnTag.Contains(LanguageUtil.借款))
                {
                    totalRepayment += entry.Money;
                    listRepayment.Add(entry);
                }
            }
            linkLabelLoan.Text = sum.ToString();
            linkLabelLoan.Tag = listLoan;
            linkLabelRepayment.Text = totalRepayment.ToString();
            linkLabelRepayment.Tag = listRepayment;

            // The summary panel docks to the left of the full chart panel. The balance link's
            // handler is called directly so the balance view shows first.
            chartPanel2.Visible = false;
            chartPanel1.Visible = true;
            chartPanelBottom.Visible = true;
            chartPanelBottom.Dock = System.Windows.Forms.DockStyle.Left;
            chartPanel1.Dock = System.Windows.Forms.DockStyle.Fill;

            this.linkLabelBalance_LinkClicked(null, null);
        }

        private void UpdatePie()
        {
            chartPanel1.Visible = true;
            chartPanel2.Visible = true;
            chartPanelBottom.Visible = false;

            // The parent's width is halved with integer division. A width of 801 gives two
            // 400-pixel panels, with income on the left and expense on the right.
            int width = chartPanel1.Parent.Width / 2;
            chartPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            chartPanel1.Width = width;
            chartPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            chartPanel2.Width = width;

            // 收入数据
            List<GroupField> listGroupInEntry = new List<GroupField>();
            List<GroupField> listGroupOutEntry = new List<GroupField>();
            // Groups whose IorE is true are income groups; the rest are expense groups.
            foreach (GroupField gf in GroupField.GetGroupField)
                if (gf.IorE) listGroupInEntry.Add(gf);
                else listGroupOutEntry.Add(gf);

            List<XY> xies = new List<XY>();
            decimal money;
            // Each group becomes one slice named after the group and sized by the sum of all
            // entries with its GroupId. A group with no entries gives a slice of 0.
            foreach (GroupField gf in listGroupInEntry)
            {
                money = 0;

                foreach (EntryField entry in EntryField.GetEntryField.FindAll(delegate(EntryField ef)
                {
                    return ef.GroupId == gf.Id;
                }))
                {
                    money += entry.Money;
                }
                xies.Add(new XY(gf.Name, money, 0));
            }
            ChartUtil.ShowChart(ChartType.Pie, chartPanel1, xies);
            // The same list is cleared and refilled for the expense chart after the income chart
            // has been shown.
            xies.Clear();

            // 支出数据
            foreach (GroupField gf in listGroupOutEntry)
            {
                money = 0;

                foreach (EntryField entry in EntryField.GetEntryField.FindAll(delegate(EntryField ef)
                {
                    return ef.GroupId == gf.Id;
                }))
                {
                    money += entry.Money;
                }
                xies.Add(new XY(gf.Name, money, 0));
            }
            ChartUtil.ShowChart(ChartType.Pie, chartPanel2, xies);
        }

        public XPanderPanel AddPanel(Location loc)
        {
            // Creates an XPanderPanel, places it in subPanelListRight and returns it for the
            // caller to fill.
            XPanderPanel panel = new XPanderPanel();

            if (loc == ELLADOR.KeepMoney.Location.Left)
            {
                subPanelListRight.Controls.Add(panel);
            }
            else
            {
                subPanelListRight.Controls.Add(panel);
            }
            return panel;
        }
	}
}

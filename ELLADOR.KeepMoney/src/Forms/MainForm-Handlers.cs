/*
 * Startup code and event handlers for the main window, which switches between a money ledger
 * layout and a GTD task layout. The constructor reads config sections, queues a background load of
 * remote XML that adds sponsor menu items back on the UI thread, registers two global hotkeys,
 * loads plugins, restores splitter sizes and reopens the first recorded file. File handlers treat
 * FileOpenRecords[0] as the open file and the Save item's Enabled state as the unsaved-changes
 * flag. Closing a file saves first, then clears every static field collection and the data set.
 * GTD handlers keep listViewGtd1 and gtdView in step and set Program.SaveKMD on edits.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using BrightIdeasSoftware;

using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Plugins;
using ELLADOR.KeepMoney.UI;
using ELLADOR.KeepMoney.Util;
using ELLADOR.Utility;

using Donations;

#endregion

namespace ELLADOR.KeepMoney.Forms
{
    public partial class MainForm : ParentForm
    {
        /// <summary>
        /// Switches the layout to GTD mode: the GTD group list and view fill their panes, and the
        /// money tree, entry list and right panel are hidden. The lower pane of
        /// splitContainerCenter is collapsed, and filter and import are turned off. OnChangedMode
        /// calls this before it sets UItype to Gtd.
        /// </summary>
        private void InitGtd()
        {
            toolMenuMode.Text = "GTD";
            toolMenuFilter.Visible = false;
            toolMenuImport.Enabled = false;

            gtdView.Dock = DockStyle.Fill;
            listViewGtd1.Dock = DockStyle.Fill;

            gtdView.Visible = true;
            listViewGtd1.Visible = true;
            treeViewExGroup.Visible = false;
            listViewEntry.Visible = false;
            panelRight.Visible = false;

            splitContainerCenter.Panel2Collapsed = true;
        }

        /// <summary>
        /// Rebuilds the GTD group list from GtdGroupField.GetGtdGroupField, one item per group,
        /// carrying its name, border colour and check state. It then adds only the checked groups
        /// to gtdView and redraws the view once at the end, not once per group.
        /// </summary>
        private void ShowGtd()
        {
            listViewGtd1.Items.Clear();

            foreach (GtdGroupField f in GtdGroupField.GetGtdGroupField)
            {
                ListViewItemGtd item = new ListViewItemGtd();
                item.Tag = f;
                item.Text = f.Name;
                item.Color = f.ColorBorder;
                item.Checked = f.Checked;
                item.GroupField = f;

                listViewGtd1.Items.Add(item);
            }

            listViewGtd1.UpdateList();

            foreach (ListViewItemGtd item in listViewGtd1.Items)
            {
                if (item.Checked)
                    gtdView.ModifiGtdGroups(item.GroupField, true);
            }

            gtdView.UpdateGtdView(true);
        }

        private void OnGtdGroupSelectedChanged(object sender, EventArgs e)
        {
            // Expects a selected item; the selected group becomes the view's current group.
            gtdView.SelectedGtdData = listViewGtd1.Selected.GroupField;
        }

        private void OnGtdGroupEdit(ListViewItemGtd item)
        {
            // Copies the edited check state and text back into the group field. The view itself is
            // not redrawn here.
            item.GroupField.Checked = item.Checked;
            item.GroupField.Name = item.Text;
            item.GroupField.Color = item.GroupField.Color; // 保存时Color分离成两个属性

            Program.SaveKMD = true;
        }

        private void OnGtdGroupCheckedChanged(ListViewItemGtd item)
        {
            // Unlike OnGtdGroupEdit, a check change also adds the group to or removes it from
            // gtdView and redraws it, so the view follows the check box at once.
            item.GroupField.Checked = item.Checked;

            gtdView.ModifiGtdGroups(item.GroupField, item.Checked);
            gtdView.UpdateGtdView(true);

            Program.SaveKMD = true;
        }

        private void OnGtdViewDefaultChangedTask()
        {
            // Called when gtdView's default task changes, so the group list is refreshed to
            // reflect it.
            listViewGtd1.UpdateList();
        }

        private void gtdSort_Click(object sender, EventArgs e)
        {
            // Shared by the sort menu items. Only the item named menuItemGtdEndDate turns date
            // sorting on, and any other sender turns it off. UpdateUI_GtdMenu then refreshes the
            // menu.
            configGtd.SortByDate = ((ToolStripMenuItem)sender).Name == "menuItemGtdEndDate";
            UpdateUI_GtdMenu();
        }


        private void OnGtdGroup_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag over the group list is accepted as Copy; the payload type is checked only
            // on drop.
            e.Effect = DragDropEffects.Copy;
        }

        private void OnGtdGroup_DragDrop(object sender, DragEventArgs e)
        {
            // The drop point arrives in screen coordinates. It becomes list-relative by
            // subtracting the form's Left for X, and the list's screen top plus its title height
            // for Y, so GetItem can hit-test rows. For example, a drop at screen Y 400 on a list
            // whose top is at 300 with a 20-pixel title gives a row offset of 80.
            ListViewItemGtd item = listViewGtd1.GetItem(e.X - Left,
                                                        e.Y - listViewGtd1.PointToScreen(new Point(0, 0)).Y -
                                                        listViewGtd1.TitleHeight);

            // Only a GtdEntryField payload is moved; other data, such as a file, is ignored.
            if (item != null && e.Data.GetDataPresent(typeof(GtdEntryField)))
            {
                // Moving the entry only means reassigning its group, so both views are redrawn
                // afterwards.
                GtdEntryField field = (GtdEntryField)e.Data.GetData(typeof(GtdEntryField));
                field.GtdGroup = item.GroupField;
                Program.SaveKMD = true;

                gtdView.UpdateGtdView(true);
                listViewGtd1.UpdateList();
            }
        }

        // --------------------------------

        #region Fields and constructor

        private readonly AceMoney configMoney = Program.AppConfig.Money;
        /// <summary>
        /// Each config section is taken once from Program.AppConfig when the form is built.
        /// Handlers change these objects in place, and SaveConfig runs on close.
        /// </summary>
        private readonly AceGtd configGtd = Program.AppConfig.Gtd;
        private readonly AceApplication configApp = Program.AppConfig.App;

        private readonly AceMainForm configMainForm = Program.AppConfig.MainForm;
        private readonly AceChart configChart = Program.AppConfig.Charts;
        private readonly AceBill configBill = Program.AppConfig.Bill;

        // 从模式切换界面中决定是否显示主窗口，否则程序以优化模式启动且主窗口未显示
        private bool showForm = true;

        // 表示需要在退出前保存ListView的列宽度与位置
        private bool saveListViewEntryColumnPosition = false;

        // 退出菜单关闭窗体时不最小化到系统状态栏
        private bool exiting = false;

        /// <summary>
        /// Started in the constructor with a 10-second interval and handled by adsenseTimer_Tick.
        /// </summary>
        private readonly Timer adsenseTimer = new Timer();

        /// <summary>
        /// Initialized in the constructor with a host bound to this form, and handed to the plugins
        /// form for management.
        /// </summary>
        private readonly PluginManager pluginManager = new PluginManager();

        private decimal globalIncome = 0;
        private decimal globalExpense = 0;

        private IContainer components = null;

        /// <summary>
        /// Order matters here. Controls are set up before the background load is queued, because
        /// that load adds items to toolMenuAdsense through Invoke. Splitter distances are restored
        /// before the SplitterMoved handlers are attached, so the restore itself does not fire
        /// them. The last opened file is reopened at the end, after translation has been applied.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            InitControlsWhenApplicationStart();
            // Runs on a thread-pool thread, so a slow or failed network load does not hold up
            // startup.
            System.Threading.ThreadPool.QueueUserWorkItem(ConfigOtherParamWhenApplicationStart, toolMenuAdsense);

            // 定时检查广告
            adsenseTimer.Interval = 10000;
            adsenseTimer.Tick += adsenseTimer_Tick;
            adsenseTimer.Start();

            // 注册全局快捷键
            WinUtil.RegisterHotKey(Handle, AppDefines.hotkeyNewEntry, (Keys)configApp.HotkeyEntry);
            WinUtil.RegisterHotKey(Handle, AppDefines.hotkeyShowMainForm, (Keys)configApp.HotkeyForm);

            // 插件接口初始化
            DefaultPluginHost host = new DefaultPluginHost();
            host.Initialize(this);
            pluginManager.Initialize(host);
            // Unloads the current plugins before loading them from the application directory.
            pluginManager.UnloadAllPlugins();
            pluginManager.LoadAllPlugins(UrlUtil.GetFileDirectory(AppDefines.appPath, false, true));

            splitContainerLeft.SplitterDistance = configMainForm.LeftPanelWidth;
            splitContainerLeft.SplitterMoved += splitContainerLeft_SplitterMoved;

            splitContainerCenter.SplitterDistance = configMainForm.ChartHeight;
            splitContainerCenter.SplitterMoved += splitContainerCenter_SplitterMoved;

            // 界面基本控件英文转换中文
            ApplyTranslate();

            // FileOpenRecords[0] is the most recent file. With no records, or when that file fails
            // to open, the UI starts in Init state with no data.
            if (configApp.FileOpenRecords.Count == 0)
                UpdateUI(UIState.Init);
            else
            {
                if (!IsSuccessfullyOpenTheKMDfile(configApp.FileOpenRecords[0].FilePath))
                    UpdateUI(UIState.Init);
            }
        }

        #endregion

        private void MainForm_Load(object sender, EventArgs e)
        {
            // 首次显示调用布局消除可能存在的潜在大小
            OnFormSizeChanged(null, null);

            // 当前年的菜单项
            for (int i = 1; i < DateTime.Now.Month; i++)
            {
                // Adds one billing item, formatted yyyy-MM, for each earlier month of the current
                // year. In May, i runs from 1 to 4 and adds April back to January; in January
                // nothing is added. OnBuildBill passes the clicked text on to BillUtil.
                menuDataBilling.DropDownItems.Add(DateTime.Now.AddMonths(-i).ToString("yyyy-MM"));
            }

            {
                //first use 
                if (configApp.FileOpenRecords.Count != 0) return;

                // Only reached when there is no file history. Declining leaves the form empty in
                // Init state.
                if (MessageBox.Show(LanguageUtil.首次使用KeepMoney是否新建数据库, "", MessageBoxButtons.YesNo) ==
                    DialogResult.Yes)
                    OnNewKMD(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from the background loader.
        /// </summary>
        private void SetMenu(ToolStripMenuItem item)
        {
            toolMenuAdsense.DropDownItems.Add(item);
        }

        /// <summary>
        /// Background loader: it fetches a remote XML document, sets up donations from it, adds
        /// sponsor menu items and then calls ExchangeField.Init. If the load throws, the method
        /// returns early and skips all of the later steps, including ExchangeField.Init.
        /// </summary>
        private void ConfigOtherParamWhenApplicationStart(object adsense)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With a null XmlResolver the document does not fetch external entities or DTDs it
            // refers to.
            xmlDoc.XmlResolver = null;

            try
            {
                xmlDoc.Load("http://updates.example/download/adsense.xml");
            }
            catch
            {
                // 远程数据加载失败!! 跳过
                return;
            }

            // 设置捐赠参数
            Donations.Donations.Init(xmlDoc);

            // 绑定赞助商
            foreach (XmlNode xn in xmlDoc.SelectNodes("Ads/Url"))
            {
                // Only Url nodes whose Tag text contains "4" become menu items.
                if (!xn.SelectSingleNode("Tag").InnerText.Contains("4")) continue;

                ToolStripMenuItem tsmi = new ToolStripMenuItem(xn.SelectSingleNode("Name").InnerText);
                // The Link text is kept in Tag, where OnAdsenseClick reads it and passes it to
                // OpenWebLink.
                tsmi.Tag = xn.SelectSingleNode("Link").InnerText;

                // The item is built on the pool thread but must be added on the UI thread, hence
                // Invoke.
                Invoke(new SetToolMenu(SetMenu), tsmi);
            }

            ELLADOR.KeepMoney.Data.ExchangeField.Init();
        }


        private void MainForm_Move(object sender, EventArgs e)
        {
            // 最小化时会移动窗体，而Width/Height保持不变，所以不能简单的记录Left/Top
            if (WindowState != FormWindowState.Normal)
                return;

            configMainForm.X = Left;
            configMainForm.Y = Top;
        }

        private void OnFormSizeChanged(object sender, EventArgs e)
        {
            // Also called from MainForm_Load with null arguments. A minimized window returns here
            // so that its saved size is not overwritten.
            if (WindowState == FormWindowState.Minimized) return;

            // 使用最大化/还原按钮时自动触发，使用快捷键最大/恢复化窗体时需要手动触发
            if (WindowState == FormWindowState.Maximized)
                configMainForm.Maximized = true;
            else
            {
                configMainForm.Maximized = false;
                configMainForm.Width = Width;
                configMainForm.Height = Height;
            }

            //因为这里菜单宽度失效（修正列头失效hack）
            toolMenuNormal.Margin =
                new Padding(panelLeft.Width - 60, 0, 0, 0);

            //让图形显示为两列
            chartPanel1.Width = chartPanel1.Parent.Width / 2;
            // Both chart panels share half of the parent's width; a parent 800 pixels wide gives
            // each panel 400.
            chartPanel2.Width = chartPanel1.Width;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close with CloseToTray set is turned into hiding to the tray, unless it comes
            // from 退出. Hotkeys stay registered and the config is not saved.
            if (e.CloseReason == CloseReason.UserClosing && configMainForm.CloseToTray && !exiting)
            {
                e.Cancel = true;
                ChangeMainFormStatus();
            }
            else
            {
                // An enabled Save item means there are unsaved changes. Yes saves, No discards,
                // and Cancel stops the close before the hotkeys are unregistered or the config is
                // saved.
                if (toolMenuSave.Enabled)
                {
                    switch (
                        MessageBox.Show(LanguageUtil.是否保存数据库, "", MessageBoxButtons.YesNoCancel)
                        )
                    {
                        case DialogResult.Yes:
                            OnSaveKMD(sender, e);
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            return;
                    }
                }

                WinUtil.UnregisterHotKey(Handle, AppDefines.hotkeyNewEntry);
                WinUtil.UnregisterHotKey(Handle, AppDefines.hotkeyShowMainForm);

                WriteFileOpenRecord(null);
                SaveConfig();
            }
        }

        /// <summary>
        /// An empty path from GetNewKMDfilePath returns before the current file is closed.
        /// Otherwise the current file is closed (and saved if Save is enabled), then a new KMData
        /// is created and the controls configured. Finally the path is recorded and the empty data
        /// is written with its schema, so the file exists on disk at once.
        /// </summary>
        private void OnNewKMD(object sender, EventArgs e)
        {
            string filePath = GetNewKMDfilePath(KMDformat.KMD);
            if (filePath == string.Empty) return;

            OnCloseKMD(sender, e);

            //根据指定类型创建数据库
            kmData = new KMData(filePath, true);
            ConfigControlsWhenOpenKMDfile(filePath);

            WriteFileOpenRecord(filePath);
            kmData.WriteXml(filePath, System.Data.XmlWriteMode.WriteSchema);
        }

        private void OnOpenKMD(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "KMoney数据(*.kmd)|*.kmd";

                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                // The current file is closed only after a new one is chosen, so cancelling the
                // dialog leaves it open.
                OnCloseKMD(sender, e);
                IsSuccessfullyOpenTheKMDfile(dialog.FileName);
            }
        }

        private void OnOpenUrlKMD(object sender, EventArgs e)
        {
            AppDefines.HelpTopic.Show("dataFile.html");
        }

        private void FileOpenRecord_Click(object sender, EventArgs e)
        {
            // Recent-file menu items hold the full path as their text.
            string filePath = ((ToolStripMenuItem)sender).Text;

            OnCloseKMD(sender, e);
            IsSuccessfullyOpenTheKMDfile(filePath);
        }

        /// <summary>
        /// Saves to FileOpenRecords[0], the open file. If that file is missing, the user can pick a
        /// new path or stop; stopping or an empty path leaves Save enabled. The write goes through
        /// OnSaveAsKMD, and Save is disabled only after it returns.
        /// </summary>
        private void OnSaveKMD(object sender, EventArgs e)
        {
            if (!toolMenuSave.Enabled) return;

            string filePath = configApp.FileOpenRecords[0].FilePath;

            // - 检测文件是否存在
            if (!File.Exists(filePath))
            {
                // 文件不存在，提示存盘
                if (
                    MessageBox.Show(filePath + LanguageUtil.文件无法访问_可能文件已移除_是否继续保存,
                                    "⊙﹏⊙", MessageBoxButtons.YesNo) ==
                    DialogResult.Yes)
                {
                    // If the user cancels this dialog, nothing is written and Save stays enabled.
                    filePath = GetNewKMDfilePath(KMDformat.KMD);
                    if (filePath == string.Empty) return;
                }
                else
                    return;
            }

            Debug.Assert(filePath != null, LanguageUtil.数据库文件路径为空);
            // Passing the path as sender makes OnSaveAsKMD skip its own path prompt.
            OnSaveAsKMD(filePath, EventArgs.Empty);

            toolMenuSave.Enabled = false;
        }

        /// <summary>
        /// A string sender is the target path; any other sender, such as a menu click, asks for a
        /// new path. With EncryptionData off, the data set is written as plain XML with its schema.
        /// With it on, the same XML goes through a GZip stream. Unlike OnSaveKMD, this method does
        /// not change the Save item.
        /// </summary>
        private void OnSaveAsKMD(object sender, EventArgs e)
        {
            string filePath;

            if (sender is string)
                filePath = sender.ToString();
            else
                filePath = GetNewKMDfilePath(KMDformat.KMD);

            if (filePath == string.Empty) return;

            //根据指定类型保存数据库
            if (!configApp.EncryptionData)
            {
                kmData.WriteXml(filePath, System.Data.XmlWriteMode.WriteSchema);
            }
            else
            {
                FileStream mystream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                // The file is released even when writing fails.
                try
                {
                    System.IO.Compression.GZipStream zipStream = new System.IO.Compression.GZipStream(mystream,
                                                                                                       System.IO.
                                                                                                           Compression.
                                                                                                           CompressionMode.
                                                                                                           Compress);
                    StreamWriter mystreamwriter = new StreamWriter(zipStream);

                    kmData.WriteXml(mystreamwriter, System.Data.XmlWriteMode.WriteSchema);

                    // Flushing and closing the writer also closes the GZip stream beneath it,
                    // which writes out the compressed data's trailer before the file is released.
                    mystreamwriter.Flush();
                    mystreamwriter.Close();
                    zipStream.Dispose();
                }
                finally
                {
                    mystream.Dispose();
                }
            }
        }

        private void OnPrint(object sender, EventArgs e)
        {
            ListView listView = null;

            // Only Money mode has a printable list; any other mode shows a message.
            if (configMainForm.UItype == UiType.Money) listView = listViewEntry;

            if (listView == null)
                MessageBox.Show(LanguageUtil.当前内容不支持打印);
            else
                PrintEntryList(listView);
        }

        /// <summary>
        /// Saves first when Save is enabled, then returns early if toolMenuMode is disabled.
        /// Otherwise it clears the history record, the group tree, every static field collection
        /// and the data set, and resets the UI to Init.
        /// </summary>
        private void OnCloseKMD(object sender, EventArgs e)
        {
            // 关闭当前KMD文件处理
            OnSaveKMD(sender, e);

            if (!toolMenuMode.Enabled) return;

            // 清除文件历史
            WriteFileOpenRecord(null);

            // 清除所有的组信息
            // The tree's nodes hold the cleared groups, so they go too; otherwise closing the
            // window afterwards reads the selected node's removed row.
            treeViewExGroup.Nodes.Clear();
            GroupField.GetGroupField.Clear();
            EntryField.GetEntryField.Clear();
            BankField.GetBankField.Clear();
            RegularEntryField.GetRegularEntryField.Clear();
            InterestField.GetInterestField.Clear();
            TagField.GetTagField.Clear();
            GtdGroupField.GetGtdGroupField.Clear();

            // kmData is cleared rather than replaced; OnNewKMD is where a new instance is created.
            kmData.Clear();

            UpdateUI(UIState.Init);
        }

        private void OnChangePwd(object sender, EventArgs e)
        {
            bool isLogin;

            // 非窗体对话框方式打开登录窗体
            DisplayTheLoginForm(LoginFormState.ChangePwd, out isLogin);
        }

        private void OnLockKMD(object sender, EventArgs e)
        {
            bool isLogin;

            // 锁定KMD数据
            DisplayTheLoginForm(LoginFormState.Lock, out isLogin);
        }

        private void OnAppExit(object sender, EventArgs e)
        {
            OnSaveKMD(sender, e);
            // exiting is true only while Close runs, so OnFormClosing skips the tray path for this
            // close. It is reset afterwards because a cancelled close leaves the form open.
            exiting = true;
            Close();
            exiting = false;
        }

        /// <summary>
        /// The menu is rebuilt when its item count differs from the three menu arrays plus one
        /// separator, or when either context menu still holds items. With 5 group, 4 entry and 2
        /// addition items, the expected count is 12.
        /// </summary>
        private void OnMenuEditOpening(object sender, EventArgs e)
        {
            // 工具栏小按钮会与菜单中属性Tag的对象冲突
            // 每次显示编辑菜单均重新加载菜单项
            // Mono keeps the items in the right-click menus after they are added here, and draws
            // them blank, so those menus give them up and the items are added again.
            if (menuEdit.DropDownItems.Count != TheGroupMenu.Count + TheEntryMenu.Count + TheAdditionMenu.Count + 1
                || contextMenuStripGroup.Items.Count + contextMenuStripEntry.Items.Count > 0)
            {
                contextMenuStripGroup.Items.Clear();
                contextMenuStripEntry.Items.Clear();
                menuEdit.DropDownItems.Clear();

                menuEdit.DropDownItems.AddRange(TheGroupMenu);
                menuEdit.DropDownItems.Add(new ToolStripSeparator());
                menuEdit.DropDownItems.AddRange(TheEntryMenu);
                menuEdit.DropDownItems.AddRange(TheAdditionMenu);

                // Shows the menu again so the rebuilt items appear during this opening.
                menuEdit.ShowDropDown();
            }

            // Runs on every opening, whether or not the menu was rebuilt.
            UpdateUI(UIState.ConfigEditMenu);
        }

        private void OnPurseConfig(object sender, EventArgs e)
        {
            PurseForm form = new PurseForm();
            form.ShowDialog();
        }

        private void OnRegularConfig(object sender, EventArgs e)
        {
            RegularEntrysForm form = new RegularEntrysForm();
            form.Init();
            form.ShowDialog();
        }

        private void OnBuildBill(object sender, ToolStripItemClickedEventArgs e)
        {
            // Month items added in MainForm_Load carry yyyy-MM text.
            BillUtil.GenerateBilling(e.ClickedItem.Text);
        }

        private void OnImportData(object sender, EventArgs e)
        {
            ImportForm form = new ImportForm();
            // Passes no entries; the dialog is shown only when Init returns true.
            if (form.Init(null)) form.ShowDialog();
        }

        private void OnExportData(object sender, EventArgs e)
        {
            // The menu item's Tag sets the scope. 0 exports only the entries whose GroupId equals
            // the selected group, without its subgroups, and needs a selected node. Any other
            // value, or no Tag, exports the entries currently in listViewEntry.
            int type = -1;
            ImportForm form = new ImportForm();

            if (((ToolStripMenuItem)sender).Tag != null)
                type = (int)((ToolStripMenuItem)sender).Tag;

            switch (type)
            {
                case 0: // 当前分组
                    form.Init(entryField.FindAll(ef => ef.GroupId == ((GroupField)treeViewExGroup.SelectedNode.Tag).Id));
                    break;
                default: // 所有
                    // Casts listViewEntry.Objects to List<EntryField>, so the list must have been
                    // filled from such a list.
                    form.Init((List<EntryField>)listViewEntry.Objects);
                    break;
            }

            form.ShowDialog();
        }

        private void OnScanData(object sender, EventArgs e)
        {
            MessageBox.Show("功能测试中...   暂不开放此功能");
        }

        private void OnInterestConfig(object sender, EventArgs e)
        {
            InterestForm form = new InterestForm();
            form.Init();
            form.ShowDialog();
        }

        private void OnStyleDesign(object sender, EventArgs e)
        {
            PrintForm form = new PrintForm();
            form.Init(listViewEntry, LanguageUtil.收支明细,
                      AppDefines.kmoneyInstructions, "", 1);
            form.Show(this);
        }

        private void OnPluginManage(object sender, EventArgs e)
        {
            PluginsForm form = new PluginsForm();
            form.InitEx(pluginManager);
            form.Show(this);
        }

        private void OnOptionClick(object sender, EventArgs e)
        {
            OptionForm optionForm = new OptionForm();
            // The GTD view is redrawn only on OK, so that it picks up the changed options.
            if (optionForm.ShowDialog() == DialogResult.OK) gtdView.UpdateGtdView(true);
        }

        private void OnShowCalcForm(object sender, EventArgs e)
        {
            CalcForm calcForm = new CalcForm();
            calcForm.Show(this);
        }

        private void menuToolMaintain_Click(object sender, EventArgs e)
        {
            MessageBox.Show("数据没有异常");
        }

        private void menuToolTeach_Click(object sender, EventArgs e)
        {
            MsgForm msgform = new MsgForm();
            msgform.Show();
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            LanguageForm languageForm = new LanguageForm();
            languageForm.Init();
            if (languageForm.ShowDialog() == DialogResult.OK) ApplyTranslate();
        }

        /// <summary>
        /// Each bank menu item carries its BankField in Tag. A click flips that purse's visibility,
        /// reloads the entries and marks the data as changed.
        /// </summary>
        private void OnBankItemClick(object sender, ToolStripItemClickedEventArgs e)
        {
            // 更改项目可视性
            BankField bf = (BankField)e.ClickedItem.Tag;
            bf.Visible = !bf.Visible;

            // 重新按钮组相应项目
            ShowEntryData();

            Program.SaveKMD = true;
        }

        private void OnMenuColumnItemClick(object sender, ToolStripItemClickedEventArgs e)
        {
            // 显示|隐藏相关的Entry列和ToolStripMenuItem
            ConfigListViewEntrysAndMenuItemColumn((ToolStripMenuItem)e.ClickedItem);
        }

        private void OnDisplaySubGroupEntryClick(object sender, EventArgs e)
        {
            // 显示|隐藏Group包括的子Group模式，此时实际上两者实现过程是一样的，因为均设这些
            configMainForm.ShowSubGroupEntry = !configMainForm.ShowSubGroupEntry;

            ShowEntryData();
        }

        private void OnShowOverdueData(object sender, EventArgs e)
        {
            // Both the entry list and the GTD view are refreshed after the toggle.
            configApp.ShowOverdueData = !configApp.ShowOverdueData;

            ShowEntryData();

            gtdView.UpdateGtdView(true);
        }

        private void OnDisplayMiniForm(object sender, EventArgs e)
        {
            // Reads Checked after the menu item has toggled it; hot-item tracking follows the same
            // setting.
            configMainForm.DisplayMiniForm = menuViewDisplayMiniForm.Checked;
            listViewEntry.UseHotItem = configMainForm.DisplayMiniForm;
        }

        private void OnDisplayGroups(object sender, EventArgs e)
        {
            // The setting is applied before BuildList, so the rebuilt list uses it.
            configMainForm.DisplayGroups = menuViewDisplayGroups.Checked;
            ListViewDisplayGroups();
            listViewEntry.BuildList();
        }

        private void OnMobile(object sender, EventArgs e)
        {
            AppDefines.WebSite.Show("download.html");
        }

        private void OnAboutMe(object sender, EventArgs e)
        {
            AboutForm form = new AboutForm();
            form.ShowDialog();
        }

        private void OnUpdate(object sender, EventArgs e)
        {
            AppDefines.WebSite.Show(string.Empty);
        }

        private void OnDonate(object sender, EventArgs e)
        {
            AppDefines.WebSite.Show("donate.html");
        }

        private void OnOpenWebSite(object sender, EventArgs e)
        {
            AppDefines.WebSite.Show(string.Empty);
        }

        private void OnSendMail(object sender, EventArgs e)
        {
            // Collects feedback in a multi-line text form and sends it only on OK.
            TextForm form = new TextForm();
            form.Init("信息反馈", "谢谢你的支持", string.Empty);
            form.UsedByMutliTextEdit();

            if (form.ShowDialog() != DialogResult.OK) return;

            Mail mail = new Mail();
            mail.SendMail(form.GetText);
        }

        private void OnNewEntryButtonClick(object sender, EventArgs e)
        {
            // 主界面当前选择的Group
            EntryForm form = new EntryForm();
            // The new entry's group is the tree's selected node, which must exist. After OK, the
            // returned field goes to UpdateUI as a data change.
            form.Init((GroupField)treeViewExGroup.SelectedNode.Tag);

            if (form.ShowDialog() != DialogResult.OK) return;

            UpdateUI(UIState.DataHasBeenChanged, form.GetField);
        }

        private void OnChangedMode(object sender, MouseEventArgs e)
        {
            // Left toggles between Money and GTD. GTD builds its layout before setting UItype,
            // while Money sets UItype first and then calls InitMoney. Middle forces Money and
            // returns early if it is already active. Right returns in Book mode and otherwise only
            // shows a message. Every path that does not return reloads the entries.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    if (configMainForm.UItype == UiType.Money)
                    {
                        InitGtd();
                        configMainForm.UItype = UiType.Gtd;
                    }
                    else
                    {
                        configMainForm.UItype = UiType.Money;
                        InitMoney();
                    }
                    break;

                case MouseButtons.Middle:
                    if (configMainForm.UItype == UiType.Money) return;
                    configMainForm.UItype = UiType.Money;
                    InitMoney();
                    break;

                case MouseButtons.Right:
                    if (configMainForm.UItype == UiType.Book) return;
                    MessageBox.Show("账簿模式 暂未开放");
                    break;
            }

            ReLoadEntry();
        }

        private void OnShowMainMenu(object sender, EventArgs e)
        {
            contextMenuStripMain.Show(MousePosition);
        }

        private void toolMenuAlert_Click(object sender, EventArgs e)
        {
            MsgForm msgForm = new MsgForm();

            // toolMenuAlert.Tag holds the list of alerted entries, and each one is added to the
            // message form.
            foreach (EntryField ef in ((List<EntryField>)toolMenuAlert.Tag))
                msgForm.Add(ef);

            msgForm.ShowDialog();
        }

        private void OnChartNormalClick(object sender, EventArgs e)
        {
            UpdateChart(ChartType.Normal);
        }

        private void linkLabelBalance_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<XY> xyList = new List<XY>();

            // 当前余额
            foreach (BankField item in
                    bankField.FindAll(delegate(BankField bf) { return bf.Balance > 0; })
                    )
                xyList.Add(new XY(item.Name, item.Balance));

            ChartUtil.ShowChart(ChartType.Normal, chartPanel1, xyList);
        }

        private void linkLabelCredit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<XY> xyList = new List<XY>();

            // 当前余信用额度余额 = 当前余额 + 欠款
            foreach (BankField item in
                    bankField.FindAll(bf => bf.Credit > 0)
                    )
                xyList.Add(new XY(item.Name, item.AvailableCredit()));

            ChartUtil.ShowChart(ChartType.Normal, chartPanel1, xyList);
        }

        private void linkLabelLoan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // linkLabelLoan.Tag holds the loan entries. They replace the entry list and are
            // charted one point per entry, by group name and amount.
            List<EntryField> efs = (List<EntryField>)linkLabelLoan.Tag;

            // 显示欠款明细
            listViewEntry.SetObjects(efs);

            List<XY> xyList = new List<XY>();
            foreach (EntryField ef in efs)
                xyList.Add(new XY(ef.columnGroupName, ef.Money));

            ChartUtil.ShowChart(ChartType.Normal, chartPanel1, xyList);
        }

        private void linkLabelRepayment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The same as the loan link, but for the entries in linkLabelRepayment.Tag.
            List<EntryField> efs = (List<EntryField>)linkLabelRepayment.Tag;

            // 显示欠款明细
            listViewEntry.SetObjects(efs);

            List<XY> xyList = new List<XY>();
            foreach (EntryField ef in efs)
                xyList.Add(new XY(ef.columnGroupName, ef.Money));

            ChartUtil.ShowChart(ChartType.Normal, chartPanel1, xyList);
        }

        private void OnChartLineClick(object sender, EventArgs e)
        {
            UpdateChart(ChartType.Line);
        }

        private void OnChartHistogramClick(object sender, EventArgs e)
        {
            UpdateChart(ChartType.Histogram);
        }

        private void OnChartPieClick(object sender, EventArgs e)
        {
            UpdateChart(ChartType.Pie);
        }

        private void OnListViewEntryFilter(object sender, EventArgs e)
        {
            // Empty filter text clears both the model filter and the highlight renderer. Otherwise
            // only rows containing the text are kept, and matches are highlighted. Column 0's own
            // HighlightTextRenderer, if it has one, gets the same filter so that it highlights
            // too.
            TextMatchFilter filter = null;

            if (!string.IsNullOrEmpty(toolMenuFilter.Text))
            {
                filter = TextMatchFilter.Contains(listViewEntry, toolMenuFilter.Text);
            }

            // 通过将模型过滤器和渲染器关联起来，将突出显示行文本包括的搜索内容
            listViewEntry.DefaultRenderer = filter == null ? null : new HighlightTextRenderer(filter);

            HighlightTextRenderer htr = listViewEntry.GetColumn(0).Renderer as HighlightTextRenderer;
            if (htr != null) htr.Filter = filter;

            Stopwatch sw = new Stopwatch();
            sw.Start();
            listViewEntry.ModelFilter = filter;
            sw.Stop();
        }

        private void OnAdsenseClick(object sender, ToolStripItemClickedEventArgs e)
        {
            Debug.Assert(e.ClickedItem.Tag != null, "ELLADOR.KeepMoney.Forms.MainForm.OnAdsenseClick(object sender, ToolStripItemClickedEventArgs e)");
            OpenWebLink(e.ClickedItem.Tag.ToString());
        }

        /// <summary>
        /// Starts a process only for absolute http or https URIs; any other text, such as a
        /// relative path or a file URI, is ignored.
        /// </summary>
        private static void OpenWebLink(string link)
        {
            Uri uri;
            if (Uri.TryCreate(link, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                Process.Start(uri.AbsoluteUri);
        }

        private void OnAdsenseMouseDown(object sender, MouseEventArgs e)
        {
            if (toolMenuAdsense.Tag == null) return;
            // Clicks in the rightmost 15 pixels are left to the item's drop-down part. On a
            // 100-pixel item, only X values below 85 open the link.
            if (e.X < toolMenuAdsense.Width - 15)
                OpenWebLink(toolMenuAdsense.Tag.ToString());
        }

        private void OnAdsenseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void OnAdsenseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void OnNewEntry(object sender, EventArgs e)
        {
            // The purse is picked by combo index; the combo lists the enabled purses in
            // bankField's order.
            EntryField field = new EntryField(((GroupField)treeViewExGroup.SelectedNode.Tag).Id,
                                              bankField.FindAll(bf => bf.Enable)[comboBoxPurse.SelectedIndex].Id,
                                              dateTimePickerEntry.Value, numericUpDownEntryMoney.Value,
                                              KMDEntryType.Normal);

            // A null Row rejects the entry, and it is reported with the message for an
            // insufficient balance or a zero amount.
            if (field.Row == null)
                MessageBox.Show(LanguageUtil.钱袋余额不足或金额为零);
            else
            {
                field.AddRowToDataTable();//先于名称和备注的设置，否则名称无从写入
                field.columnName = textBoxEntryName.Text.Trim();

                UpdateUI(UIState.DataHasBeenChanged, field);

                // Inputs are cleared only after a successful add, so a rejected entry keeps the
                // values typed in.
                textBoxEntryName.Clear();
                numericUpDownEntryMoney.Value = 0;
            }
        }
    }
}

/*
 * Builds and drives the main window of the money program. Startup sets window geometry, menus,
 * list styles, the task view and the two charts from the configuration objects. Opening a data
 * file loads the group, account and entry lists into fields, rebuilds the group tree and picks a
 * selected group. The selected tree node then decides which entries the list shows, after
 * filtering by month and by account visibility. Global hotkeys reach the form through WndProc. On
 * save, column display order is written back into the configuration before it is serialized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using BrightIdeasSoftware;

using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;
using ELLADOR.KeepMoney.UI;


namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : Forms.ParentForm
    {
        #region [常数]

        #endregion
		
        #region [字段/属性(Field/Property)]

        /// <summary>
        /// 数据库（KMD）
        /// </summary>
        private KMData kmData = null;

        /// <summary>
        /// 分类
        /// </summary>
        private List<EntryField> entryField = null;

        /// <summary>
        /// 群组
        /// </summary>
        private List<GroupField> groupField = null;

        /// <summary>
        /// 账户
        /// </summary>
        private List<BankField> bankField = null;

        #region [菜单项集合(MenuItem)]

        /// <summary>
        /// 分组菜单项集合
        /// </summary>
        public ToolStripItemCollection TheGroupMenu = null;

        /// <summary>
        /// “账务”菜单项集合
        /// </summary>
        public ToolStripItemCollection TheEntryMenu = null;

        /// <summary>
        /// “计划”菜单项集合
        /// </summary>
        public ToolStripItemCollection TheGtdEntryMenu = null;

        /// <summary>
        /// 额外添加的菜单项集合
        /// </summary>
        public ToolStripItemCollection TheAdditionMenu = null;

        /// <summary>
        /// “计划”的组界面
        /// </summary>
        private IGtdView gtdView = null;
        #endregion

        #region [控件(Control)]
        private ToolStripMenuItem menuRemoveAlertDate;
        private ToolStripMenuItem menuTags;
        private ToolStripButton toolMenuHistogram;
        private ContextMenuStrip contextMenuStripGroup;
        private ContextMenuStrip contextMenuStripEntry;
        private ToolStripMenuItem notifyMenuItemHide;
        private ToolStripMenuItem notifyMenuItemOption;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem notifyMenuItemExit;
        private ToolStripLabel toolMenuBalance;
        private ToolStripLabel toolStripLabel2;
        public ToolStripButton toolMenuLine;
        private DataListView listViewEntry;
        private ToolStripMenuItem notifyMenuItemNewEntry;
        private ToolStripSeparator notifyMenuItemLine;
        public NotifyIcon notifyIcon1;
        private ListViewGtd listViewGtd1;
        private ToolStripLabel menuMenu;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel3;
        private ToolStripLabel toolMenuIncome;
        private ToolStripLabel toolMenuExpense;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuFileNew;
        private ToolStripMenuItem menuFileOpen;
        private ToolStripMenuItem menuFileOpenLocal;
        private ToolStripMenuItem menuFileOpenUrl;
        private ToolStripMenuItem menuFileSaveAs;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem menuFileCloseKMD;
        private ToolStripMenuItem menuFileChangePwd;
        private ToolStripMenuItem menuFileLock;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem menuFileExit;
        private ToolStripMenuItem menuData;
        private ToolStripMenuItem menuDataPurse;
        private ToolStripMenuItem menuDataRegular;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem menuDataBilling;
        private ToolStripMenuItem menuView;
        private ToolStripMenuItem menuViewLanguage;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem menuViewEntryColumn;
        private ToolStripMenuItem menuViewPurseColumn;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem menuViewEntry;
        private ToolStripMenuItem menuViewDisplayMiniForm;
        private ToolStripMenuItem menuViewDisplayGroups;
        private ToolStripMenuItem menuViewDisplaySubGroupEntry;
        private ToolStripMenuItem menuViewGtd;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripMenuItem menuViewShowOverdueData;
        private ToolStripMenuItem menuTool;
        private ToolStripMenuItem menuToolOption;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem menuToolPlugin;
        private ToolStripMenuItem menuToolPluginManger;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem menuToolStyleDesign;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem menuToolCalc;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuHelpUpdate;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripMenuItem menuHelpMobile;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem menuHelpWebSite;
        private ToolStripMenuItem menuHelpDonate;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem menuHelpAbout;
        private ToolStripTextBox toolMenuFilter;
        private ToolStripButton toolMenuPrint;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolMenuNewEntry;
        private ToolStripButton toolMenuCalc;
        private BSE.Windows.Forms.Panel panelRight;
        private BSE.Windows.Forms.XPanderPanelList subPanelListRight;
        private BSE.Windows.Forms.XPanderPanel xPanderPanelSearch;
        private Button buttonDetailFilter;
        private NumericUpDown numericUpDownDetailEnd;
        private DateTimePicker dateTimePickerDetailEnd;
        private NumericUpDown numericUpDownDetailStart;
        private ComboBox comboBoxSearch;
        private CheckBox checkBoxDetailExpenses;
        private DateTimePicker dateTimePickerDetailStart;
        private CheckBox checkBoxDetailIncome;
        private Label label2;
        private Label label3;
        private Label label1;
        private BSE.Windows.Forms.Panel panelLeft;
        private TreeView treeViewExGroup;
        private BSE.Windows.Forms.XPanderPanel xPanderPanelNewEntry;
        private NumericUpDown numericUpDownEntryMoney;
        private ComboBox comboBoxPurse;
        private Label label4;
        private TextBox textBoxEntryName;
        private Label label5;
        private Label labelMoney;
        private Label labelDate;
        private DateTimePicker dateTimePickerEntry;
        private Button buttonEntryOk;
        private ToolStripButton toolMenuMode;
        private ToolStripSeparator toolStripSeparator3;
        private SplitContainer splitContainerCenter;
        private ToolStripButton toolMenuPie;
        private Chart chartPanel1;
        private Chart chartPanel2;
        private ToolStripButton toolMenuAlert;
        private Label label6;
        protected internal ToolStripButton toolMenuSave;
        private SplitContainer splitContainerLeft;
        private Panel chartPanelBottom;
        private ToolStripButton toolMenuImport;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem menuDataImport;
        private ToolStripMenuItem menuDataExport;
        private ToolStripMenuItem menuDataSearch;
        private ToolStripButton toolMenuScan;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem menuHelpBug;
        private ToolStripMenuItem menuEdit;
        private ToolStripSplitButton toolMenuAdsense;
        public ContextMenuStrip contextMenuStripMain;
        public ToolStrip toolStripBottom;
        public ToolStrip toolStripTop;
        public ContextMenuStrip contextMenuStripNotify;
        private ToolStripButton toolMenuNormal;
        private ToolStripButton toolMenuBug;
        private ToolStripMenuItem menuToolMaintain;
        private ToolStripMenuItem menuDataInterest;
        private ToolStripMenuItem menuToolTeach;
        private LinkLabel linkLabelRepayment;
        private LinkLabel linkLabelLoan;
        private LinkLabel linkLabelCredit;
        private LinkLabel linkLabelBalance;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        #endregion
        #endregion
		
        #region [子窗口(SubForm)]
        #endregion
		
        #region [构造函数(Constructor)]
        #endregion
		
        #region [属性(Property)]
        #endregion
		
        #region [方法(Method)]

            #region [数据更改时更新界面]
        /// <summary>
        /// 根据WParam传递的值新建账务或显示主窗口
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The hotkeys registered in the constructor ask for a new entry or a front-most window:
            // WM_HOTKEY carries the hotkey's id in WParam.
            const int WM_HOTKEY = 0x0312;
            // Both values are used as switch case labels below, so the AppDefines members must be
            // compile-time constants; they are the hotkey ids compared against WParam.
            const int NEW_ACCOUNT_PAGE = AppDefines.hotkeyNewEntry;
            const int SHOW_MAIN_FORM = AppDefines.hotkeyShowMainForm;

            // The base handler runs first so normal window processing is kept; the WParam check
            // then applies to WM_HOTKEY alone.
            base.WndProc(ref m);
            // Any other message leaves after the base handler has run, so only hotkey messages
            // reach the switch.
            if (m.Msg != WM_HOTKEY) return;

            // A WParam that matches neither id falls through the switch and does nothing.
            switch (m.WParam.ToInt32())
            {
                // The new-entry hotkey reuses the toolbar button's click path, so it behaves
                // exactly like pressing that button.
                case NEW_ACCOUNT_PAGE:
                    toolMenuNewEntry.PerformClick();
                    break;
                // The show hotkey makes the window visible and brings it to the front; it does not
                // change WindowState, so a minimized window keeps that state.
                case SHOW_MAIN_FORM:
                    base.Show();
                    this.BringToFront();
                    break;
            }
               
        }

        /// <summary>
        /// 程序启动时初始化控件
        /// </summary>
        private void InitControlsWhenApplicationStart()
        {
            //设置主窗口的大小及位置
            if (configMainForm.Maximized)
            {
                // When the saved state is maximized, the saved size and position are not applied
                // at all.
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.Size = new Size(configMainForm.Width, configMainForm.Height);
               
                // The saved position is applied after the size, so the check below sees the final
                // location.
                this.Location = new Point(
                    configMainForm.X,
                    configMainForm.Y);
                // A saved position with X or Y under 5 resets both coordinates; for example X=2,
                // Y=300 becomes (10,10), not (10,300).
                if (Left<5||Top<5)
                    this.Location = new Point(10,10);
            }

            //初始化菜单
            //菜单项集合
            InitAdditionMenu();
            // The group, entry and task menu collections are built here, before any file is
            // opened, so handlers that use them find them non-null.
            InitGroupMenu();
            InitEntryMenu();
            InitGtdEntryMenu();

            //“最近KMD文件”菜单项
            ReadFileOpenRecord();

            //视图菜单
            menuViewDisplaySubGroupEntry.Checked = configMainForm.ShowSubGroupEntry;
            // These checkmarks mirror the stored flags; ShowSubGroupEntry and ShowOverdueData are
            // read again by ShowEntryData each time the list is filled.
            menuViewShowOverdueData.Checked = configApp.ShowOverdueData;
            menuViewDisplayGroups.Checked = configMainForm.DisplayGroups;
            menuViewDisplayMiniForm.Checked = configMainForm.DisplayMiniForm;

            //显示图片的容器
            treeViewExGroup.ImageList = Program.ImagesList;

            //分组，详细账务
            ConfigListViewEntrysAndMenuItemColumn(null);

            //视图线
            listViewEntry.GridLines = configMainForm.GridLine;

            //列表是否显示分组
            ListViewDisplayGroups();

            //详细账务列表的热点项样式
            listViewEntry.HotItemStyle = new HotItemStyle();
            // The overlay is attached to the new HotItemStyle object, which must be assigned
            // first.
            listViewEntry.HotItemStyle.Overlay = new ListViewHotItem();
            // The translucent selection setting copies whatever the translucent hot item setting
            // currently is, so the two stay alike.
            listViewEntry.UseTranslucentSelection = listViewEntry.UseTranslucentHotItem;
            //迷你窗体时使用热点项
            listViewEntry.UseHotItem = configMainForm.DisplayMiniForm;

            //工具栏
            toolMenuIncome.ForeColor = Color.FromArgb(configMoney.PlusColor);
            // Income and expense labels take their colours from ARGB integers stored in the money
            // configuration.
            toolMenuExpense.ForeColor = Color.FromArgb(configMoney.MinusColor);
            //此处要设置右对齐
            toolMenuNormal.Margin = new Padding(panelLeft.Width - 60, 0, 0, 0);

            //搜索菜单
            comboBoxSearch.Items.Add(LanguageUtil.最近账单日);
            // The search choices are added in a fixed order, so the position of the selected item
            // identifies which search is meant.
            comboBoxSearch.Items.Add(LanguageUtil.最近一个月);
            comboBoxSearch.Items.Add(LanguageUtil.最近一个星期);
            comboBoxSearch.Items.Add(LanguageUtil.逾期账务);

            //账务界面
            numericUpDownEntryMoney.DecimalPlaces = configMoney.DecimalPlaces;

            //完成表示器
            if (!configGtd.DefaultStyle)
            {
                // The default task view is the only style the program has, so it is used.
                configGtd.DefaultStyle = true;
            }
            if (configGtd.DefaultStyle)
            {
                // gtdView is the default task view; InitMoney and the task view jobs need it.
                gtdView = new GtdViewDefault();
                // The task view is added to the upper pane of the centre split and filled into it;
                // the lower pane holds the entry list area.
                splitContainerCenter.Panel1.Controls.Add(gtdView as GtdViewDefault);
                (gtdView as GtdViewDefault).Dock = DockStyle.Fill;
                //事件
                (gtdView as GtdViewDefault).ChangedTask += OnGtdViewDefaultChangedTask;
            }
            // The task group list reports selection changes through this handler whether or not
            // the default task style is used.
            listViewGtd1.OnSelectedChanged += OnGtdGroupSelectedChanged;

            // Each chart must have a chart area named "Default"; a missing name would make this
            // lookup throw.
            chartPanel1.ChartAreas["Default"].Area3DStyle.Enable3D = configChart.Enable3D;
            chartPanel2.ChartAreas["Default"].Area3DStyle.Enable3D = configChart.Enable3D;

            // Margins on the X axis keep the first and last points away from the plot edges.
            chartPanel1.ChartAreas["Default"].AxisX.IsMarginVisible = true;
            chartPanel2.ChartAreas["Default"].AxisX.IsMarginVisible = true;

            // Clustering is set on the first chart only, so its series sit side by side in 3D
            // instead of in separate rows.
            chartPanel1.ChartAreas["Default"].Area3DStyle.IsClustered = true;

            // With 3D off, point depth is set to 0 rather than the configured value, so the flat
            // charts carry no depth settings.
            chartPanel1.ChartAreas["Default"].Area3DStyle.PointDepth =
                configChart.Enable3D ? Program.AppConfig.Charts.PointDepth : 0;
            chartPanel2.ChartAreas["Default"].Area3DStyle.PointDepth =
                configChart.Enable3D ? Program.AppConfig.Charts.PointDepth : 0;

            // The gap depth follows the same rule as point depth: the configured value only when
            // 3D is on.
            chartPanel1.ChartAreas["Default"].Area3DStyle.PointGapDepth =
                configChart.Enable3D ? Program.AppConfig.Charts.GapDepth : 0;
            chartPanel2.ChartAreas["Default"].Area3DStyle.PointGapDepth =
                configChart.Enable3D ? Program.AppConfig.Charts.GapDepth : 0;
        }

        /// <summary>
        /// 初始化账务界面
        /// </summary>
        private void InitMoney()
        {
            // Money mode puts the filter and import tools back, which the task mode presumably
            // hides.
            toolMenuMode.Text = "Money";
            toolMenuFilter.Visible = true;
            toolMenuImport.Enabled = true;

            // The tree and the entry list each fill their own pane.
            treeViewExGroup.Dock = DockStyle.Fill;
            listViewEntry.Dock = DockStyle.Fill;

            // The task view and its group list are hidden while the group tree, entry list and
            // right panel are shown, so only one mode is visible.
            gtdView.Visible = false;
            listViewGtd1.Visible = false;
            treeViewExGroup.Visible = true;
            listViewEntry.Visible = true;
            panelRight.Visible = true;

            //分隔条
            splitContainerCenter.Panel2Collapsed = false;
        }
        #endregion

            #region [打开kmd文件时更新通用接口]
        /// <summary>
        /// 打开kmd文件时更新界面
        /// </summary>
        private void ConfigControlsWhenOpenKMDfile(string file)
        {
            // All three lists are refreshed from the static properties before ShowGroupField and
            // ReLoadEntry run, since both read these fields.
            groupField = GroupField.GetGroupField;
            bankField = BankField.GetBankField;
            entryField = EntryField.GetEntryField;

            // Building the tree also selects a node, which the entry reload then relies on.
            ShowGroupField();

            //显示账务分类
            ReLoadEntry();

            //重新设置主窗体的文本
            string titleText = configMainForm.DisplaysTheFilePathInTheMainFormText ?
                " - " + file : " 免费、简单、开源的个人理财软件";
            // The title shows either the opened file path or a fixed slogan, depending on the main
            // form setting.
            this.Text = "KeepMoney" + titleText;

            // The UI state change runs last, after the tree, entries and title reflect the new
            // file.
            UpdateUI(UIState.OpenKMD);
        }
        #endregion

            #region [树群组（显示与读取）]
        /// <summary>
        /// 把群组分组加入到树群组中
        /// </summary>
        private void ShowGroupField()
        {
            // Layout is suspended while nodes are rebuilt and resumed before the selection is
            // restored.
            treeViewExGroup.SuspendLayout();

            treeViewExGroup.Nodes.Clear();
            // Mono keeps a removed sub node as SelectedNode after Clear; none is selected here.
            treeViewExGroup.SelectedNode = null;

            //把根群组加入到树群组
            foreach (GroupField gf in groupField.FindAll(gf => gf.ParentGroupId == 0))
            {
                // Each node keeps its GroupField in Tag; SetSelectedNode and ShowEntryData cast
                // Tag back to GroupField to read the Id.
                TreeNode node = new TreeNode(gf.Name);
                node.Tag = gf;

                // Both image indexes are set to the group's icon, so the icon does not change when
                // the node is selected.
                node.ImageIndex =
                node.SelectedImageIndex = gf.IconIndex;

                node.ToolTipText = gf.Note;

                // Children are found by ParentGroupId; List.FindAll returns an empty list when
                // there are none, so the recursion ends at leaf groups.
                List<GroupField> list = groupField.FindAll(gfs => gfs.ParentGroupId == gf.Id);
                if (list != null)
                {
                    // The parent links must form a tree; a group that is its own ancestor would
                    // keep this recursion going.
                    ShowSubGroupField(node, list);
                }
                // A root node is added only after its whole subtree is built.
                treeViewExGroup.Nodes.Add(node);
            }

            //展开所有群组
            treeViewExGroup.ExpandAll();

            treeViewExGroup.ResumeLayout();

            //显示最后访问的
            if (configApp.FileOpenRecords.Count > 0)
            {
                // Each root subtree is searched for the last selected group of the most recent
                // file record; once a node is selected, the method returns, skipping the fallback
                // and the assert.
                foreach (TreeNode node in treeViewExGroup.Nodes)
                {
                    if (treeViewExGroup.SelectedNode != null)
                        return;

                    // SetSelectedNode only ever sets the selection, so a search with no match
                    // leaves SelectedNode null.
                    SetSelectedNode(node);
                }
            }
            //如果没有记录则显示第一个群组
            if (treeViewExGroup.SelectedNode == null)
                treeViewExGroup.SelectedNode = treeViewExGroup.Nodes[0];
            // Reaching this line requires at least one root group, since Nodes[0] is taken when
            // nothing matched.
            Debug.Assert(treeViewExGroup.SelectedNode != null, "ShowGroupField");
        }

        //把子群组加入到相应的树群组
        //当上诉函数的GroupField被扫描到时调用（递归调用）
        private void ShowSubGroupField(TreeNode node, List<GroupField> fields)
        {
            // The same node building as in ShowGroupField is applied to each child group at every
            // depth.
            foreach (GroupField gf in fields)
            {
                // The child node carries the same Tag, icon and tooltip rules as a root node.
                TreeNode subNode = new TreeNode(gf.Name);
                subNode.Tag = gf;

                // Both image indexes take the icon of this child group.
                subNode.ImageIndex =
                subNode.SelectedImageIndex = gf.IconIndex;

                subNode.ToolTipText = gf.Note;

                // Grandchildren are looked up in the full groupField list, not only in the fields
                // passed in.
                List<GroupField> list = groupField.FindAll(gfs => gfs.ParentGroupId == gf.Id);
                if (list != null)
                {
                    // Depth-first: a child's subtree is finished before the child is attached to
                    // its parent.
                    ShowSubGroupField(subNode, list);
                }
                // Children are appended in the order FindAll returns them, which is their order in
                // groupField.
                node.Nodes.Add(subNode);
            }
        }

        /// <summary>
        /// 选中最后访问的群组（递归查找子群组）
        /// </summary>
        private void SetSelectedNode(TreeNode node)
        {
            // Matching compares the group id with LastSelectedGroupId of the first file record;
            // callers check that at least one record exists.
            if ((node.Tag as GroupField).Id == configApp.FileOpenRecords[0].LastSelectedGroupId)
            {
                // On a match, the node's own subtree is not searched further.
                treeViewExGroup.SelectedNode = node;
            }
            else
            {
                // Without a match, every child is searched recursively; siblings are still visited
                // after a match lower down, but they only set the selection on their own match.
                foreach (TreeNode subNode in node.Nodes)
                    SetSelectedNode(subNode);
            }
        }

        /// <summary>
        /// 显示某个分组中的所有账户
        /// </summary>
        private void ShowEntryData()
        {
            // No selected group leaves the list unchanged rather than cleared.
            if (treeViewExGroup.SelectedNode == null)
                return;
            // The list is cleared and refilled between SuspendLayout and ResumeLayout.
            listViewEntry.SuspendLayout();

            listViewEntry.ClearObjects();

            // The group id is read from the GroupField stored in the node's Tag.
            int groupId = (treeViewExGroup.SelectedNode.Tag as GroupField).Id;

            // A new list is built so the removals below do not touch the shared entryField list.
            List<EntryField> entries = new List<EntryField>(
                entryField.FindAll(ef => ef.GroupId == groupId)
            );
            // When sub-group entries are shown, entries of every descendant group are appended;
            // for group 3 with sub groups 5 and 7, entries with GroupId 3, 5 and 7 are listed.
            if (configMainForm.ShowSubGroupEntry)
            {
                // The lambda captures the loop variable id; in C# 5 and later each foreach
                // iteration has its own id, so each FindAll sees the intended value.
                foreach (int id in GroupField.GetAllSubGroupIds(groupId))
                {
                    entries.AddRange(entryField.FindAll(ef => ef.GroupId == id));
                }
            }
            // Only the entries of YearShown's month (and year) are kept.
            if (configApp.ShowOverdueData == false)
                entries.RemoveAll(ef => !(ef.Date.Month == Program.YearShown.Month && ef.Date.Year == Program.YearShown.Year));

            // Entries tied to any hidden account are dropped, whatever their group or date.
            foreach (BankField bf in bankField)
            {
                // RemoveAll runs once for each hidden account, matching entries by BankId.
                if (bf.Visible == false)
                    entries.RemoveAll(ef => ef.BankId == bf.Id);
            }

            // SetObjects replaces the list content with the filtered entries in one call.
            listViewEntry.SetObjects(entries);
            // Layout resumes only after the new objects are set.
            listViewEntry.ResumeLayout();
        }

            #endregion

            #region [SaveConfig]
        /// <summary>
        /// 保存设置
        /// </summary>
        private void SaveConfig()
        {
            //保存列的显示位置
            if (saveListViewEntryColumnPosition)
            {
                // Each column's current on-screen order is stored into the AceColumn kept in its
                // Tag, so the next start can restore it; every column Tag must be an AceColumn.
                foreach (ColumnHeader ch in listViewEntry.Columns)
                {
                    (ch.Tag as Configuration.AceColumn).ColumnIndex = ch.DisplayIndex;
                }
            }

            // The whole application configuration is serialized, including the column positions
            // just written.
            AppSerializer.SaveConfig(Program.AppConfig);
        }
            #endregion

            #region [InitMenuItemCollection]

        /// <summary>
        /// Builds the extra menu collection for the main context menu: a separator and then a data
        /// export item.
        /// </summary>
        private void InitAdditionMenu()
        {
            // The collection starts empty with the main context menu as its owner.
            TheAdditionMenu = new ToolStripItemCollection(contextMenuStripMain,
                        new ToolStripItem[] { });

            TheAdditionMenu.Add(new ToolStripSeparator());
            // The export item's text is a fixed string rather than a LanguageUtil value.
            ToolStripMenuItem menuExport = new ToolStripMenuItem("数据导出");
            // The Name gives code a key to find this item in the collection.
            menuExport.Name = "ExportData";
            menuExport.Image = Properties.Resources.export_32;
            menuExport.Click += this.OnExportData;
            // Image scaling is off so the 32 pixel export icon is drawn at its own size.
            menuExport.ImageScaling = ToolStripItemImageScaling.None;
            TheAdditionMenu.Add(menuExport);
        }

        /// <summary>
        /// 初始化群组菜单项
        /// </summary>
        private void InitGroupMenu()
        {
            // The group collection is owned by the group context menu and starts empty.
            TheGroupMenu = new ToolStripItemCollection(contextMenuStripGroup,
                        new ToolStripItem []{});

            // Texts come from LanguageUtil, so they follow the selected language.
            ToolStripMenuItem menuNewGroup = new ToolStripMenuItem(LanguageUtil.添加群组);
            menuNewGroup.Name = "contextMenuItemNewGroup";
            menuNewGroup.Image = Properties.Resources.groupN32;
            // Each item is tied to its handler here; the names let other code find the items.
            menuNewGroup.Click += this.OnNewGroup;

            ToolStripMenuItem menuEditGroup = new ToolStripMenuItem(LanguageUtil.编辑群组);
            menuEditGroup.Name = "contextMenuItemEditGroup";
            menuEditGroup.Image = Properties.Resources.groupE32;
            // The edit item uses the same pattern as the new and delete items.
            menuEditGroup.Click += this.OnEditGroup;

            ToolStripMenuItem menuDeleteGroup = new ToolStripMenuItem(LanguageUtil.删除群组);
            menuDeleteGroup.Name = "contextMenuItemDeleteGroup";
            // The delete item's image is a different resource size than the two 32 pixel icons.
            menuDeleteGroup.Image = Properties.Resources.groupD4;
            menuDeleteGroup.Click += this.OnDeleteGroup;

            // Items are added together in the order new, edit, delete, which is the order they
            // appear.
            TheGroupMenu.AddRange(new ToolStripItem []{menuNewGroup, menuEditGroup, menuDeleteGroup});

            // The type check keeps the scaling change to menu items; other item kinds in the
            // collection are skipped.
            foreach (ToolStripItem mi in TheGroupMenu)
            {
                if (mi is ToolStripMenuItem)
                    mi.ImageScaling = ToolStripItemImageScaling.None;
            }
        }
            #endregion

        #endregion
    }
}

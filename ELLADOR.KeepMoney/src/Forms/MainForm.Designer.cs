namespace ELLADOR.KeepMoney.Forms
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    using Donations;

    using ELLADOR;
    using ELLADOR.KeepMoney.Data;
    using ELLADOR.KeepMoney.UI;
    using ELLADOR.KeepMoney.Util;

    using BrightIdeasSoftware;
    using BSE.Windows.Forms;

    public partial class MainForm : ParentForm
    {
        #region Designer Methods

        // 如果要修改设计器，请重新生成此方法的内容。
        private void InitializeComponent()
        {
            components                      = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.contextMenuStripGroup      = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripEntry      = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripBottom            = new System.Windows.Forms.ToolStrip();
            this.menuMenu                   = new System.Windows.Forms.ToolStripLabel();
            this.toolMenuAlert              = new System.Windows.Forms.ToolStripButton();
            this.toolMenuNormal             = new System.Windows.Forms.ToolStripButton();
            this.toolMenuLine               = new System.Windows.Forms.ToolStripButton();
            this.toolMenuHistogram          = new System.Windows.Forms.ToolStripButton();
            this.toolMenuBalance            = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2            = new System.Windows.Forms.ToolStripLabel();
            this.toolMenuExpense            = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel3            = new System.Windows.Forms.ToolStripLabel();
            this.toolMenuIncome             = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel1            = new System.Windows.Forms.ToolStripLabel();
            this.toolMenuPie                = new System.Windows.Forms.ToolStripButton();
            this.notifyIcon1                = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripNotify     = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.notifyMenuItemNewEntry     = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyMenuItemLine         = new System.Windows.Forms.ToolStripSeparator();
            this.notifyMenuItemHide         = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyMenuItemOption       = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15        = new System.Windows.Forms.ToolStripSeparator();
            this.notifyMenuItemExit         = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewEntry              = new BrightIdeasSoftware.DataListView();
            this.panelRight                 = new BSE.Windows.Forms.Panel();
            this.subPanelListRight          = new BSE.Windows.Forms.XPanderPanelList();
            this.xPanderPanelNewEntry       = new BSE.Windows.Forms.XPanderPanel();
            this.buttonEntryOk              = new System.Windows.Forms.Button();
            this.numericUpDownEntryMoney    = new System.Windows.Forms.NumericUpDown();
            this.comboBoxPurse              = new System.Windows.Forms.ComboBox();
            this.label4                     = new System.Windows.Forms.Label();
            this.textBoxEntryName           = new System.Windows.Forms.TextBox();
            this.label5                     = new System.Windows.Forms.Label();
            this.labelMoney                 = new System.Windows.Forms.Label();
            this.labelDate                  = new System.Windows.Forms.Label();
            this.dateTimePickerEntry        = new System.Windows.Forms.DateTimePicker();
            this.xPanderPanelSearch         = new BSE.Windows.Forms.XPanderPanel();
            this.buttonDetailFilter         = new System.Windows.Forms.Button();
            this.numericUpDownDetailEnd     = new System.Windows.Forms.NumericUpDown();
            this.dateTimePickerDetailEnd    = new System.Windows.Forms.DateTimePicker();
            this.numericUpDownDetailStart   = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDetailExpenses     = new System.Windows.Forms.CheckBox();
            this.dateTimePickerDetailStart  = new System.Windows.Forms.DateTimePicker();
            this.checkBoxDetailIncome       = new System.Windows.Forms.CheckBox();
            this.label2                     = new System.Windows.Forms.Label();
            this.label3                     = new System.Windows.Forms.Label();
            this.label1                     = new System.Windows.Forms.Label();
            this.label6                     = new System.Windows.Forms.Label();
            this.comboBoxSearch             = new System.Windows.Forms.ComboBox();
            this.panelLeft                  = new BSE.Windows.Forms.Panel();
            this.listViewGtd1               = new ELLADOR.KeepMoney.UI.ListViewGtd();
            this.treeViewExGroup            = new System.Windows.Forms.TreeView();
            this.contextMenuStripMain       = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuFile                   = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNew                = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpen               = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpenLocal          = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpenUrl            = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3         = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileSaveAs             = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2         = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileCloseKMD           = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileChangePwd          = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileLock               = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7         = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit               = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit                   = new System.Windows.Forms.ToolStripMenuItem();
            this.menuData                   = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDataBilling            = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10        = new System.Windows.Forms.ToolStripSeparator();
            this.menuDataSearch             = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDataImport             = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDataExport             = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4         = new System.Windows.Forms.ToolStripSeparator();
            this.menuDataPurse              = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDataRegular            = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDataInterest           = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView                   = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewLanguage           = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1         = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewEntryColumn        = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewPurseColumn        = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9         = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewEntry              = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewDisplayMiniForm    = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewDisplayGroups      = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewDisplaySubGroupEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewGtd                = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16        = new System.Windows.Forms.ToolStripSeparator();
            this.menuViewShowOverdueData    = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTool                   = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolTeach              = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolCalc               = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5         = new System.Windows.Forms.ToolStripSeparator();
            this.menuToolPlugin             = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolPluginManger       = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8         = new System.Windows.Forms.ToolStripSeparator();
            this.menuToolStyleDesign        = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6         = new System.Windows.Forms.ToolStripSeparator();
            this.menuToolOption             = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolMaintain           = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp                   = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpMobile             = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12        = new System.Windows.Forms.ToolStripSeparator();
            this.menuHelpBug                = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpUpdate             = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14        = new System.Windows.Forms.ToolStripSeparator();
            this.menuHelpWebSite            = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpDonate             = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13        = new System.Windows.Forms.ToolStripSeparator();
            this.menuHelpAbout              = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTop               = new System.Windows.Forms.ToolStrip();
            this.toolMenuMode               = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3        = new System.Windows.Forms.ToolStripSeparator();
            this.toolMenuSave               = new System.Windows.Forms.ToolStripButton();
            this.toolMenuPrint              = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2        = new System.Windows.Forms.ToolStripSeparator();
            this.toolMenuNewEntry           = new System.Windows.Forms.ToolStripButton();
            this.toolMenuBug                = new System.Windows.Forms.ToolStripButton();
            this.toolMenuCalc               = new System.Windows.Forms.ToolStripButton();
            this.toolMenuFilter             = new System.Windows.Forms.ToolStripTextBox();
            this.toolMenuImport             = new System.Windows.Forms.ToolStripButton();
            this.toolMenuScan               = new System.Windows.Forms.ToolStripButton();
            this.toolMenuAdsense            = new System.Windows.Forms.ToolStripSplitButton();
            this.splitContainerCenter       = new System.Windows.Forms.SplitContainer();
            this.chartPanel1                = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartPanel2                = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartPanelBottom           = new System.Windows.Forms.Panel();
            this.linkLabelRepayment         = new System.Windows.Forms.LinkLabel();
            this.linkLabelLoan              = new System.Windows.Forms.LinkLabel();
            this.linkLabelCredit            = new System.Windows.Forms.LinkLabel();
            this.linkLabelBalance           = new System.Windows.Forms.LinkLabel();
            this.label10                    = new System.Windows.Forms.Label();
            this.label9                     = new System.Windows.Forms.Label();
            this.label8                     = new System.Windows.Forms.Label();
            this.label7                     = new System.Windows.Forms.Label();
            this.splitContainerLeft         = new System.Windows.Forms.SplitContainer();
            this.toolStripBottom.SuspendLayout();
            this.contextMenuStripNotify.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewEntry)).BeginInit();
            this.panelRight.SuspendLayout();
            this.subPanelListRight.SuspendLayout();
            this.xPanderPanelNewEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryMoney)).BeginInit();
            this.xPanderPanelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDetailEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDetailStart)).BeginInit();
            this.panelLeft.SuspendLayout();
            this.contextMenuStripMain.SuspendLayout();
            this.toolStripTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerCenter)).BeginInit();
            this.splitContainerCenter.Panel1.SuspendLayout();
            this.splitContainerCenter.Panel2.SuspendLayout();
            this.splitContainerCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPanel2)).BeginInit();
            this.chartPanelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).BeginInit();
            this.splitContainerLeft.Panel1.SuspendLayout();
            this.splitContainerLeft.Panel2.SuspendLayout();
            this.splitContainerLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripGroup
            // 
            this.contextMenuStripGroup.Name = "contextMenuStripGroup";
            this.contextMenuStripGroup.Size = new System.Drawing.Size(61, 4);
            // 
            // contextMenuStripEntry
            // 
            this.contextMenuStripEntry.Name = "contextMenuStripEntry";
            this.contextMenuStripEntry.Size = new System.Drawing.Size(61, 4);
            // 
            // toolStripBottom
            // 
            this.toolStripBottom.AutoSize = false;
            this.toolStripBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripBottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripBottom.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMenu,
            this.toolMenuAlert,
            this.toolMenuNormal,
            this.toolMenuLine,
            this.toolMenuHistogram,
            this.toolMenuBalance,
            this.toolStripLabel2,
            this.toolMenuExpense,
            this.toolStripLabel3,
            this.toolMenuIncome,
            this.toolStripLabel1,
            this.toolMenuPie});
            this.toolStripBottom.Location = new System.Drawing.Point(0, 561);
            this.toolStripBottom.Name = "toolStripBottom";
            this.toolStripBottom.ShowItemToolTips = false;
            this.toolStripBottom.Size = new System.Drawing.Size(784, 24);
            this.toolStripBottom.TabIndex = 0;
            // 
            // menuMenu
            // 
            this.menuMenu.AutoSize = false;
            this.menuMenu.Image = global::ELLADOR.KeepMoney.Properties.Resources.start_32;
            this.menuMenu.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.menuMenu.Name = "menuMenu";
            this.menuMenu.Size = new System.Drawing.Size(30, 30);
            this.menuMenu.Click += new System.EventHandler(this.OnShowMainMenu);
            // 
            // toolMenuAlert
            // 
            this.toolMenuAlert.AutoSize = false;
            this.toolMenuAlert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMenuAlert.Image = global::ELLADOR.KeepMoney.Properties.Resources.alert_32;
            this.toolMenuAlert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuAlert.Name = "toolMenuAlert";
            this.toolMenuAlert.Size = new System.Drawing.Size(30, 30);
            this.toolMenuAlert.Visible = false;
            this.toolMenuAlert.Click += new System.EventHandler(this.toolMenuAlert_Click);
            // 
            // toolMenuNormal
            // 
            this.toolMenuNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMenuNormal.Image = global::ELLADOR.KeepMoney.Properties.Resources.normal_32;
            this.toolMenuNormal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuNormal.Margin = new System.Windows.Forms.Padding(140, 1, 0, 2);
            this.toolMenuNormal.Name = "toolMenuNormal";
            this.toolMenuNormal.Size = new System.Drawing.Size(28, 21);
            this.toolMenuNormal.Click += new System.EventHandler(this.OnChartNormalClick);
            // 
            // toolMenuLine
            // 
            this.toolMenuLine.AutoSize = false;
            this.toolMenuLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMenuLine.Image = global::ELLADOR.KeepMoney.Properties.Resources.line32;
            this.toolMenuLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuLine.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolMenuLine.Name = "toolMenuLine";
            this.toolMenuLine.Size = new System.Drawing.Size(30, 30);
            this.toolMenuLine.Click += new System.EventHandler(this.OnChartLineClick);
            // 
            // toolMenuHistogram
            // 
            this.toolMenuHistogram.AutoSize = false;
            this.toolMenuHistogram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMenuHistogram.Image = global::ELLADOR.KeepMoney.Properties.Resources.candle32;
            this.toolMenuHistogram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuHistogram.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolMenuHistogram.Name = "toolMenuHistogram";
            this.toolMenuHistogram.Size = new System.Drawing.Size(30, 30);
            this.toolMenuHistogram.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolMenuHistogram.Click += new System.EventHandler(this.OnChartHistogramClick);
            // 
            // toolMenuBalance
            // 
            this.toolMenuBalance.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolMenuBalance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolMenuBalance.ForeColor = System.Drawing.Color.Blue;
            this.toolMenuBalance.Name = "toolMenuBalance";
            this.toolMenuBalance.Size = new System.Drawing.Size(12, 21);
            this.toolMenuBalance.Text = "0";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(64, 21);
            this.toolStripLabel2.Text = "账户余额:";
            // 
            // toolMenuExpense
            // 
            this.toolMenuExpense.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolMenuExpense.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolMenuExpense.Name = "toolMenuExpense";
            this.toolMenuExpense.Size = new System.Drawing.Size(12, 21);
            this.toolMenuExpense.Text = "0";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripLabel3.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(51, 21);
            this.toolStripLabel3.Text = "年支出:";
            // 
            // toolMenuIncome
            // 
            this.toolMenuIncome.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolMenuIncome.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolMenuIncome.ForeColor = System.Drawing.Color.Red;
            this.toolMenuIncome.Name = "toolMenuIncome";
            this.toolMenuIncome.Size = new System.Drawing.Size(12, 21);
            this.toolMenuIncome.Text = "0";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(51, 21);
            this.toolStripLabel1.Text = "年收入:";
            // 
            // toolMenuPie
            // 
            this.toolMenuPie.AutoSize = false;
            this.toolMenuPie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMenuPie.Image = global::ELLADOR.KeepMoney.Properties.Resources.pie32;
            this.toolMenuPie.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuPie.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolMenuPie.Name = "toolMenuPie";
            this.toolMenuPie.Size = new System.Drawing.Size(30, 30);
            this.toolMenuPie.Click += new System.EventHandler(this.OnChartPieClick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip   = this.contextMenuStripNotify;
            this.notifyIcon1.Icon               = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text               = "KeepMoney";
            this.notifyIcon1.Visible            = true;
            // 
            // contextMenuStripNotify
            // 
            this.contextMenuStripNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.notifyMenuItemNewEntry,
            this.notifyMenuItemLine,
            this.notifyMenuItemHide,
            this.notifyMenuItemOption,
            this.toolStripMenuItem15,
            this.notifyMenuItemExit});
            this.contextMenuStripNotify.Name = "contextMenuStripNotify";
            this.contextMenuStripNotify.Size = new System.Drawing.Size(182, 190);
            // 
            // notifyMenuItemNewEntry
            // 
            this.notifyMenuItemNewEntry.Image = global::ELLADOR.KeepMoney.Properties.Resources.entryN32;
            this.notifyMenuItemNewEntry.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notifyMenuItemNewEntry.Name = "notifyMenuItemNewEntry";
            this.notifyMenuItemNewEntry.Size = new System.Drawing.Size(181, 38);
            this.notifyMenuItemNewEntry.Text = "添加记录";
            this.notifyMenuItemNewEntry.Click += new System.EventHandler(this.OnNewEntryButtonClick);
            // 
            // notifyMenuItemLine
            // 
            this.notifyMenuItemLine.Name = "notifyMenuItemLine";
            this.notifyMenuItemLine.Size = new System.Drawing.Size(178, 6);
            // 
            // notifyMenuItemHide
            // 
            this.notifyMenuItemHide.Image = global::ELLADOR.KeepMoney.Properties.Resources.rmb1_32;
            this.notifyMenuItemHide.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notifyMenuItemHide.Name = "notifyMenuItemHide";
            this.notifyMenuItemHide.Size = new System.Drawing.Size(181, 38);
            this.notifyMenuItemHide.Text = "显示/隐藏主窗体";
            this.notifyMenuItemHide.Click += new System.EventHandler(this.OnShowHideForm);
            // 
            // notifyMenuItemOption
            // 
            this.notifyMenuItemOption.Image = global::ELLADOR.KeepMoney.Properties.Resources.option32;
            this.notifyMenuItemOption.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notifyMenuItemOption.Name = "notifyMenuItemOption";
            this.notifyMenuItemOption.Size = new System.Drawing.Size(181, 38);
            this.notifyMenuItemOption.Text = "选项";
            this.notifyMenuItemOption.Click += new System.EventHandler(this.OnOptionClick);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(178, 6);
            // 
            // notifyMenuItemExit
            // 
            this.notifyMenuItemExit.Image = global::ELLADOR.KeepMoney.Properties.Resources.exit32;
            this.notifyMenuItemExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notifyMenuItemExit.Name = "notifyMenuItemExit";
            this.notifyMenuItemExit.Size = new System.Drawing.Size(181, 38);
            this.notifyMenuItemExit.Text = "退出";
            this.notifyMenuItemExit.Click += new System.EventHandler(this.OnAppExit);
            // 
            // listViewEntry
            // 
            this.listViewEntry.AllowColumnReorder   = true;
            this.listViewEntry.AlternateRowBackColor                    = Color.FromArgb(0xFF, 0xE0, 0xC0);
            this.listViewEntry.BorderStyle          = System.Windows.Forms.BorderStyle.None;
            this.listViewEntry.ContextMenuStrip     = this.contextMenuStripEntry;
            this.listViewEntry.Cursor               = System.Windows.Forms.Cursors.Default;
            this.listViewEntry.DataSource           = null;
            this.listViewEntry.Dock                 = System.Windows.Forms.DockStyle.Fill;
            this.listViewEntry.FullRowSelect        = true;
            this.listViewEntry.HeaderUsesThemes     = false;
            this.listViewEntry.HeaderWordWrap       = true;
            this.listViewEntry.Location             = new System.Drawing.Point(0, 0);
            this.listViewEntry.MultiSelect          = false;
            this.listViewEntry.Name                 = "listViewEntry";
            this.listViewEntry.OwnerDraw            = true;
            this.listViewEntry.SelectColumnsOnRightClick = false;
            this.listViewEntry.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.listViewEntry.ShowFilterMenuOnRightClick = false;
            this.listViewEntry.ShowGroups           = false;
            this.listViewEntry.Size                 = new System.Drawing.Size(435, 192);
            this.listViewEntry.Sorting              = System.Windows.Forms.SortOrder.Descending;
            this.listViewEntry.TabIndex             = 2;
            this.listViewEntry.UseAlternatingBackColors = true;
            this.listViewEntry.UseCellFormatEvents  = true;
            this.listViewEntry.UseCompatibleStateImageBehavior = false;
            this.listViewEntry.UseFiltering         = true;
            this.listViewEntry.UseHotItem           = true;
            this.listViewEntry.View                 = System.Windows.Forms.View.Details;
            this.listViewEntry.ColumnClick          += new System.Windows.Forms.ColumnClickEventHandler(this.OnListViewEntryColumnClick);
            this.listViewEntry.CellRightClick       += new EventHandler<CellRightClickEventArgs>(listViewEntry_CellRightClick);
            this.listViewEntry.ColumnReordered      += new System.Windows.Forms.ColumnReorderedEventHandler(this.OnListViewEntryColumnIndexChange);
            this.listViewEntry.ColumnWidthChanged   += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.OnListViewEntryColumnWidthChanged);
            // 
            // panelRight
            // 
            this.panelRight.AssociatedSplitter = null;
            this.panelRight.BackColor           = System.Drawing.Color.Transparent;
            this.panelRight.CaptionFont         = new System.Drawing.Font("微软雅黑", 11.75F, System.Drawing.FontStyle.Bold);
            this.panelRight.CaptionHeight       = 20;
            this.panelRight.Controls.Add(this.subPanelListRight);
            this.panelRight.CustomColors.BorderColor = Color.FromArgb(184, 184, 184);
            this.panelRight.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.panelRight.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.panelRight.CustomColors.CaptionGradientBegin = Color.FromArgb(252, 252, 252);
            this.panelRight.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.panelRight.CustomColors.CaptionGradientMiddle = Color.FromArgb(248, 248, 248);
            this.panelRight.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(194, 224, 255);
            this.panelRight.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(194, 224, 255);
            this.panelRight.CustomColors.CaptionText = SystemColors.ControlText;
            this.panelRight.CustomColors.CollapsedCaptionText = SystemColors.ControlText;
            this.panelRight.CustomColors.ContentGradientBegin = SystemColors.ButtonFace;
            this.panelRight.CustomColors.ContentGradientEnd = Color.FromArgb(252, 252, 252);
            this.panelRight.CustomColors.InnerBorderColor = SystemColors.Window;
            this.panelRight.Dock                = System.Windows.Forms.DockStyle.Right;
            this.panelRight.ForeColor           = System.Drawing.SystemColors.ControlText;
            this.panelRight.Image               = null;
            this.panelRight.LinearGradientMode  = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelRight.Location            = new System.Drawing.Point(625, 51);
            this.panelRight.MinimumSize         = new System.Drawing.Size(20, 20);
            this.panelRight.Name                = "panelRight";
            this.panelRight.PanelStyle          = BSE.Windows.Forms.PanelStyle.Default;
            this.panelRight.ShowExpandIcon      = true;
            this.panelRight.Size                = new System.Drawing.Size(159, 510);
            this.panelRight.TabIndex            = 8;
            this.panelRight.ToolTipTextCloseIcon= null;
            this.panelRight.ToolTipTextExpandIconPanelCollapsed = null;
            this.panelRight.ToolTipTextExpandIconPanelExpanded  = null;
            // 
            // subPanelListRight
            // 
            this.subPanelListRight.CaptionStyle = BSE.Windows.Forms.CaptionStyle.Normal;
            this.subPanelListRight.Controls.Add(this.xPanderPanelNewEntry);
            this.subPanelListRight.Controls.Add(this.xPanderPanelSearch);
            this.subPanelListRight.Dock         = System.Windows.Forms.DockStyle.Fill;
            this.subPanelListRight.GradientBackground = Color.Empty;
            this.subPanelListRight.Location     = new System.Drawing.Point(0, 21);
            this.subPanelListRight.Name         = "subPanelListRight";
            this.subPanelListRight.PanelColors  = null;
            this.subPanelListRight.ShowExpandIcon = true;
            this.subPanelListRight.Size         = new System.Drawing.Size(159, 488);
            this.subPanelListRight.TabIndex     = 38;
            // 
            // xPanderPanelNewEntry
            // 
            this.xPanderPanelNewEntry.CaptionFont = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Bold);
            this.xPanderPanelNewEntry.CaptionHeight = 20;
            this.xPanderPanelNewEntry.Controls.Add(this.buttonEntryOk);
            this.xPanderPanelNewEntry.Controls.Add(this.numericUpDownEntryMoney);
            this.xPanderPanelNewEntry.Controls.Add(this.comboBoxPurse);
            this.xPanderPanelNewEntry.Controls.Add(this.label4);
            this.xPanderPanelNewEntry.Controls.Add(this.textBoxEntryName);
            this.xPanderPanelNewEntry.Controls.Add(this.label5);
            this.xPanderPanelNewEntry.Controls.Add(this.labelMoney);
            this.xPanderPanelNewEntry.Controls.Add(this.labelDate);
            this.xPanderPanelNewEntry.Controls.Add(this.dateTimePickerEntry);
            this.xPanderPanelNewEntry.CustomColors.BackColor = SystemColors.Control;
            this.xPanderPanelNewEntry.CustomColors.BorderColor = System.Drawing.Color.FromArgb(184, 184, 184);
            this.xPanderPanelNewEntry.CustomColors.CaptionCheckedGradientBegin = System.Drawing.Color.Empty;
            this.xPanderPanelNewEntry.CustomColors.CaptionCheckedGradientEnd = System.Drawing.Color.Empty;
            this.xPanderPanelNewEntry.CustomColors.CaptionCheckedGradientMiddle = System.Drawing.Color.Empty;
            this.xPanderPanelNewEntry.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.xPanderPanelNewEntry.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.xPanderPanelNewEntry.CustomColors.CaptionGradientBegin = Color.FromArgb(252, 252, 252);
            this.xPanderPanelNewEntry.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.xPanderPanelNewEntry.CustomColors.CaptionGradientMiddle = Color.FromArgb(248, 248, 248);
            this.xPanderPanelNewEntry.CustomColors.CaptionPressedGradientBegin = Color.FromArgb(153, 204, 255);
            this.xPanderPanelNewEntry.CustomColors.CaptionPressedGradientEnd = Color.FromArgb(153, 204, 255);
            this.xPanderPanelNewEntry.CustomColors.CaptionPressedGradientMiddle = Color.FromArgb(153, 204, 255);
            this.xPanderPanelNewEntry.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(194, 224, 255);
            this.xPanderPanelNewEntry.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(194, 224, 255);
            this.xPanderPanelNewEntry.CustomColors.CaptionSelectedGradientMiddle = Color.FromArgb(194, 224, 255);
            this.xPanderPanelNewEntry.CustomColors.CaptionSelectedText = SystemColors.ControlText;
            this.xPanderPanelNewEntry.CustomColors.CaptionText = SystemColors.ControlText;
            this.xPanderPanelNewEntry.CustomColors.FlatCaptionGradientBegin = Color.FromArgb(248, 248, 248);
            this.xPanderPanelNewEntry.CustomColors.FlatCaptionGradientEnd = Color.FromArgb(252, 252, 252);
            this.xPanderPanelNewEntry.CustomColors.InnerBorderColor = SystemColors.Window;
            this.xPanderPanelNewEntry.Expand    = true;
            this.xPanderPanelNewEntry.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xPanderPanelNewEntry.Image     = null;
            this.xPanderPanelNewEntry.Name      = "xPanderPanelNewEntry";
            this.xPanderPanelNewEntry.PanelStyle= BSE.Windows.Forms.PanelStyle.Default;
            this.xPanderPanelNewEntry.Size      = new System.Drawing.Size(159, 468);
            this.xPanderPanelNewEntry.TabIndex  = 1;
            this.xPanderPanelNewEntry.Text      = "新增账务";
            this.xPanderPanelNewEntry.ToolTipTextCloseIcon = null;
            this.xPanderPanelNewEntry.ToolTipTextExpandIconPanelCollapsed = null;
            this.xPanderPanelNewEntry.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // buttonEntryOk
            // 
            this.buttonEntryOk.Anchor           = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.buttonEntryOk.Location         = new System.Drawing.Point(12, 240);
            this.buttonEntryOk.Name             = "buttonEntryOk";
            this.buttonEntryOk.Size             = new System.Drawing.Size(128, 23);
            this.buttonEntryOk.TabIndex         = 30;
            this.buttonEntryOk.Text             = "增加";
            this.buttonEntryOk.UseVisualStyleBackColor = true;
            this.buttonEntryOk.Click            += new System.EventHandler(this.OnNewEntry);
            // 
            // numericUpDownEntryMoney
            // 
            this.numericUpDownEntryMoney.Location = new System.Drawing.Point(12, 195);
            this.numericUpDownEntryMoney.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUpDownEntryMoney.Name   = "numericUpDownEntryMoney";
            this.numericUpDownEntryMoney.Size   = new System.Drawing.Size(128, 21);
            this.numericUpDownEntryMoney.TabIndex = 29;
            // 
            // comboBoxPurse
            // 
            this.comboBoxPurse.DropDownStyle    = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPurse.FormattingEnabled = true;
            this.comboBoxPurse.Location         = new System.Drawing.Point(12, 145);
            this.comboBoxPurse.Name             = "comboBoxPurse";
            this.comboBoxPurse.Size             = new System.Drawing.Size(128, 20);
            this.comboBoxPurse.TabIndex         = 28;
            // 
            // label4
            // 
            this.label4.AutoSize                = true;
            this.label4.Location                = new System.Drawing.Point(12, 124);
            this.label4.Name                    = "label4";
            this.label4.Size                    = new System.Drawing.Size(35, 12);
            this.label4.TabIndex                = 27;
            this.label4.Text                    = "钱袋:";
            // 
            // textBoxEntryName
            // 
            this.textBoxEntryName.Location      = new System.Drawing.Point(12, 99);
            this.textBoxEntryName.Name          = "textBoxEntryName";
            this.textBoxEntryName.Size          = new System.Drawing.Size(128, 21);
            this.textBoxEntryName.TabIndex      = 21;
            // 
            // label5
            // 
            this.label5.AutoSize                = true;
            this.label5.Location                = new System.Drawing.Point(12, 78);
            this.label5.Name                    = "label5";
            this.label5.Size                    = new System.Drawing.Size(35, 12);
            this.label5.TabIndex                = 25;
            this.label5.Text                    = "摘要:";
            // 
            // labelMoney
            // 
            this.labelMoney.AutoSize            = true;
            this.labelMoney.Location            = new System.Drawing.Point(12, 174);
            this.labelMoney.Name                = "labelMoney";
            this.labelMoney.Size                = new System.Drawing.Size(35, 12);
            this.labelMoney.TabIndex            = 23;
            this.labelMoney.Text                = "金额:";
            // 
            // labelDate
            // 
            this.labelDate.AutoSize             = true;
            this.labelDate.Location             = new System.Drawing.Point(12, 30);
            this.labelDate.Name                 = "labelDate";
            this.labelDate.Size                 = new System.Drawing.Size(35, 12);
            this.labelDate.TabIndex             = 24;
            this.labelDate.Text                 = "日期:";
            // 
            // dateTimePickerEntry
            // 
            this.dateTimePickerEntry.Location   = new System.Drawing.Point(12, 51);
            this.dateTimePickerEntry.Name       = "dateTimePickerEntry";
            this.dateTimePickerEntry.Size       = new System.Drawing.Size(128, 21);
            this.dateTimePickerEntry.TabIndex   = 19;
            // 
            // xPanderPanelSearch
            // 
            this.xPanderPanelSearch.CaptionFont = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Bold);
            this.xPanderPanelSearch.CaptionHeight = 20;
            this.xPanderPanelSearch.Controls.Add(this.buttonDetailFilter);
            this.xPanderPanelSearch.Controls.Add(this.numericUpDownDetailEnd);
            this.xPanderPanelSearch.Controls.Add(this.dateTimePickerDetailEnd);
            this.xPanderPanelSearch.Controls.Add(this.numericUpDownDetailStart);
            this.xPanderPanelSearch.Controls.Add(this.checkBoxDetailExpenses);
            this.xPanderPanelSearch.Controls.Add(this.dateTimePickerDetailStart);
            this.xPanderPanelSearch.Controls.Add(this.checkBoxDetailIncome);
            this.xPanderPanelSearch.Controls.Add(this.label2);
            this.xPanderPanelSearch.Controls.Add(this.label3);
            this.xPanderPanelSearch.Controls.Add(this.label1);
            this.xPanderPanelSearch.Controls.Add(this.label6);
            this.xPanderPanelSearch.Controls.Add(this.comboBoxSearch);
            this.xPanderPanelSearch.CustomColors.BackColor = SystemColors.Control;
            this.xPanderPanelSearch.CustomColors.BorderColor = System.Drawing.Color.FromArgb(184, 184, 184);
            this.xPanderPanelSearch.CustomColors.CaptionCheckedGradientBegin = System.Drawing.Color.Empty;
            this.xPanderPanelSearch.CustomColors.CaptionCheckedGradientEnd = System.Drawing.Color.Empty;
            this.xPanderPanelSearch.CustomColors.CaptionCheckedGradientMiddle = System.Drawing.Color.Empty;
            this.xPanderPanelSearch.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.xPanderPanelSearch.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.xPanderPanelSearch.CustomColors.CaptionGradientBegin = Color.FromArgb(252, 252, 252);
            this.xPanderPanelSearch.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.xPanderPanelSearch.CustomColors.CaptionGradientMiddle = Color.FromArgb(248, 248, 248);
            this.xPanderPanelSearch.CustomColors.CaptionPressedGradientBegin = Color.FromArgb(153, 204, 255);
            this.xPanderPanelSearch.CustomColors.CaptionPressedGradientEnd = Color.FromArgb(153, 204, 255);
            this.xPanderPanelSearch.CustomColors.CaptionPressedGradientMiddle = Color.FromArgb(153, 204, 255);
            this.xPanderPanelSearch.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(194, 224, 255);
            this.xPanderPanelSearch.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(194, 224, 255);
            this.xPanderPanelSearch.CustomColors.CaptionSelectedGradientMiddle = Color.FromArgb(194, 224, 255);
            this.xPanderPanelSearch.CustomColors.CaptionSelectedText = SystemColors.ControlText;
            this.xPanderPanelSearch.CustomColors.CaptionText = SystemColors.ControlText;
            this.xPanderPanelSearch.CustomColors.FlatCaptionGradientBegin = Color.FromArgb(248, 248, 248);
            this.xPanderPanelSearch.CustomColors.FlatCaptionGradientEnd = Color.FromArgb(252, 252, 252);
            this.xPanderPanelSearch.CustomColors.InnerBorderColor = SystemColors.Window;
            this.xPanderPanelSearch.ForeColor   = System.Drawing.SystemColors.ControlText;
            this.xPanderPanelSearch.Image       = null;
            this.xPanderPanelSearch.Name        = "xPanderPanelSearch";
            this.xPanderPanelSearch.PanelStyle  = BSE.Windows.Forms.PanelStyle.Default;
            this.xPanderPanelSearch.Size        = new System.Drawing.Size(159, 20);
            this.xPanderPanelSearch.TabIndex    = 0;
            this.xPanderPanelSearch.Text        = "账务查询";
            this.xPanderPanelSearch.ToolTipTextCloseIcon = null;
            this.xPanderPanelSearch.ToolTipTextExpandIconPanelCollapsed = null;
            this.xPanderPanelSearch.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // buttonDetailFilter
            // 
            this.buttonDetailFilter.Anchor      = (AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.buttonDetailFilter.BackColor   = Color.FromArgb(0xff, 0x80, 0x00);
            this.buttonDetailFilter.ForeColor   = Color.Black;
            this.buttonDetailFilter.Location    = new System.Drawing.Point(12, 316);
            this.buttonDetailFilter.Name        = "buttonDetailFilter";
            this.buttonDetailFilter.Size        = new System.Drawing.Size(128, 23);
            this.buttonDetailFilter.TabIndex    = 27;
            this.buttonDetailFilter.Text        = "筛选";
            this.buttonDetailFilter.UseVisualStyleBackColor = false;
            this.buttonDetailFilter.Click       += new System.EventHandler(this.OnEntrysFilter);
            // 
            // numericUpDownDetailEnd
            // 
            this.numericUpDownDetailEnd.Location= new System.Drawing.Point(12, 173);
            this.numericUpDownDetailEnd.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUpDownDetailEnd.Name    = "numericUpDownDetailEnd";
            this.numericUpDownDetailEnd.Size    = new System.Drawing.Size(128, 21);
            this.numericUpDownDetailEnd.TabIndex= 34;
            // 
            // dateTimePickerDetailEnd
            // 
            this.dateTimePickerDetailEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDetailEnd.Location= new System.Drawing.Point(12, 269);
            this.dateTimePickerDetailEnd.Name   = "dateTimePickerDetailEnd";
            this.dateTimePickerDetailEnd.Size   = new System.Drawing.Size(128, 21);
            this.dateTimePickerDetailEnd.TabIndex= 36;
            // 
            // numericUpDownDetailStart
            // 
            this.numericUpDownDetailStart.Location= new System.Drawing.Point(12, 138);
            this.numericUpDownDetailStart.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUpDownDetailStart.Name  = "numericUpDownDetailStart";
            this.numericUpDownDetailStart.Size  = new System.Drawing.Size(128, 21);
            this.numericUpDownDetailStart.TabIndex= 33;
            // 
            // checkBoxDetailExpenses
            // 
            this.checkBoxDetailExpenses.AutoSize= true;
            this.checkBoxDetailExpenses.Location= new System.Drawing.Point(12, 90);
            this.checkBoxDetailExpenses.Name    = "checkBoxDetailExpenses";
            this.checkBoxDetailExpenses.Size    = new System.Drawing.Size(48, 16);
            this.checkBoxDetailExpenses.TabIndex= 32;
            this.checkBoxDetailExpenses.Text    = "支出";
            this.checkBoxDetailExpenses.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerDetailStart
            // 
            this.dateTimePickerDetailStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDetailStart.Location= new System.Drawing.Point(12, 234);
            this.dateTimePickerDetailStart.Name = "dateTimePickerDetailStart";
            this.dateTimePickerDetailStart.Size = new System.Drawing.Size(128, 21);
            this.dateTimePickerDetailStart.TabIndex= 35;
            // 
            // checkBoxDetailIncome
            // 
            this.checkBoxDetailIncome.AutoSize  = true;
            this.checkBoxDetailIncome.Location  = new System.Drawing.Point(12, 70);
            this.checkBoxDetailIncome.Name      = "checkBoxDetailIncome";
            this.checkBoxDetailIncome.Size      = new System.Drawing.Size(48, 16);
            this.checkBoxDetailIncome.TabIndex  = 31;
            this.checkBoxDetailIncome.Text      = "收入";
            this.checkBoxDetailIncome.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize                = true;
            this.label2.Location                = new System.Drawing.Point(12, 117);
            this.label2.Name                    = "label2";
            this.label2.Size                    = new System.Drawing.Size(59, 12);
            this.label2.TabIndex                = 29;
            this.label2.Text                    = "金额范围:";
            // 
            // label3
            // 
            this.label3.AutoSize                = true;
            this.label3.Location                = new System.Drawing.Point(12, 213);
            this.label3.Name                    = "label3";
            this.label3.Size                    = new System.Drawing.Size(59, 12);
            this.label3.TabIndex                = 30;
            this.label3.Text                    = "起止日期:";
            // 
            // label1
            // 
            this.label1.AutoSize                = true;
            this.label1.Location                = new System.Drawing.Point(10, 52);
            this.label1.Name                    = "label1";
            this.label1.Size                    = new System.Drawing.Size(59, 12);
            this.label1.TabIndex                = 28;
            this.label1.Text                    = "资金流向:";
            // 
            // label6
            // 
            this.label6.Dock                    = System.Windows.Forms.DockStyle.Top;
            this.label6.Location                = new System.Drawing.Point(1, 40);
            this.label6.Name                    = "label6";
            this.label6.Size                    = new System.Drawing.Size(157, 5);
            this.label6.TabIndex                = 39;
            // 
            // comboBoxSearch
            // 
            this.comboBoxSearch.Dock            = System.Windows.Forms.DockStyle.Top;
            this.comboBoxSearch.DropDownStyle   = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearch.FlatStyle       = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxSearch.ForeColor       = SystemColors.MenuHighlight;
            this.comboBoxSearch.FormattingEnabled = true;
            this.comboBoxSearch.Location        = new System.Drawing.Point(1, 20);
            this.comboBoxSearch.Name            = "comboBoxSearch";
            this.comboBoxSearch.Size            = new System.Drawing.Size(157, 20);
            this.comboBoxSearch.TabIndex        = 37;
            this.comboBoxSearch.SelectedIndexChanged += new System.EventHandler(this.OnEntrysFilterModeChanged);
            // 
            // panelLeft
            // 
            this.panelLeft.AssociatedSplitter   = null;
            this.panelLeft.BackColor            = Color.Transparent;
            this.panelLeft.CaptionFont          = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.panelLeft.CaptionHeight        = 20;
            this.panelLeft.Controls.Add(this.listViewGtd1);
            this.panelLeft.Controls.Add(this.treeViewExGroup);
            this.panelLeft.CustomColors.BorderColor = System.Drawing.Color.FromArgb(184, 184, 184);
            this.panelLeft.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.panelLeft.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.panelLeft.CustomColors.CaptionGradientBegin = Color.FromArgb(252, 252, 252);
            this.panelLeft.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.panelLeft.CustomColors.CaptionGradientMiddle = Color.FromArgb(248, 248, 248);
            this.panelLeft.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(194, 224, 255);
            this.panelLeft.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(194, 224, 255);
            this.panelLeft.CustomColors.CaptionText = SystemColors.ControlText;
            this.panelLeft.CustomColors.CollapsedCaptionText = SystemColors.ControlText;
            this.panelLeft.CustomColors.ContentGradientBegin = SystemColors.ButtonFace;
            this.panelLeft.CustomColors.ContentGradientEnd = Color.FromArgb(252, 252, 252);
            this.panelLeft.CustomColors.InnerBorderColor = SystemColors.Window;
            this.panelLeft.Dock                 = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.ForeColor            = System.Drawing.SystemColors.ControlText;
            this.panelLeft.Image                = null;
            this.panelLeft.LinearGradientMode   = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelLeft.Location             = new System.Drawing.Point(0, 0);
            this.panelLeft.Margin               = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.panelLeft.MinimumSize          = new System.Drawing.Size(20, 20);
            this.panelLeft.Name                 = "panelLeft";
            this.panelLeft.PanelStyle           = BSE.Windows.Forms.PanelStyle.Default;
            this.panelLeft.ShowExpandIcon       = true;
            this.panelLeft.Size                 = new System.Drawing.Size(186, 510);
            this.panelLeft.TabIndex             = 9;
            this.panelLeft.ToolTipTextCloseIcon = null;
            this.panelLeft.ToolTipTextExpandIconPanelCollapsed = null;
            this.panelLeft.ToolTipTextExpandIconPanelExpanded  = null;
            this.panelLeft.PanelExpanding       += new System.EventHandler<BSE.Windows.Forms.XPanderStateChangeEventArgs>(this.OnLeftPanelExpanding);
            // 
            // listViewGtd1
            // 
            this.listViewGtd1.AllowDrop         = true;
            this.listViewGtd1.Items             = (ArrayList)resources.GetObject("listViewGtd1.Items");
            this.listViewGtd1.Location          = new System.Drawing.Point(4, 306);
            this.listViewGtd1.Name              = "listViewGtd1";
            this.listViewGtd1.Selected          = null;
            this.listViewGtd1.Size              = new System.Drawing.Size(158, 131);
            this.listViewGtd1.TabIndex          = 2;
            this.listViewGtd1.Text              = "listViewGtd1";
            this.listViewGtd1.Title             = "";
            this.listViewGtd1.OnCheckedChanged  += new ELLADOR.KeepMoney.UI.ItemHandler(this.OnGtdGroupCheckedChanged);
            this.listViewGtd1.OnAfterLabelEdit  += new ELLADOR.KeepMoney.UI.ItemHandler(this.OnGtdGroupEdit);
            this.listViewGtd1.DragDrop          += new System.Windows.Forms.DragEventHandler(this.OnGtdGroup_DragDrop);
            this.listViewGtd1.DragEnter         += new System.Windows.Forms.DragEventHandler(this.OnGtdGroup_DragEnter);
            // 
            // treeViewExGroup
            // 
            this.treeViewExGroup.AllowDrop      = true;
            this.treeViewExGroup.BackColor      = SystemColors.Control;
            this.treeViewExGroup.BorderStyle    = System.Windows.Forms.BorderStyle.None;
            this.treeViewExGroup.ContextMenuStrip   = this.contextMenuStripGroup;
            this.treeViewExGroup.FullRowSelect  = true;
            this.treeViewExGroup.HideSelection  = false;
            this.treeViewExGroup.HotTracking    = true;
            this.treeViewExGroup.ItemHeight     = 30;
            this.treeViewExGroup.Location       = new System.Drawing.Point(12, 51);
            this.treeViewExGroup.Name           = "treeViewExGroup";
            this.treeViewExGroup.ShowNodeToolTips = true;
            this.treeViewExGroup.Size           = new System.Drawing.Size(163, 233);
            this.treeViewExGroup.TabIndex       = 3;
            this.treeViewExGroup.ItemDrag       += new System.Windows.Forms.ItemDragEventHandler(this.treeViewExGroup_ItemDrag);
            this.treeViewExGroup.AfterSelect    += new System.Windows.Forms.TreeViewEventHandler(this.treeViewExGroup_AfterSelect);
            this.treeViewExGroup.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnGroupNodeClick);
            this.treeViewExGroup.DragDrop       += new System.Windows.Forms.DragEventHandler(this.treeViewExGroup_DragDrop);
            this.treeViewExGroup.DragEnter      += new System.Windows.Forms.DragEventHandler(this.treeViewExGroup_DragEnter);
            this.treeViewExGroup.DragOver       += new System.Windows.Forms.DragEventHandler(this.treeViewExGroup_DragOver);
            // 
            // contextMenuStripMain
            // 
            this.contextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuData,
            this.menuView,
            this.menuTool,
            this.menuHelp});
            this.contextMenuStripMain.Name      = "contextMenuStrip1";
            this.contextMenuStripMain.Size      = new System.Drawing.Size(169, 254);
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.menuFileSaveAs,
            this.toolStripMenuItem2,
            this.menuFileCloseKMD,
            this.menuFileChangePwd,
            this.menuFileLock,
            this.toolStripMenuItem7,
            this.menuFileExit});
            this.menuFile.Image                 = global::ELLADOR.KeepMoney.Properties.Resources.folder32;
            this.menuFile.ImageScaling          = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFile.Name                  = "menuFile";
            this.menuFile.Size                  = new System.Drawing.Size(168, 38);
            this.menuFile.Text                  = "文件";
            // 
            // menuFileNew
            // 
            this.menuFileNew.Image              = global::ELLADOR.KeepMoney.Properties.Resources.newfile32;
            this.menuFileNew.ImageScaling       = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFileNew.Name               = "menuFileNew";
            this.menuFileNew.Size               = new System.Drawing.Size(158, 38);
            this.menuFileNew.Text               = "新建";
            this.menuFileNew.Click              += new System.EventHandler(this.OnNewKMD);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileOpenLocal,
            this.menuFileOpenUrl,
            this.toolStripMenuItem3});
            this.menuFileOpen.ImageScaling      = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFileOpen.Name              = "menuFileOpen";
            this.menuFileOpen.Size              = new System.Drawing.Size(158, 38);
            this.menuFileOpen.Text              = "打开";
            // 
            // menuFileOpenLocal
            // 
            this.menuFileOpenLocal.Image        = global::ELLADOR.KeepMoney.Properties.Resources.open32;
            this.menuFileOpenLocal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFileOpenLocal.Name         = "menuFileOpenLocal";
            this.menuFileOpenLocal.Size         = new System.Drawing.Size(152, 38);
            this.menuFileOpenLocal.Text         = "打开文件";
            this.menuFileOpenLocal.Click        += new System.EventHandler(this.OnOpenKMD);
            // 
            // menuFileOpenUrl
            // 
            this.menuFileOpenUrl.Image          = global::ELLADOR.KeepMoney.Properties.Resources.website32;
            this.menuFileOpenUrl.ImageScaling   = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFileOpenUrl.Name           = "menuFileOpenUrl";
            this.menuFileOpenUrl.Size           = new System.Drawing.Size(152, 38);
            this.menuFileOpenUrl.Text           = "打开 URL...";
            this.menuFileOpenUrl.Click          += new System.EventHandler(this.OnOpenUrlKMD);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name        = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size        = new System.Drawing.Size(149, 6);
            // 
            // menuFileSaveAs
            // 
            this.menuFileSaveAs.Image           = global::ELLADOR.KeepMoney.Properties.Resources.saveas_32;
            this.menuFileSaveAs.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFileSaveAs.Name            = "menuFileSaveAs";
            this.menuFileSaveAs.Size            = new System.Drawing.Size(158, 38);
            this.menuFileSaveAs.Text            = "另存为";
            this.menuFileSaveAs.Click           += new System.EventHandler(this.OnSaveAsKMD);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name        = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size        = new System.Drawing.Size(155, 6);
            // 
            // menuFileCloseKMD
            // 
            this.menuFileCloseKMD.Image         = global::ELLADOR.KeepMoney.Properties.Resources.close32;
            this.menuFileCloseKMD.ImageScaling  = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFileCloseKMD.Name          = "menuFileCloseKMD";
            this.menuFileCloseKMD.Size          = new System.Drawing.Size(158, 38);
            this.menuFileCloseKMD.Text          = "关闭数据库";
            this.menuFileCloseKMD.Click         += new System.EventHandler(this.OnCloseKMD);
            // 
            // menuFileChangePwd
            // 
            this.menuFileChangePwd.Image        = global::ELLADOR.KeepMoney.Properties.Resources.pwd_32;
            this.menuFileChangePwd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFileChangePwd.Name         = "menuFileChangePwd";
            this.menuFileChangePwd.Size         = new System.Drawing.Size(158, 38);
            this.menuFileChangePwd.Text         = "更改管理密码";
            this.menuFileChangePwd.Click        += new System.EventHandler(this.OnChangePwd);
            // 
            // menuFileLock
            // 
            this.menuFileLock.Image             = global::ELLADOR.KeepMoney.Properties.Resources.lock32;
            this.menuFileLock.ImageScaling      = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFileLock.Name              = "menuFileLock";
            this.menuFileLock.Size              = new System.Drawing.Size(158, 38);
            this.menuFileLock.Text              = "锁定";
            this.menuFileLock.Click             += new System.EventHandler(this.OnLockKMD);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name        = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size        = new System.Drawing.Size(155, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Image             = global::ELLADOR.KeepMoney.Properties.Resources.exit32;
            this.menuFileExit.ImageScaling      = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuFileExit.Name              = "menuFileExit";
            this.menuFileExit.Size              = new System.Drawing.Size(158, 38);
            this.menuFileExit.Text              = "退出";
            this.menuFileExit.Click             += new System.EventHandler(this.OnAppExit);
            // 
            // menuEdit
            // 
            this.menuEdit.Image                 = global::ELLADOR.KeepMoney.Properties.Resources.entryE24;
            this.menuEdit.ImageScaling          = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuEdit.Name                  = "menuEdit";
            this.menuEdit.Size                  = new System.Drawing.Size(168, 38);
            this.menuEdit.Text                  = "编辑";
            this.menuEdit.DropDownOpening       += new System.EventHandler(this.OnMenuEditOpening);
            // 
            // menuData
            // 
            this.menuData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDataBilling,
            this.toolStripMenuItem10,
            this.menuDataSearch,
            this.menuDataImport,
            this.menuDataExport,
            this.toolStripMenuItem4,
            this.menuDataPurse,
            this.menuDataRegular,
            this.menuDataInterest});
            this.menuData.Image                 = global::ELLADOR.KeepMoney.Properties.Resources.m2_32;
            this.menuData.ImageScaling          = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuData.Name                  = "menuData";
            this.menuData.Size                  = new System.Drawing.Size(168, 38);
            this.menuData.Text                  = "数据";
            // 
            // menuDataBilling
            // 
            this.menuDataBilling.ImageScaling   = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDataBilling.Name           = "menuDataBilling";
            this.menuDataBilling.Size           = new System.Drawing.Size(134, 38);
            this.menuDataBilling.Text           = "对账单";
            this.menuDataBilling.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnBuildBill);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name       = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size       = new System.Drawing.Size(131, 6);
            // 
            // menuDataSearch
            // 
            this.menuDataSearch.Image           = global::ELLADOR.KeepMoney.Properties.Resources.scan_32;
            this.menuDataSearch.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDataSearch.Name            = "menuDataSearch";
            this.menuDataSearch.Size            = new System.Drawing.Size(134, 38);
            this.menuDataSearch.Text            = "发票扫描";
            this.menuDataSearch.Click           += new System.EventHandler(this.OnScanData);
            // 
            // menuDataImport
            // 
            this.menuDataImport.Image           = global::ELLADOR.KeepMoney.Properties.Resources.import_32;
            this.menuDataImport.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDataImport.Name            = "menuDataImport";
            this.menuDataImport.Size            = new System.Drawing.Size(134, 38);
            this.menuDataImport.Text            = "数据导入";
            this.menuDataImport.Click           += new System.EventHandler(this.OnImportData);
            // 
            // menuDataExport
            // 
            this.menuDataExport.Image           = global::ELLADOR.KeepMoney.Properties.Resources.export_32;
            this.menuDataExport.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDataExport.Name            = "menuDataExport";
            this.menuDataExport.Size            = new System.Drawing.Size(134, 38);
            this.menuDataExport.Text            = "数据导出";
            this.menuDataExport.Click           += new System.EventHandler(this.OnExportData);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name        = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size        = new System.Drawing.Size(131, 6);
            // 
            // menuDataPurse
            // 
            this.menuDataPurse.Image            = global::ELLADOR.KeepMoney.Properties.Resources.m32;
            this.menuDataPurse.ImageScaling     = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDataPurse.Name             = "menuDataPurse";
            this.menuDataPurse.Size             = new System.Drawing.Size(134, 38);
            this.menuDataPurse.Text             = "钱袋配置";
            this.menuDataPurse.Click            += new System.EventHandler(this.OnPurseConfig);
            // 
            // menuDataRegular
            // 
            this.menuDataRegular.Image          = global::ELLADOR.KeepMoney.Properties.Resources.m1_32;
            this.menuDataRegular.ImageScaling   = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDataRegular.Name           = "menuDataRegular";
            this.menuDataRegular.Size           = new System.Drawing.Size(134, 38);
            this.menuDataRegular.Text           = "定期账务";
            this.menuDataRegular.Click          += new System.EventHandler(this.OnRegularConfig);
            // 
            // menuDataInterest
            // 
            this.menuDataInterest.Image         = global::ELLADOR.KeepMoney.Properties.Resources.interest_32;
            this.menuDataInterest.ImageScaling  = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuDataInterest.Name          = "menuDataInterest";
            this.menuDataInterest.Size          = new System.Drawing.Size(134, 38);
            this.menuDataInterest.Text          = "利息模式";
            this.menuDataInterest.Click         += new System.EventHandler(this.OnInterestConfig);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewLanguage,
            this.toolStripMenuItem1,
            this.menuViewEntryColumn,
            this.menuViewPurseColumn,
            this.toolStripMenuItem9,
            this.menuViewEntry,
            this.menuViewGtd,
            this.toolStripMenuItem16,
            this.menuViewShowOverdueData});
            this.menuView.Image                 = global::ELLADOR.KeepMoney.Properties.Resources.box3_32;
            this.menuView.ImageScaling          = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuView.Name                  = "menuView";
            this.menuView.Size                  = new System.Drawing.Size(168, 38);
            this.menuView.Text                  = "视图";
            // 
            // menuViewLanguage
            // 
            this.menuViewLanguage.Image         = global::ELLADOR.KeepMoney.Properties.Resources.language_32;
            this.menuViewLanguage.ImageScaling  = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuViewLanguage.Name          = "menuViewLanguage";
            this.menuViewLanguage.Size          = new System.Drawing.Size(170, 38);
            this.menuViewLanguage.Text          = "选择语言";
            this.menuViewLanguage.Click         += new System.EventHandler(this.OnLanguageChanged);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name        = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size        = new System.Drawing.Size(167, 6);
            // 
            // menuViewEntryColumn
            // 
            this.menuViewEntryColumn.Image      = global::ELLADOR.KeepMoney.Properties.Resources.ba5_32;
            this.menuViewEntryColumn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuViewEntryColumn.Name       = "menuViewEntryColumn";
            this.menuViewEntryColumn.Size       = new System.Drawing.Size(170, 38);
            this.menuViewEntryColumn.Text       = "账务列设置";
            this.menuViewEntryColumn.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnMenuColumnItemClick);
            // 
            // menuViewPurseColumn
            // 
            this.menuViewPurseColumn.Image      = global::ELLADOR.KeepMoney.Properties.Resources.bag3_32;
            this.menuViewPurseColumn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuViewPurseColumn.Name       = "menuViewPurseColumn";
            this.menuViewPurseColumn.Size       = new System.Drawing.Size(170, 38);
            this.menuViewPurseColumn.Text       = "钱包分类";
            this.menuViewPurseColumn.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnBankItemClick);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name        = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size        = new System.Drawing.Size(167, 6);
            // 
            // menuViewEntry
            // 
            this.menuViewEntry.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewDisplayMiniForm,
            this.menuViewDisplayGroups,
            this.menuViewDisplaySubGroupEntry});
            this.menuViewEntry.ImageScaling     = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuViewEntry.Name             = "menuViewEntry";
            this.menuViewEntry.Size             = new System.Drawing.Size(170, 38);
            this.menuViewEntry.Text             = "账务记录";
            // 
            // menuViewDisplayMiniForm
            // 
            this.menuViewDisplayMiniForm.CheckOnClick = true;
            this.menuViewDisplayMiniForm.Name   = "menuViewDisplayMiniForm";
            this.menuViewDisplayMiniForm.Size   = new System.Drawing.Size(178, 22);
            this.menuViewDisplayMiniForm.Text   = "显示记录统计窗体";
            this.menuViewDisplayMiniForm.Click  += new System.EventHandler(this.OnDisplayMiniForm);
            // 
            // menuViewDisplayGroups
            // 
            this.menuViewDisplayGroups.CheckOnClick = true;
            this.menuViewDisplayGroups.Name     = "menuViewDisplayGroups";
            this.menuViewDisplayGroups.Size     = new System.Drawing.Size(178, 22);
            this.menuViewDisplayGroups.Text     = "显示分组";
            this.menuViewDisplayGroups.Click    += new System.EventHandler(this.OnDisplayGroups);
            // 
            // menuViewDisplaySubGroupEntry
            // 
            this.menuViewDisplaySubGroupEntry.CheckOnClick = true;
            this.menuViewDisplaySubGroupEntry.Name = "menuViewDisplaySubGroupEntry";
            this.menuViewDisplaySubGroupEntry.Size = new System.Drawing.Size(178, 22);
            this.menuViewDisplaySubGroupEntry.Text = "显示子群组中的记录";
            this.menuViewDisplaySubGroupEntry.Click += new System.EventHandler(this.OnDisplaySubGroupEntryClick);
            // 
            // menuViewGtd
            // 
            this.menuViewGtd.ImageScaling       = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuViewGtd.Name               = "menuViewGtd";
            this.menuViewGtd.Size               = new System.Drawing.Size(170, 38);
            this.menuViewGtd.Text               = "时间管理";
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name       = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size       = new System.Drawing.Size(167, 6);
            // 
            // menuViewShowOverdueData
            // 
            this.menuViewShowOverdueData.CheckOnClick = true;
            this.menuViewShowOverdueData.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuViewShowOverdueData.Name   = "menuViewShowOverdueData";
            this.menuViewShowOverdueData.Size   = new System.Drawing.Size(170, 38);
            this.menuViewShowOverdueData.Text   = "显示已过期数据";
            this.menuViewShowOverdueData.Click  += new System.EventHandler(this.OnShowOverdueData);
            // 
            // menuTool
            // 
            this.menuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolTeach,
            this.menuToolCalc,
            this.toolStripMenuItem5,
            this.menuToolPlugin,
            this.menuToolStyleDesign,
            this.toolStripMenuItem6,
            this.menuToolOption,
            this.menuToolMaintain});
            this.menuTool.Image                 = global::ELLADOR.KeepMoney.Properties.Resources.update32;
            this.menuTool.ImageScaling          = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuTool.Name                  = "menuTool";
            this.menuTool.Size                  = new System.Drawing.Size(168, 38);
            this.menuTool.Text                  = "工具";
            // 
            // menuToolTeach
            // 
            this.menuToolTeach.Image            = global::ELLADOR.KeepMoney.Properties.Resources.cat3_32;
            this.menuToolTeach.ImageScaling     = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuToolTeach.Name             = "menuToolTeach";
            this.menuToolTeach.Size             = new System.Drawing.Size(158, 38);
            this.menuToolTeach.Text             = "KM 老师";
            this.menuToolTeach.Click            += new System.EventHandler(this.menuToolTeach_Click);
            // 
            // menuToolCalc
            // 
            this.menuToolCalc.Image             = global::ELLADOR.KeepMoney.Properties.Resources.calc_32;
            this.menuToolCalc.ImageScaling      = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuToolCalc.Name              = "menuToolCalc";
            this.menuToolCalc.Size              = new System.Drawing.Size(158, 38);
            this.menuToolCalc.Text              = "计算器";
            this.menuToolCalc.Click             += new System.EventHandler(this.OnShowCalcForm);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name        = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size        = new System.Drawing.Size(155, 6);
            // 
            // menuToolPlugin
            // 
            this.menuToolPlugin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolPluginManger,
            this.toolStripMenuItem8});
            this.menuToolPlugin.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuToolPlugin.Name            = "menuToolPlugin";
            this.menuToolPlugin.Size            = new System.Drawing.Size(158, 38);
            this.menuToolPlugin.Text            = "插件管理";
            // 
            // menuToolPluginManger
            // 
            this.menuToolPluginManger.Image     = global::ELLADOR.KeepMoney.Properties.Resources.plugin_32;
            this.menuToolPluginManger.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuToolPluginManger.Name      = "menuToolPluginManger";
            this.menuToolPluginManger.Size      = new System.Drawing.Size(146, 38);
            this.menuToolPluginManger.Text      = "插件管理器";
            this.menuToolPluginManger.Click     += new System.EventHandler(this.OnPluginManage);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name        = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size        = new System.Drawing.Size(143, 6);
            // 
            // menuToolStyleDesign
            // 
            this.menuToolStyleDesign.Image      = global::ELLADOR.KeepMoney.Properties.Resources.print_32;
            this.menuToolStyleDesign.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuToolStyleDesign.Name       = "menuToolStyleDesign";
            this.menuToolStyleDesign.Size       = new System.Drawing.Size(158, 38);
            this.menuToolStyleDesign.Text       = "打印样式设计";
            this.menuToolStyleDesign.Click      += new System.EventHandler(this.OnStyleDesign);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name        = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size        = new System.Drawing.Size(155, 6);
            // 
            // menuToolOption
            // 
            this.menuToolOption.Image           = global::ELLADOR.KeepMoney.Properties.Resources.option32;
            this.menuToolOption.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuToolOption.Name            = "menuToolOption";
            this.menuToolOption.Size            = new System.Drawing.Size(158, 38);
            this.menuToolOption.Text            = "程序选项";
            this.menuToolOption.Click           += new System.EventHandler(this.OnOptionClick);
            // 
            // menuToolMaintain
            // 
            this.menuToolMaintain.Image         = global::ELLADOR.KeepMoney.Properties.Resources.maintenance_32;
            this.menuToolMaintain.ImageScaling  = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuToolMaintain.Name          = "menuToolMaintain";
            this.menuToolMaintain.Size          = new System.Drawing.Size(158, 38);
            this.menuToolMaintain.Text          = "数据维护";
            this.menuToolMaintain.Click         += new System.EventHandler(this.menuToolMaintain_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpMobile,
            this.toolStripMenuItem12,
            this.menuHelpBug,
            this.menuHelpUpdate,
            this.toolStripMenuItem14,
            this.menuHelpWebSite,
            this.menuHelpDonate,
            this.toolStripMenuItem13,
            this.menuHelpAbout});
            this.menuHelp.Image                 = global::ELLADOR.KeepMoney.Properties.Resources.help32;
            this.menuHelp.ImageScaling          = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuHelp.Name                  = "menuHelp";
            this.menuHelp.Size                  = new System.Drawing.Size(168, 38);
            this.menuHelp.Text                  = "帮助";
            // 
            // menuHelpMobile
            // 
            this.menuHelpMobile.Image           = global::ELLADOR.KeepMoney.Properties.Resources.website32;
            this.menuHelpMobile.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuHelpMobile.Name            = "menuHelpMobile";
            this.menuHelpMobile.Size            = new System.Drawing.Size(152, 38);
            this.menuHelpMobile.Text            = "下载手机版";
            this.menuHelpMobile.Click           += new System.EventHandler(this.OnMobile);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name       = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size       = new System.Drawing.Size(149, 6);
            // 
            // menuHelpBug
            // 
            this.menuHelpBug.Image              = global::ELLADOR.KeepMoney.Properties.Resources.contact_32;
            this.menuHelpBug.ImageScaling       = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuHelpBug.Name               = "menuHelpBug";
            this.menuHelpBug.Size               = new System.Drawing.Size(152, 38);
            this.menuHelpBug.Text               = "信息反馈";
            this.menuHelpBug.Click              += new System.EventHandler(this.OnSendMail);
            // 
            // menuHelpUpdate
            // 
            this.menuHelpUpdate.Image           = global::ELLADOR.KeepMoney.Properties.Resources.update32;
            this.menuHelpUpdate.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuHelpUpdate.Name            = "menuHelpUpdate";
            this.menuHelpUpdate.Size            = new System.Drawing.Size(152, 38);
            this.menuHelpUpdate.Text            = "检查更新";
            this.menuHelpUpdate.Click           += new System.EventHandler(this.OnUpdate);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name       = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size       = new System.Drawing.Size(149, 6);
            // 
            // menuHelpWebSite
            // 
            this.menuHelpWebSite.Image          = global::ELLADOR.KeepMoney.Properties.Resources.website32;
            this.menuHelpWebSite.ImageScaling   = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuHelpWebSite.Name           = "menuHelpWebSite";
            this.menuHelpWebSite.Size           = new System.Drawing.Size(152, 38);
            this.menuHelpWebSite.Text           = "KMoney 主页";
            this.menuHelpWebSite.Click          += new System.EventHandler(this.OnOpenWebSite);
            // 
            // menuHelpDonate
            // 
            this.menuHelpDonate.Image           = global::ELLADOR.KeepMoney.Properties.Resources.m32;
            this.menuHelpDonate.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuHelpDonate.Name            = "menuHelpDonate";
            this.menuHelpDonate.Size            = new System.Drawing.Size(152, 38);
            this.menuHelpDonate.Text            = "捐助/支持";
            this.menuHelpDonate.Click           += new System.EventHandler(this.OnDonate);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name       = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size       = new System.Drawing.Size(149, 6);
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Image            = global::ELLADOR.KeepMoney.Properties.Resources.about32;
            this.menuHelpAbout.ImageScaling     = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuHelpAbout.Name             = "menuHelpAbout";
            this.menuHelpAbout.Size             = new System.Drawing.Size(152, 38);
            this.menuHelpAbout.Text             = "关于 KMoney";
            this.menuHelpAbout.Click            += new System.EventHandler(this.OnAboutMe);
            // 
            // toolStripTop
            // 
            this.toolStripTop.GripStyle         = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMenuMode,
            this.toolStripSeparator3,
            this.toolMenuSave,
            this.toolMenuPrint,
            this.toolStripSeparator2,
            this.toolMenuNewEntry,
            this.toolMenuBug,
            this.toolMenuCalc,
            this.toolMenuFilter,
            this.toolMenuImport,
            this.toolMenuScan,
            this.toolMenuAdsense});
            this.toolStripTop.Location          = new System.Drawing.Point(0, 0);
            this.toolStripTop.Name              = "toolStripTop";
            this.toolStripTop.ShowItemToolTips  = false;
            this.toolStripTop.Size              = new System.Drawing.Size(784, 51);
            this.toolStripTop.TabIndex          = 6;
            this.toolStripTop.Text              = "toolStrip2";
            // 
            // toolMenuMode
            // 
            this.toolMenuMode.Enabled           = false;
            this.toolMenuMode.Image             = global::ELLADOR.KeepMoney.Properties.Resources.mode_32;
            this.toolMenuMode.ImageScaling      = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMenuMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuMode.Name              = "toolMenuMode";
            this.toolMenuMode.Size              = new System.Drawing.Size(39, 48);
            this.toolMenuMode.Text              = "Money";
            this.toolMenuMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolMenuMode.MouseDown         += new System.Windows.Forms.MouseEventHandler(this.OnChangedMode);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin     = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator3.Name       = "toolStripSeparator3";
            this.toolStripSeparator3.Size       = new System.Drawing.Size(6, 51);
            // 
            // toolMenuSave
            // 
            this.toolMenuSave.Enabled           = false;
            this.toolMenuSave.Image             = global::ELLADOR.KeepMoney.Properties.Resources.save_32;
            this.toolMenuSave.ImageAlign        = System.Drawing.ContentAlignment.TopCenter;
            this.toolMenuSave.ImageScaling      = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMenuSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuSave.Name              = "toolMenuSave";
            this.toolMenuSave.Size              = new System.Drawing.Size(36, 48);
            this.toolMenuSave.Text              = "保存";
            this.toolMenuSave.TextAlign         = System.Drawing.ContentAlignment.BottomCenter;
            this.toolMenuSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolMenuSave.Click             += new System.EventHandler(this.OnSaveKMD);
            // 
            // toolMenuPrint
            // 
            this.toolMenuPrint.Image            = global::ELLADOR.KeepMoney.Properties.Resources.print_32;
            this.toolMenuPrint.ImageAlign       = System.Drawing.ContentAlignment.TopCenter;
            this.toolMenuPrint.ImageScaling     = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMenuPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuPrint.Name             = "toolMenuPrint";
            this.toolMenuPrint.Size             = new System.Drawing.Size(36, 48);
            this.toolMenuPrint.Text             = "打印";
            this.toolMenuPrint.TextAlign        = System.Drawing.ContentAlignment.BottomCenter;
            this.toolMenuPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolMenuPrint.Click            += new System.EventHandler(this.OnPrint);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin     = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator2.Name       = "toolStripSeparator2";
            this.toolStripSeparator2.Size       = new System.Drawing.Size(6, 51);
            // 
            // toolMenuNewEntry
            // 
            this.toolMenuNewEntry.Image         = global::ELLADOR.KeepMoney.Properties.Resources.new_32;
            this.toolMenuNewEntry.ImageScaling  = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMenuNewEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuNewEntry.Margin        = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolMenuNewEntry.Name          = "toolMenuNewEntry";
            this.toolMenuNewEntry.Size          = new System.Drawing.Size(36, 48);
            this.toolMenuNewEntry.Text          = "新增";
            this.toolMenuNewEntry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolMenuNewEntry.Click         += new System.EventHandler(this.OnNewEntryButtonClick);
            // 
            // toolMenuBug
            // 
            this.toolMenuBug.Alignment          = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolMenuBug.Image              = global::ELLADOR.KeepMoney.Properties.Resources.contact_32;
            this.toolMenuBug.ImageScaling       = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMenuBug.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuBug.Margin             = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolMenuBug.Name               = "toolMenuBug";
            this.toolMenuBug.Size               = new System.Drawing.Size(57, 48);
            this.toolMenuBug.Text               = "联系作者";
            this.toolMenuBug.TextImageRelation  = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolMenuBug.Click              += new System.EventHandler(this.OnSendMail);
            // 
            // toolMenuCalc
            // 
            this.toolMenuCalc.Alignment         = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolMenuCalc.Image             = global::ELLADOR.KeepMoney.Properties.Resources.calc_32;
            this.toolMenuCalc.ImageAlign        = System.Drawing.ContentAlignment.TopCenter;
            this.toolMenuCalc.ImageScaling      = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMenuCalc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuCalc.Name              = "toolMenuCalc";
            this.toolMenuCalc.Size              = new System.Drawing.Size(45, 48);
            this.toolMenuCalc.Text              = "计算器";
            this.toolMenuCalc.TextAlign         = System.Drawing.ContentAlignment.BottomCenter;
            this.toolMenuCalc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolMenuCalc.Click             += new System.EventHandler(this.OnShowCalcForm);
            // 
            // toolMenuFilter
            // 
            this.toolMenuFilter.Alignment       = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolMenuFilter.AutoToolTip     = true;
            this.toolMenuFilter.BorderStyle     = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolMenuFilter.Margin          = new System.Windows.Forms.Padding(1, 0, 10, 0);
            this.toolMenuFilter.Name            = "toolMenuFilter";
            this.toolMenuFilter.ShortcutsEnabled= false;
            this.toolMenuFilter.Size            = new System.Drawing.Size(200, 51);
            // Mono sizes the box to its text (0 wide when empty); the text box's limits keep 200.
            this.toolMenuFilter.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.toolMenuFilter.TextBox.MaximumSize = new System.Drawing.Size(200, 0);
            this.toolMenuFilter.ToolTipText     = "请输入筛选字符";
            this.toolMenuFilter.TextChanged     += new System.EventHandler(this.OnListViewEntryFilter);
            // 
            // toolMenuImport
            // 
            this.toolMenuImport.Image           = global::ELLADOR.KeepMoney.Properties.Resources.import_32;
            this.toolMenuImport.ImageScaling    = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMenuImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuImport.Margin          = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolMenuImport.Name            = "toolMenuImport";
            this.toolMenuImport.Size            = new System.Drawing.Size(36, 48);
            this.toolMenuImport.Text            = "导入";
            this.toolMenuImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolMenuImport.Click           += new System.EventHandler(this.OnImportData);
            // 
            // toolMenuScan
            // 
            this.toolMenuScan.Image             = global::ELLADOR.KeepMoney.Properties.Resources.scan_32;
            this.toolMenuScan.ImageScaling      = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolMenuScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMenuScan.Margin            = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolMenuScan.Name              = "toolMenuScan";
            this.toolMenuScan.Size              = new System.Drawing.Size(36, 48);
            this.toolMenuScan.Text              = "扫描";
            this.toolMenuScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolMenuScan.Click             += new System.EventHandler(this.OnScanData);
            // 
            // toolMenuAdsense
            // 
            this.toolMenuAdsense.Font           = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.toolMenuAdsense.ForeColor      = Color.DodgerBlue;
            this.toolMenuAdsense.Margin         = new System.Windows.Forms.Padding(50, 1, 0, 2);
            this.toolMenuAdsense.Name           = "toolMenuAdsense";
            this.toolMenuAdsense.Size           = new System.Drawing.Size(89, 48);
            this.toolMenuAdsense.Text           = "~@^_^@~";
            this.toolMenuAdsense.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnAdsenseClick);
            this.toolMenuAdsense.MouseDown      += new System.Windows.Forms.MouseEventHandler(this.OnAdsenseMouseDown);
            this.toolMenuAdsense.MouseEnter     += new System.EventHandler(this.OnAdsenseEnter);
            this.toolMenuAdsense.MouseLeave     += new System.EventHandler(this.OnAdsenseLeave);
            // 
            // splitContainerCenter
            // 
            this.splitContainerCenter.Dock      = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerCenter.FixedPanel= System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerCenter.Location  = new System.Drawing.Point(0, 0);
            this.splitContainerCenter.Name      = "splitContainerCenter";
            this.splitContainerCenter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerCenter.Panel1
            // 
            this.splitContainerCenter.Panel1.Controls.Add(this.listViewEntry);
            // 
            // splitContainerCenter.Panel2
            // 
            this.splitContainerCenter.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainerCenter.Panel2.Controls.Add(this.chartPanel1);
            this.splitContainerCenter.Panel2.Controls.Add(this.chartPanel2);
            this.splitContainerCenter.Panel2.Controls.Add(this.chartPanelBottom);
            this.splitContainerCenter.Size      = new System.Drawing.Size(435, 510);
            this.splitContainerCenter.SplitterDistance = 192;
            this.splitContainerCenter.TabIndex  = 11;
            // 
            // chartPanel1
            // 
            chartArea1.Name                     = "Default";
            this.chartPanel1.ChartAreas.Add(chartArea1);
            legend1.Name                        = "Legend1";
            this.chartPanel1.Legends.Add(legend1);
            this.chartPanel1.Location           = new System.Drawing.Point(0, 0);
            this.chartPanel1.Name               = "chartPanel1";
            series1.ChartArea                   = "Default";
            series1.Legend                      = "Legend1";
            series1.Name                        = "Income";
            this.chartPanel1.Series.Add(series1);
            this.chartPanel1.Size               = new System.Drawing.Size(161, 115);
            this.chartPanel1.TabIndex           = 0;
            // 
            // chartPanel2
            // 
            chartArea2.Name                     = "Default";
            this.chartPanel2.ChartAreas.Add(chartArea2);
            legend2.Name                        = "Legend1";
            this.chartPanel2.Legends.Add(legend2);
            this.chartPanel2.Location           = new System.Drawing.Point(284, 0);
            this.chartPanel2.Name               = "chartPanel2";
            series2.ChartArea                   = "Default";
            series2.Legend                      = "Legend1";
            series2.Name                        = "Expense";
            this.chartPanel2.Series.Add(series2);
            this.chartPanel2.Size               = new System.Drawing.Size(151, 115);
            this.chartPanel2.TabIndex           = 2;
            this.chartPanel2.Text               = "chart1";
            // 
            // chartPanelBottom
            // 
            this.chartPanelBottom.Controls.Add(this.linkLabelRepayment);
            this.chartPanelBottom.Controls.Add(this.linkLabelLoan);
            this.chartPanelBottom.Controls.Add(this.linkLabelCredit);
            this.chartPanelBottom.Controls.Add(this.linkLabelBalance);
            this.chartPanelBottom.Controls.Add(this.label10);
            this.chartPanelBottom.Controls.Add(this.label9);
            this.chartPanelBottom.Controls.Add(this.label8);
            this.chartPanelBottom.Controls.Add(this.label7);
            this.chartPanelBottom.Location      = new System.Drawing.Point(0, 211);
            this.chartPanelBottom.Name          = "chartPanelBottom";
            this.chartPanelBottom.Size          = new System.Drawing.Size(161, 103);
            this.chartPanelBottom.TabIndex      = 3;
            this.chartPanelBottom.Visible       = false;
            // 
            // linkLabelRepayment
            // 
            this.linkLabelRepayment.AutoSize    = true;
            this.linkLabelRepayment.Location    = new System.Drawing.Point(64, 79);
            this.linkLabelRepayment.Name        = "linkLabelRepayment";
            this.linkLabelRepayment.Size        = new System.Drawing.Size(11, 12);
            this.linkLabelRepayment.TabIndex    = 7;
            this.linkLabelRepayment.TabStop     = true;
            this.linkLabelRepayment.Text        = "0";
            this.linkLabelRepayment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRepayment_LinkClicked);
            // 
            // linkLabelLoan
            // 
            this.linkLabelLoan.AutoSize         = true;
            this.linkLabelLoan.Location         = new System.Drawing.Point(64, 57);
            this.linkLabelLoan.Name             = "linkLabelLoan";
            this.linkLabelLoan.Size             = new System.Drawing.Size(11, 12);
            this.linkLabelLoan.TabIndex         = 6;
            this.linkLabelLoan.TabStop          = true;
            this.linkLabelLoan.Text             = "0";
            this.linkLabelLoan.LinkClicked      += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLoan_LinkClicked);
            // 
            // linkLabelCredit
            // 
            this.linkLabelCredit.AutoSize       = true;
            this.linkLabelCredit.Location       = new System.Drawing.Point(64, 32);
            this.linkLabelCredit.Name           = "linkLabelCredit";
            this.linkLabelCredit.Size           = new System.Drawing.Size(11, 12);
            this.linkLabelCredit.TabIndex       = 5;
            this.linkLabelCredit.TabStop        = true;
            this.linkLabelCredit.Text           = "0";
            this.linkLabelCredit.LinkClicked    += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCredit_LinkClicked);
            // 
            // linkLabelBalance
            // 
            this.linkLabelBalance.AutoSize      = true;
            this.linkLabelBalance.Location      = new System.Drawing.Point(64, 10);
            this.linkLabelBalance.Name          = "linkLabelBalance";
            this.linkLabelBalance.Size          = new System.Drawing.Size(11, 12);
            this.linkLabelBalance.TabIndex      = 4;
            this.linkLabelBalance.TabStop       = true;
            this.linkLabelBalance.Text          = "0";
            this.linkLabelBalance.LinkClicked   += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBalance_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize               = true;
            this.label10.Location               = new System.Drawing.Point(9, 79);
            this.label10.Name                   = "label10";
            this.label10.Size                   = new System.Drawing.Size(35, 12);
            this.label10.TabIndex               = 3;
            this.label10.Text                   = "借款:";
            // 
            // label9
            // 
            this.label9.AutoSize                = true;
            this.label9.Location                = new System.Drawing.Point(9, 57);
            this.label9.Name                    = "label9";
            this.label9.Size                    = new System.Drawing.Size(35, 12);
            this.label9.TabIndex                = 2;
            this.label9.Text                    = "贷款:";
            // 
            // label8
            // 
            this.label8.AutoSize                = true;
            this.label8.Location                = new System.Drawing.Point(9, 32);
            this.label8.Name                    = "label8";
            this.label8.Size                    = new System.Drawing.Size(47, 12);
            this.label8.TabIndex                = 1;
            this.label8.Text                    = "信用额:";
            // 
            // label7
            // 
            this.label7.AutoSize                = true;
            this.label7.Location                = new System.Drawing.Point(9, 10);
            this.label7.Name                    = "label7";
            this.label7.Size                    = new System.Drawing.Size(35, 12);
            this.label7.TabIndex                = 0;
            this.label7.Text                    = "现金:";
            // 
            // splitContainerLeft
            // 
            this.splitContainerLeft.Dock        = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLeft.FixedPanel  = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLeft.Location    = new System.Drawing.Point(0, 51);
            this.splitContainerLeft.Name        = "splitContainerLeft";
            // 
            // splitContainerLeft.Panel1
            // 
            this.splitContainerLeft.Panel1.Controls.Add(this.panelLeft);
            // 
            // splitContainerLeft.Panel2
            // 
            this.splitContainerLeft.Panel2.Controls.Add(this.splitContainerCenter);
            this.splitContainerLeft.Size        = new System.Drawing.Size(625, 510);
            this.splitContainerLeft.SplitterDistance = 186;
            this.splitContainerLeft.TabIndex    = 12;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::ELLADOR.KeepMoney.Properties.Resources.nv;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(784, 585);
            this.Controls.Add(this.splitContainerLeft);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.toolStripTop);
            this.Controls.Add(this.toolStripBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(750, 38);
            this.Name = "MainForm";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "KMoney";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            this.Load += new System.EventHandler(MainForm_Load);
            this.Move += new System.EventHandler(MainForm_Move);
            this.toolStripBottom.ResumeLayout(false);
            this.toolStripBottom.PerformLayout();
            this.contextMenuStripNotify.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listViewEntry)).EndInit();
            this.panelRight.ResumeLayout(false);
            this.subPanelListRight.ResumeLayout(false);
            this.xPanderPanelNewEntry.ResumeLayout(false);
            this.xPanderPanelNewEntry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEntryMoney)).EndInit();
            this.xPanderPanelSearch.ResumeLayout(false);
            this.xPanderPanelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDetailEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDetailStart)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.contextMenuStripMain.ResumeLayout(false);
            this.toolStripTop.ResumeLayout(false);
            this.toolStripTop.PerformLayout();
            this.splitContainerCenter.Panel1.ResumeLayout(false);
            this.splitContainerCenter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerCenter)).EndInit();
            this.splitContainerCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPanel2)).EndInit();
            this.chartPanelBottom.ResumeLayout(false);
            this.chartPanelBottom.PerformLayout();
            this.splitContainerLeft.Panel1.ResumeLayout(false);
            this.splitContainerLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).EndInit();
            this.splitContainerLeft.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            // Attached after the layout resumes, so the font scaling done there does not
            // overwrite the saved window size before it is applied.
            this.SizeChanged += new System.EventHandler(OnFormSizeChanged);

        }
        #endregion
    }
}

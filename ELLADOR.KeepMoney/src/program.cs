/*
 * Starts the desktop money-keeping application and holds its shared state. Main either runs one
 * command-line task through LoadArgs and ends, or does a normal start: it hands over to a pending
 * updater if there is one, sets up UI exception handling, icons, configuration, translation and
 * data formats, and then runs the main window if no other instance holds the named mutex. The
 * loaded configuration, translation, icon list, data-format list, main window and shown billing
 * date are static fields that other code reads through the properties here. Configuration has to
 * load before translation and first-run defaults, since both read it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ELLADOR.Translation;
using ELLADOR.Utility;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;
using ELLADOR.KeepMoney.Forms;

namespace ELLADOR.KeepMoney
{
    static class Program
    {
        /// <summary>
        /// Filled by LoadKMDataFormat; the KMDataFormat property returns this same list, not a
        /// copy.
        /// </summary>
        private static List<IDataFormat> kmDataFormat = new List<IDataFormat>();
        private static ImageList imagesList;
        private static Translate translation = new Translate();
        private static AppConfigEx appConfig = new AppConfigEx();
        private static MainForm mainform = null;
        /// <summary>
        /// Computed once, from the current year and month, when the class initializes; afterwards
        /// it changes only through YearShown.
        /// </summary>
        private static DateTime yearShown = DateTimeUtil.CalculateTheBillingDate(DateTime.Now.Year, DateTime.Now.Month);


        public static List<IDataFormat> KMDataFormat
        {
            get { return Program.kmDataFormat; }
        }

        #region 程序控制

        public static bool SaveKMD
        {
            // Writes straight to the main window's save menu item, so it may only be set after
            // Main has assigned mainform.
            set { mainform.toolMenuSave.Enabled = value; }
        }

        public static ImageList ImagesList
        {
            get { return imagesList; }
        }
        public static Translate Translation
        {
            get { return Program.translation; }
        }

        public static AppConfigEx AppConfig
        {
            get { return Program.appConfig; }
        }
        public static MainForm TheMainForm
        {
            get { return mainform; }
        }

        public static DateTime YearShown
        {
            get { return Program.yearShown; }
            set { Program.yearShown = value; }
        }


        #endregion




        [STAThread]
        static void Main(string[] args)
        {
 			//处理参数
            if (args.Length > 0)
            {
                // Any argument count above zero takes this path, so the window is never shown and
                // nothing else is loaded in this run.
                LoadArgs(args);
                return ;
            }

            //加载升级程序
            UpdateSoftware();

            //标准启动
            Application.EnableVisualStyles();
            // Must come before the first window is created, which is why it sits ahead of every
            // form-related step.
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception that leaves a UI event handler is shown, and the program goes on.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            //初始化图标列表
            InitImagesList();

            //加载配置文件
            appConfig = AppSerializer.LoadConfig();

            // 加载语言
            LoadTranslation();

            //加载数据格式
            LoadKMDataFormat();



            //如果文件在最近打开列表里没有任何记录，首次启动的时候
            if (appConfig.App.FileOpenRecords.Count == 0)
                LoadedConfigurationFileForTheFirstTime();

            // True only when this call created the named mutex, that is, when no other running
            // instance holds it.
            bool allowRun;
            //创建/获取互斥句柄
            Mutex mutex = new Mutex(true, Application.ProductName, out allowRun);
            if (allowRun)
            {
                // Drops ownership right away; the named mutex object lasts as long as this handle
                // is open, and that is what a second start detects.
                mutex.ReleaseMutex();
                //加载并启动主窗体
                mainform = new MainForm();

                // 检测更新新版本
                ThreadPool.QueueUserWorkItem(new WaitCallback(CheckUpdate));
                // Blocks until the main window closes; the update check runs at the same time on a
                // thread-pool thread.
                Application.Run(mainform);
                // A second start finds the open mutex, so it is kept until the window closes.
                GC.KeepAlive(mutex);
            }
            else
            {//发送窗体显示消息
                mainform.Show();
            }
            
            //清理
            CleanUp();
        }








        /// <summary>
        /// 处理启动参数
        /// </summary>
        /// <param name="args"></param>
        private static void LoadArgs(string[] args)
        {
            // Only the first argument picks the task; the second is read only by Compress.
            string argString = args[0];

            // Strips a single leading dash, so "-?" and "?" reach the same case. Matching is
            // case-sensitive, so "compress" falls to the error.
            if (argString.StartsWith("-"))
                argString = argString.Remove(0, 1);

            switch (argString)
            {
                case "?"://显示命令行帮助
                    ArgsUtil.Help();
                    return;

                case "Compress"://文件压缩
                    // Compress expects the file path in a second argument. If it is missing, the
                    // argument error is shown.
                    if (args.Length < 2) goto default;
                    ArgsUtil.CompressFolder(args[1]);
                    return;

                case "Decompress":
                    // Always unpacks the update folder under the application path, whatever other
                    // arguments follow.
                    ArgsUtil.DecompressFolder(AppDefines.appPath + "update");
                    return;

                case "LanToLng":
                    // The language folder is passed in whole, so both conversions work on that
                    // folder, not on single files.
                    ArgsUtil.LanToLng(AppDefines.languagePath);
                    return;

                case "LanToXml":
                    ArgsUtil.LanToXml(AppDefines.languagePath);
                    return;

                default:
                    MessageBox.Show("参数错误,请输入 keepmoney -? 查看列表");
                    return;
            }
        }











        #region 功能


        private static void UpdateSoftware()
        {
            // update 中有升级包时生成并启动升级程序, 本程序随即结束, 以便升级程序替换它的文件
            if (Directory.Exists(AppDefines.appPath + "update") && Directory.GetFiles(AppDefines.appPath + "update", "*.gz").Length > 0)
            {
                BuildUpdateSoftExe();
                // The new process gets this process's id as its only argument.
                System.Diagnostics.Process.Start(AppDefines.appPath + "updatesoft.exe", System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
                // Ends at once with code 0, so none of the later start-up steps in Main run.
                Environment.Exit(0);
            }
        }





        /// <summary>
        /// 检测新版本
        /// </summary>
        private static void CheckUpdate(object o)
        {
            //定义待更新的组件列表
            List<UpdateComponentInfo> ucil = new List<UpdateComponentInfo>();
            // The running assembly's version string goes through StrUtil.GetVersion before the
            // comparison; the name, check address and last text are the component's details.
            ucil.Add(new UpdateComponentInfo("KeepMoney", StrUtil.GetVersion(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()), @"http://www.app-site.example/download/version.xml", @"KMoney"));

            // The third argument is passed as null.
            UpdateComponent uc = new UpdateComponent(ucil, @"http://www.app-site.example/download/version.xml", null);

            //如果有更新
            if (uc.CheckIfUpdateIsAvailThenInstall())
                //弹出泡泡
                // Shown on the window's thread: a balloon made on this worker thread is never drawn.
                mainform.BeginInvoke((MethodInvoker)delegate { mainform.notifyIcon1.ShowBalloonTip(30000, "(*^◎^*)", "新版本已发布,请登陆官网下载更新", ToolTipIcon.Info); });

        }

        /// <summary>
        /// 创建升级exe
        /// </summary>
        private static void BuildUpdateSoftExe()
        {
            //创建c#系统
            Microsoft.CSharp.CSharpCodeProvider codeProvider = new Microsoft.CSharp.CSharpCodeProvider();
            // 设置参数
            System.CodeDom.Compiler.CompilerParameters parameters = new System.CodeDom.Compiler.CompilerParameters();
            //输出文件名称
            parameters.OutputAssembly = AppDefines.appPath + "updatesoft.exe";
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.WarningLevel = 3;
            // Builds an executable rather than a library, and GenerateInMemory false writes it to
            // OutputAssembly, because UpdateSoftware starts it as its own process from that path.
            parameters.GenerateExecutable = true;
            parameters.GenerateInMemory = false;

            // The updater's source text comes from the embedded resource UpdateSoftSource and is
            // compiled with System.dll as its only reference.
            System.CodeDom.Compiler.CompilerResults results = codeProvider.CompileAssemblyFromSource(parameters, global::ELLADOR.KeepMoney.Properties.Resources.UpdateSoftSource);

            // Each compiler error is joined into one message under a localized heading; warnings
            // at level 3 are counted in Errors too, so they also trigger the message.
            if (results.Errors.Count > 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(Util.LanguageUtil.升级程序生成出错 + "！！！\r\n\r\n");
                foreach (System.CodeDom.Compiler.CompilerError ce in results.Errors)
                    sb.Append(ce.ToString() + "\r\n");
                MessageBox.Show(sb.ToString(), "-_-#");
            }
        }


        /// <summary>
        /// 初始化,程序加载，大项的图片
        /// </summary>
        private static void InitImagesList() {
            // Images are added without keys, so they can only be reached by position: folder32 is
            // index 0 and alert_32 is index 27. Adding an image anywhere but the end shifts the
            // index of every image after it.
            imagesList = new System.Windows.Forms.ImageList();
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.folder32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.dollar12_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.dollar2_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.dollar3_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.dollar4_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.dollar5_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.m1_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.m2_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.m32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.m4_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.rmb1_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.pig32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.pig1_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.pig2_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.cat1_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.cat2_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.cat3_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.box1_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.contact_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.box3_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.box4_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.ba5_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.ba6_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.bag2_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.bag3_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.bag4_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.house_32);
            imagesList.Images.Add(global::ELLADOR.KeepMoney.Properties.Resources.alert_32);
            }

        /// <summary>
        /// Shows the message of an exception that left a UI event handler.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Only the exception's message is shown, under AppDefines.fullName, and the stack
            // trace is dropped.
            MessageBox.Show(e.Exception.Message, AppDefines.fullName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 第一次加载配置文件时的默认设置
        /// </summary>
        private static void LoadedConfigurationFileForTheFirstTime()
        {
            // Default window position and size, written into the configuration that was just
            // loaded; they apply only when the list of recently opened files is empty.
            appConfig.MainForm.X = 49;
            appConfig.MainForm.Y = 69;
            appConfig.MainForm.Width = 780;
            appConfig.MainForm.Height = 548;
            appConfig.Money.ShowMinus = true;
            appConfig.Money.ShowPlus = true;

            appConfig.MainForm.ListViewEntryColumns.Clear();
            // Builds six list columns from the enum values 0 to 5 via Enum.Parse on the number
            // text, each with empty header text and width 80.
            for (int i = 0; i < 6; ++i)
                appConfig.MainForm.ListViewEntryColumns.Add(new AceColumn((AceColumnType)Enum.Parse(typeof(AceColumnType), i.ToString()), string.Empty, 80));
            // Adds KMtest to the plugin auto-run list; because the list is not cleared first, it
            // is added again on every run that finds no open records.
            appConfig.Plugins.AutoRun.Add(@"KMtest");

            // This opens the feature page in the default browser, on first run only; a failed
            // open (no browser on the system) does not stop the start.
            try { System.Diagnostics.Process.Start("http://www.app-site.example/help/feature.html"); }
            catch (System.ComponentModel.Win32Exception) { }
        }















        /// <summary>
        /// 显示提示窗口
        /// </summary>
        /// <param name="container"></param>
        /// <param name="promptControl"></param>
        /// <param name="prompText"></param>
        public static void ShowPromptForm(System.ComponentModel.IContainer container, Control promptControl,string prompText) {
            // When the user has turned prompts off, nothing is created.
            if (!appConfig.App.DisplayThePromptForm) return;
            // A null container is replaced with a new one, so the tooltip still has an owner that
            // disposes it.
            if (container == null) container = new System.ComponentModel.Container(); 
            // Every call creates a new balloon tooltip; none is reused for a control that already
            // has a prompt.
            ELLADOR.Controls.BallonToolTip balloonToolTip = new ELLADOR.Controls.BallonToolTip(container);
            balloonToolTip.SetToolTip(promptControl, prompText);
            balloonToolTip.Active = true;
        }

        /// <summary>
        /// 清理
        /// </summary>
        private static void CleanUp() { }

        /// <summary>
        /// 加载用户选择的语言软件
        /// </summary>
        
        public static void LoadTranslation()
        {
            // Only a non-default language needs a file; otherwise the Translate built when the
            // class initialized stays in use.
            if (appConfig.App.Language == AppDefines.defaultLanguage)//不是中文则需要加载，中文就不考虑了
                return;
            //得到路径 
            String path = AppDefines.languagePath + appConfig.App.Language + ".lng";
            //判断文件是否存在
            if (System.IO.File.Exists(path))
                translation = Translate.LoadFromFile(path);//读取语言文件
            else
                System.Windows.Forms.MessageBox.Show(LanguageUtil.语言文件加载失败);
        }

        /// <summary>
        /// 加载系统支持的KMD数据文件格式
        /// </summary>
        private static void LoadKMDataFormat()
        {
            //XML格式
            kmDataFormat.Add(new DataFormatXML());
            //广发银行信用卡 CSV 格式
            kmDataFormat.Add(new DataFormatGDB());
        }

        #endregion
    }
}

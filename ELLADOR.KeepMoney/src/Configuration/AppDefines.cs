/*
 * Holds the application's fixed settings (name, version, file filter, date formats, hotkey ids,
 * plugin product name, key rounds and web addresses) plus folder and file paths worked out at run
 * time from the program's base directory. Two nested classes open web pages by joining a page tag
 * onto the site address.
 */
using System;
using System.Drawing;
using ELLADOR.Utility;

namespace ELLADOR.KeepMoney.Configuration {
    public sealed class AppDefines {
        public const string defaultLanguage = "简体中文";
        public const string kmoneyInstructions = "KeepMoney 简单、开源、免费的个人账务管理软件";
        public const string kmdFilter = "KMoney数据(*.kmd)|*.kmd";
        public const string version = "5.0.0.121010";
        public const string fullName = "KeepMoney";
        public const string shortName = "KMoney";
        public const string dateFormat_yyyyMMdd = "yyyyMMdd";
        public const string dateFormat_yyyy_MM = "yyyy-MM";
        public const string dateFormat_yyyy_MM_dd = "yyyy-MM-dd";
        public const string PluginProductName = "PluginForKeepMoney";
        public const ulong DefaultKeyEncryptionRounds = 6000;
        public const int hotkeyNewEntry = 0x151808;
        public const int hotkeyShowMainForm = 0x151809;
        public const int InvalidWindowValue = 500;

        public const string webSite = "http://www.homebudget.example";
        public const string Acknowledgements = "http://www.homebudget.example";
        public const string declare = "http://www.homebudget.example/help/feature.html";
        public const string VersionUrl = "http://www.homebudget.example/download/version.xml";
        public const string UpdateUrl = "http://www.homebudget.example/download/version.xml";
        /// <summary>
        /// ads url.
        /// </summary>
        public const string AdsenseUrl = "http://www.homebudget.example/download/adsense.xml";

        /// <summary>
        /// Starts empty and is the only mutable string here that is not derived from appPath.
        /// </summary>
        public static string exchangeDay = string.Empty;
        /// <summary>
        /// Static initializers run in declaration order, so appPath must stay above the paths built
        /// from it. Each path appends its relative part straight onto appPath with no separator
        /// added, then passes through UrlUtil.ConvertSeparators, once, on first use of the class.
        /// </summary>
        public static string appPath = AppDomain.CurrentDomain.BaseDirectory;
        public static string gtdBackgroupImage = UrlUtil.ConvertSeparators(appPath + @"Resources\gtd.png");
        public static string billDirectory = UrlUtil.ConvertSeparators(appPath + @"BillStyle\");
        public static string msgVoice = UrlUtil.ConvertSeparators(appPath + @"voice\newmsg.mp3");
        public static string languagePath = UrlUtil.ConvertSeparators(appPath + @"language\");
        public static string stylePath = UrlUtil.ConvertSeparators(appPath + @"PrintStyle\");

        public static readonly Color ColorEditError = Color.FromArgb(0xFF, 0xC0, 0xC0);

        public sealed class WebSite {
            public const string DonationsUrl = "donate.html";
            public const string pluginUrl = "plugin.html";
            public const string languageUrl = "language.html";
            public const string downloadUrl = "download.html";

            /// <summary>
            /// Builds the address as webSite, a slash, then tag, so tag should be a relative page
            /// name such as the constants above. Process.Start hands it to the shell to open.
            /// </summary>
            public static void Show(string tag) {
                System.Diagnostics.Process.Start(AppDefines.webSite + "/" + tag);
            }
        }

        public sealed class HelpTopic {
            public const string NoFormat = "KMDataFormat.html#NoFormat";
            public const string FileInWeb = "dataFile.html";
            /// <summary>
            /// Same join under the help path. A tag may carry a fragment, as NoFormat does.
            /// </summary>
            public static void Show(string tag) {
                System.Diagnostics.Process.Start(AppDefines.webSite + @"/help/use/" + tag);
            }
        }
    }
}

/*
 * Holds the application's user settings as a plain object for System.Xml.Serialization. Each
 * setting is a public get/set property over a private field. The field initializers are the
 * defaults an instance keeps when the serialized form leaves an element out. AceFileOpenRecord
 * pairs a file path with a group id, and LanguageForm writes the chosen row's display text into
 * Language.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


using ELLADOR.Utility;

namespace ELLADOR.KeepMoney.Configuration
{
    public class AceApplication
    {
        public bool EncryptionData
        {
            get { return encryption; }
            set { encryption = value; }
        }

        public bool FirstDayIsSunday
        {
            get { return firstDayIsSunday; }
            set { firstDayIsSunday = value; }
        }

        public string DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public string UrlName
        {
            get { return urlName; }
            set { urlName = value; }
        }

        public string UrlPwd
        {
            get { return urlPwd; }
            set { urlPwd = value; }
        }

        public bool DisplayThePromptForm
        {
            get { return displayThePromptForm; }
            set { displayThePromptForm = value; }
        }

        public bool DisplayTheLoginForm
        {
            get { return displayTheLoginForm; }
            set { displayTheLoginForm = value; }
        }

        public bool EnablAlertMessage
        {
            get { return enableAlertMessage; }
            set { enableAlertMessage = value; }
        }

        public bool AutoRun
        {
            get { return autoRun; }
            set { autoRun = value; }
        }

        public ulong HotkeyEntry
        {
            get { return hotkeyEntry; }
            set { hotkeyEntry = value; }
        }

        public ulong HotkeyForm
        {
            get { return hotkeyForm; }
            set { hotkeyForm = value; }
        }

        public bool ShowOverdueData
        {
            get { return showOverdueData; }
            set { showOverdueData = value; }
        }

        /// <summary>
        /// Each list element is written as a FileOpenRecord element, and this item name takes the
        /// place of the Record type name that AceFileOpenRecord declares for itself.
        /// </summary>
        [XmlArrayItem("FileOpenRecord")]
        public List<AceFileOpenRecord> FileOpenRecords
        {
            get { return fileOpenRecord; }
            set { fileOpenRecord = value; }
        }

        private bool encryption = true;
        private bool firstDayIsSunday = false;
        /// <summary>
        /// This is a .NET custom format string: the date, then two spaces, then the full weekday
        /// name.
        /// </summary>
        private string dateFormat = "yyyy-MM-dd  dddd";
        /// <summary>
        /// LanguageForm compares this value with the text of a list row, so it holds a language's
        /// display name rather than a file path.
        /// </summary>
        private string language = AppDefines.defaultLanguage;

        private string urlName = string.Empty;
        private string urlPwd = string.Empty;
        private bool displayThePromptForm = true;
        private bool displayTheLoginForm = true;
        private bool enableAlertMessage = true;
        private bool autoRun = false;
        /// <summary>
        /// The Keys flags are OR'd and widened to ulong, so modifiers and key code share one value:
        /// Control (0x20000) | Alt (0x40000) | N (0x4E) gives 0x6004E.
        /// </summary>
        private ulong hotkeyEntry = ((ulong)(System.Windows.Forms.Keys.Control |
            System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.N));
        private ulong hotkeyForm = ((ulong)(System.Windows.Forms.Keys.Control |
            System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F));
        private bool showOverdueData = false;

        /// <summary>
        /// A newly constructed instance starts with an empty list rather than null, so reading
        /// FileOpenRecords yields a list even before any record is added.
        /// </summary>
        private List<AceFileOpenRecord> fileOpenRecord = new List<AceFileOpenRecord>();
    }

    [XmlType(TypeName = "Record")]
    public sealed class AceFileOpenRecord
    {
        public int LastSelectedGroupId
        {
            get { return lastSelectedGroupId; }
            set { lastSelectedGroupId = value; }
        }

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        private int lastSelectedGroupId = 0;
        private string filePath = string.Empty;
    }
}

/*
 * Holds the main window's saved position, size and view switches, along with the entry-list column
 * descriptions, as a plain bag of settable values with first-start defaults. Every property is a
 * direct get and set over its field with no range check, so a negative or off-screen value is
 * stored as given, and any clamping has to happen where the values are used. The object keeps no
 * other state and needs no call order; a new instance already carries every default.
 */
using System.Collections.Generic;

namespace ELLADOR.KeepMoney.Configuration
{
    /// <summary>
    /// Main window layout and view options.
    /// </summary>
    public sealed class AceMainForm
    {
        /// <summary>
        /// Left edge of the window in pixels. Together with Y, Width and Height it gives the
        /// window's bounds, which on a first start are 49,69 at 780 by 548.
        /// </summary>
        private int x = 49;
        public int X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        private int y = 69;
        public int Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        private int width = 780;
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        private int height = 548;
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// Stored apart from the four bounds, and nothing here ties them together, so setting this
        /// does not change X, Y, Width or Height.
        /// </summary>
        private bool maximized = false;
        public bool Maximized
        {
            get
            {
                return maximized;
            }
            set
            {
                maximized = value;
            }
        }

        /// <summary>
        /// Width of the left (group) panel; fits the 780x548 window of the first start.
        /// </summary>
        private int leftPanelWidth = 160;
        public int LeftPanelWidth
        {
            get
            {
                return leftPanelWidth;
            }
            set
            {
                leftPanelWidth = value;
            }
        }

        /// <summary>
        /// Splitter distance of the centre panel, i.e. the height above the chart.
        /// </summary>
        private int chartHeight = 192;
        public int ChartHeight
        {
            get
            {
                return chartHeight;
            }
            set
            {
                chartHeight = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, so it is never null on a new instance, but the setter stores
        /// whatever it is given, null included. Each item carries its own display position in its
        /// ColumnIndex.
        /// </summary>
        private List<AceColumn> listViewEntryColumns = new List<AceColumn>();
        public List<AceColumn> ListViewEntryColumns
        {
            get
            {
                return listViewEntryColumns;
            }
            set
            {
                listViewEntryColumns = value;
            }
        }

        /// <summary>
        /// The property is spelled UItype, with a capital I, while its field and type are uiType
        /// and UiType; callers must use that spelling.
        /// </summary>
        private UiType uiType = UiType.Money;
        public UiType UItype
        {
            get
            {
                return uiType;
            }
            set
            {
                uiType = value;
            }
        }

        private bool showSubGroupEntry = true;
        public bool ShowSubGroupEntry
        {
            get
            {
                return showSubGroupEntry;
            }
            set
            {
                showSubGroupEntry = value;
            }
        }

        private bool displayMiniForm = false;
        public bool DisplayMiniForm
        {
            get
            {
                return displayMiniForm;
            }
            set
            {
                displayMiniForm = value;
            }
        }

        private bool displayGroups = false;
        public bool DisplayGroups
        {
            get
            {
                return displayGroups;
            }
            set
            {
                displayGroups = value;
            }
        }

        /// <summary>
        /// The three tray switches are independent fields. Only ShowInTaskBarAndTray starts true;
        /// MinimizeToTray and CloseToTray start false.
        /// </summary>
        private bool minimizeToTray = false;
        public bool MinimizeToTray
        {
            get
            {
                return minimizeToTray;
            }
            set
            {
                minimizeToTray = value;
            }
        }

        private bool showInTaskBarAndTray = true;
        public bool ShowInTaskBarAndTray
        {
            get
            {
                return showInTaskBarAndTray;
            }
            set
            {
                showInTaskBarAndTray = value;
            }
        }

        private bool closeToTray = false;
        public bool CloseToTray
        {
            get
            {
                return closeToTray;
            }
            set
            {
                closeToTray = value;
            }
        }

        private bool gridLine = false;
        public bool GridLine
        {
            get
            {
                return gridLine;
            }
            set
            {
                gridLine = value;
            }
        }

        /// <summary>
        /// Like every switch here, it only records the choice and does nothing else when set.
        /// </summary>
        private bool displaysTheFilePathInTheMainFormText = true;
        public bool DisplaysTheFilePathInTheMainFormText
        {
            get
            {
                return displaysTheFilePathInTheMainFormText;
            }
            set
            {
                displaysTheFilePathInTheMainFormText = value;
            }
        }
    }
}

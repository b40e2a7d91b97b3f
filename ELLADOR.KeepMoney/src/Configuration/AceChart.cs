/*
 * Holds chart display settings as read/write properties, each backed by a private field with a
 * default value. Every setter stores its value as given, with no checks and no change
 * notification, so a new instance reports the field defaults until a setter runs.
 */
namespace ELLADOR.KeepMoney.Configuration
{
    /// <summary>
    /// Chart display options. No value is range-checked here.
    /// </summary>
    public sealed class AceChart
    {
        private bool enable3D = false;
        public bool Enable3D
        {
            get
            {
                return enable3D;
            }
            set
            {
                enable3D = value;
            }
        }

        /// <summary>
        /// A new instance starts with ChartType.Line.
        /// </summary>
        private ChartType defaultChart = ChartType.Line;
        public ChartType DefaultChart
        {
            get
            {
                return defaultChart;
            }
            set
            {
                defaultChart = value;
            }
        }

        /// <summary>
        /// LineMode is the only flag here that starts as true; the other flags start as false.
        /// </summary>
        private bool lineMode = true;
        public bool LineMode
        {
            get
            {
                return lineMode;
            }
            set
            {
                lineMode = value;
            }
        }

        private bool hideZero = false;
        public bool HideZero
        {
            get
            {
                return hideZero;
            }
            set
            {
                hideZero = value;
            }
        }

        /// <summary>
        /// Only a flag is kept here; the amounts themselves are not changed by this class.
        /// </summary>
        private bool expensesDisplayedAsNegative = false;
        public bool ExpensesDisplayedAsNegative
        {
            get
            {
                return expensesDisplayedAsNegative;
            }
            set
            {
                expensesDisplayedAsNegative = value;
            }
        }

        /// <summary>
        /// Default 100 for both depths. No range is enforced here.
        /// </summary>
        private int pointDepth = 100;
        public int PointDepth
        {
            get
            {
                return pointDepth;
            }
            set
            {
                pointDepth = value;
            }
        }

        /// <summary>
        /// GapDepth starts at the same value as PointDepth but is stored separately, so setting one
        /// leaves the other unchanged.
        /// </summary>
        private int gapDepth = 100;
        public int GapDepth
        {
            get
            {
                return gapDepth;
            }
            set
            {
                gapDepth = value;
            }
        }
    }
}

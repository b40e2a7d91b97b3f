namespace ELLADOR.KeepMoney.Configuration
{
    /// <summary>
    /// Chart display options. No value is range-checked here.
    /// </summary>
    public sealed class AceChart
    {
        private bool d = false;
        public bool Enable3D
        {
            get
            {
                return d;
            }
            set
            {
                d = value;
            }
        }

        private ChartType ptype = ChartType.Line;
        public ChartType DefaultChart
        {
            get
            {
                return ptype;
            }
            set
            {
                ptype = value;
            }
        }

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

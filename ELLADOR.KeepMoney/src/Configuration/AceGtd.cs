namespace ELLADOR.KeepMoney.Configuration
{
    /// <summary>
    /// Task (Gtd) view options.
    /// </summary>
    public sealed class AceGtd
    {
        /// <summary>
        /// The default task view is the program's only one; MainForm sets this back to true.
        /// </summary>
        private bool defaultStyle = true;
        public bool DefaultStyle
        {
            get
            {
                return defaultStyle;
            }
            set
            {
                defaultStyle = value;
            }
        }

        private bool sortByDate = false;
        public bool SortByDate
        {
            get
            {
                return sortByDate;
            }
            set
            {
                sortByDate = value;
            }
        }

        private int calendarStyle = 0;
        public int CalendarStyle
        {
            get
            {
                return calendarStyle;
            }
            set
            {
                calendarStyle = value;
            }
        }

        /// <summary>
        /// 0 plain white, 1 the built-in picture, 2 the picture file AppDefines.gtdBackgroupImage.
        /// </summary>
        private int backgroundImage = 0;
        public int BackgroundImage
        {
            get
            {
                return backgroundImage;
            }
            set
            {
                backgroundImage = value;
            }
        }
    }
}

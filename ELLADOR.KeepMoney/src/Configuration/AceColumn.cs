using System.Windows.Forms;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Configuration
{
    /// <summary>
    /// One column of the entry list: its data type, key name, width, position and state.
    /// </summary>
    public sealed class AceColumn
    {
        public AceColumn()
        {
        }

        /// <summary>
        /// A new column is shown, and placed by the order of its type.
        /// </summary>
        public AceColumn(AceColumnType type, string columnName, int width)
        {
            this.type = type;
            this.columnName = columnName;
            this.width = width;
            this.columnIndex = (int)type;
        }

        private AceColumnType type = AceColumnType.Date;
        public AceColumnType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Key of the column in the list and in the column menu.
        /// </summary>
        private string columnName = string.Empty;
        public string ColumnName
        {
            get
            {
                return columnName;
            }
            set
            {
                columnName = value;
            }
        }

        private int width = 80;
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

        /// <summary>
        /// Display position in the list.
        /// </summary>
        private int columnIndex = 0;
        public int ColumnIndex
        {
            get
            {
                return columnIndex;
            }
            set
            {
                columnIndex = value;
            }
        }

        private bool show = true;
        public bool Show
        {
            get
            {
                return show;
            }
            set
            {
                show = value;
            }
        }

        /// <summary>
        /// True for the column the list is grouped and sorted by.
        /// </summary>
        private bool sort = false;
        public bool Sort
        {
            get
            {
                return sort;
            }
            set
            {
                sort = value;
            }
        }

        /// <summary>
        /// Caption of the column in the current language.
        /// </summary>
        public string GetDisplayName()
        {
            switch (type)
            {
                case AceColumnType.Date:
                    return LanguageUtil.日期;
                case AceColumnType.Name:
                    return LanguageUtil.摘要;
                case AceColumnType.Money:
                    return LanguageUtil.金额;
                case AceColumnType.Note:
                    return LanguageUtil.备注;
                case AceColumnType.Tag:
                    return LanguageUtil.标记;
                case AceColumnType.AlertDate:
                    return LanguageUtil.提醒;
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// Numbers are right-aligned, dates centred, text left-aligned.
        /// </summary>
        public static HorizontalAlignment GetTextAlign(AceColumnType type)
        {
            switch (type)
            {
                case AceColumnType.Money:
                case AceColumnType.Count:
                    return HorizontalAlignment.Right;
                case AceColumnType.Date:
                case AceColumnType.AlertDate:
                    return HorizontalAlignment.Center;
                default:
                    return HorizontalAlignment.Left;
            }
        }
    }
}

/*
 * A plain data holder for one row of the Gtd group list: a checked flag (true by default), a
 * colour, a free Tag object, display text and the GtdGroupField the row stands for. OnNewGroup
 * fills all of these except Tag when a Gtd group is created, and the delete and edit handlers
 * reach the group through GroupField.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using ELLADOR.KeepMoney.Data;


namespace ELLADOR.KeepMoney.UI
{
    public class ListViewItemGtd
    {
        private bool check = true;
        private Color color = Color.Empty;

        private object tag = null;

        /// <summary>
        /// 不能使用Text来表示，因为listview测试判断选中与否时，默认为Text表示,获得只能是指下标
        /// </summary>
        private string text = String.Empty;

        public bool Checked
        {
            get { return check; }
            set
            {
                check = value;
            }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// 表示该记录所属的提醒事项数据查询类别
        /// 有时记录数据并不是保存在 GroupField 表中
        /// 所以在这里也要保存
        /// </summary>
        private GtdGroupField data = null;

        public GtdGroupField GroupField
        {
            get
            {
                // Debug.Assert is compiled only into DEBUG builds, so a release build returns null
                // here without any check.
                Debug.Assert(data != null);
                return data;
            }
            set
            {
                data = value;
            }
        }

    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace ELLADOR.KeepMoney.Data
{
    /// <summary>
    /// Wraps one row of the GtdGroups table, a task category of the GTD view. Loaded instances are
    /// kept in a shared static list.
    /// </summary>
    public class GtdGroupField
    {
        /// <summary>
        /// Row fill and text colour of each GtdColor, in the enum's order.
        /// </summary>
        private static readonly System.Drawing.Color[] colorBorders = new System.Drawing.Color[]
        {
            System.Drawing.Color.FromArgb(168, 200, 255),  // 蓝色
            System.Drawing.Color.FromArgb(255, 204, 145),  // 橙色
            System.Drawing.Color.FromArgb(255, 188, 212),  // 蔷薇色
            System.Drawing.Color.FromArgb(255, 170, 150),  // 珊瑚红
            System.Drawing.Color.FromArgb(212, 188, 255),  // 紫罗兰
            System.Drawing.Color.FromArgb(176, 226, 160),  // 大花绿
        };
        private static readonly System.Drawing.Color[] colorTexts = new System.Drawing.Color[]
        {
            System.Drawing.Color.FromArgb(0, 51, 153),
            System.Drawing.Color.FromArgb(140, 70, 0),
            System.Drawing.Color.FromArgb(150, 0, 75),
            System.Drawing.Color.FromArgb(150, 35, 15),
            System.Drawing.Color.FromArgb(80, 25, 140),
            System.Drawing.Color.FromArgb(0, 95, 20),
        };

        private bool add = false;
        private DataRow dRow = null;

        private GtdGroupField(DataRow row)
        {
            Debug.Assert(row != null);
            dRow = row;
        }

        /// <summary>
        /// The new group stays outside the table until AddRowToDataTable is called.
        /// </summary>
        public GtdGroupField(GtdColor color)
        {
            dRow = KMData.DataTableGtdGroups.NewRow();
            Color = color;
            add = true;
        }

        /// <summary>
        /// add datarow to datatable - GtdGroups
        /// </summary>
        public void AddRowToDataTable()
        {
            if (!add) return;

            KMData.DataTableGtdGroups.Rows.Add(dRow);
            fields.Add(this);

            add = false;
        }

        /// <summary>
        /// remove the group and its tasks
        /// </summary>
        public void Remove()
        {
            foreach (DataRow row in KMData.DataTableGtdEntrys.Select("GtdGroupId = " + Id))
            {
                KMData.DataTableGtdEntrys.Rows.Remove(row);
            }

            // Rember : remove the group at last
            KMData.DataTableGtdGroups.Rows.Remove(dRow);
            fields.Remove(this);
        }

        private static List<GtdGroupField> fields = new List<GtdGroupField>();
        /// <summary>
        /// Gets gtd group fields.
        /// </summary>
        public static List<GtdGroupField> GetGtdGroupField
        {
            get
            {
                if (fields.Count == 0)
                {
                    foreach (DataRow row in KMData.DataTableGtdGroups.Rows)
                    {
                        fields.Add(new GtdGroupField(row));
                    }
                }
                return fields;
            }
        }

        #region
        /// <summary>
        /// Gets gtd group id.
        /// </summary>
        public int Id
        {
            get { return (int)dRow["Id"]; }
        }

        /// <summary>
        /// Gets or Sets gtd group name.
        /// </summary>
        public string Name
        {
            get { return (string)dRow["Name"]; }
            set { dRow["Name"] = value; }
        }

        /// <summary>
        /// Whether the group's tasks are shown.
        /// </summary>
        public bool Checked
        {
            get { return (bool)dRow["Checked"]; }
            set { dRow["Checked"] = value; }
        }

        /// <summary>
        /// Gets or Sets the colour, kept as int in column Color.
        /// </summary>
        public GtdColor Color
        {
            get { return (GtdColor)(int)dRow["Color"]; }
            set { dRow["Color"] = (int)value; }
        }

        /// <summary>
        /// Fill colour of the group's tasks.
        /// </summary>
        public System.Drawing.Color ColorBorder
        {
            get { return colorBorders[(int)Color]; }
        }

        /// <summary>
        /// Text colour of the group's tasks.
        /// </summary>
        public System.Drawing.Color ColorText
        {
            get { return colorTexts[(int)Color]; }
        }
        #endregion
    }
}

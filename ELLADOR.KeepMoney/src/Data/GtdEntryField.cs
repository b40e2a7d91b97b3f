using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;

namespace ELLADOR.KeepMoney.Data
{
    /// <summary>
    /// Wraps one row of the GtdEntrys table, a task of the GTD view. Instances are not cached, so
    /// each query returns fresh wrappers.
    /// </summary>
    public class GtdEntryField
    {
        private bool add = false;
        private DataRow dRow = null;

        private GtdEntryField(DataRow row)
        {
            Debug.Assert(row != null);
            dRow = row;
        }

        /// <summary>
        /// New task of the group, starting now and due today. It stays outside the table until
        /// AddRowToDataTable is called.
        /// </summary>
        public GtdEntryField(int gtdGroupId)
        {
            dRow = KMData.DataTableGtdEntrys.NewRow();
            dRow["GtdGroupId"] = gtdGroupId;
            StartTime = DateTime.Now;
            EndTime = DateTime.Today;
            add = true;
        }

        /// <summary>
        /// remove the task's datarow
        /// </summary>
        public void Remove()
        {
            KMData.DataTableGtdEntrys.Rows.Remove(dRow);
        }

        /// <summary>
        /// add datarow to datatable - GtdEntrys
        /// </summary>
        public void AddRowToDataTable()
        {
            if (!add) return;

            KMData.DataTableGtdEntrys.Rows.Add(dRow);
            add = false;
        }

        /// <summary>
        /// Either bound may be null. Without showOverdueData only unfinished tasks are returned.
        /// </summary>
        public static List<GtdEntryField> GetGtdEntryField(DateTime? startTime, DateTime? endTime, bool showOverdueData)
        {
            List<GtdEntryField> list = new List<GtdEntryField>();
            List<string> filter = new List<string>();
            if (startTime != null)
                filter.Add("StartDateTime >= " + DateLiteral(startTime.Value));
            if (endTime != null)
                filter.Add("EndDateTime <= " + DateLiteral(endTime.Value));
            if (!showOverdueData)
                filter.Add("Finish = false");

            foreach (DataRow row in KMData.DataTableGtdEntrys.Select(string.Join(" and ", filter.ToArray())))
            {
                list.Add(new GtdEntryField(row));
            }
            return list;
        }

        private static string DateLiteral(DateTime date)
        {
            return "#" + date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
        }

        #region
        public DateTime StartTime
        {
            get { return (DateTime)dRow["StartDateTime"]; }
            set { dRow["StartDateTime"] = value; }
        }

        public DateTime EndTime
        {
            get { return (DateTime)dRow["EndDateTime"]; }
            set { dRow["EndDateTime"] = value; }
        }

        public bool Finish
        {
            get { return (bool)dRow["Finish"]; }
            set { dRow["Finish"] = value; }
        }

        public string Title
        {
            get { return (string)dRow["Name"]; }
            set { dRow["Name"] = value; }
        }

        public string Note
        {
            get { return (string)dRow["Note"]; }
            set { dRow["Note"] = value; }
        }

        public int Level
        {
            get { return (int)dRow["Level"]; }
            set { dRow["Level"] = value; }
        }

        /// <summary>
        /// The task's group, taken from GtdGroupField.GetGtdGroupField; null when none has the id.
        /// </summary>
        public GtdGroupField GtdGroup
        {
            get
            {
                int id = (int)dRow["GtdGroupId"];
                return GtdGroupField.GetGtdGroupField.Find(delegate(GtdGroupField g) { return g.Id == id; });
            }
            set { dRow["GtdGroupId"] = value.Id; }
        }
        #endregion
    }
}

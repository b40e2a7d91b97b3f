using System;
using System.Collections.Generic;
using System.Data;

namespace ELLADOR.KeepMoney.Data
{
    /// <summary>
    /// Wraps one row of the Interests table. Loaded instances are kept in a shared static list.
    /// </summary>
    public class InterestField
    {
        public enum InterestMode { 日息, 周息, 月息, 年息 }

        private bool add = false;
        private DataRow dRow = null;

        /// <summary>
        /// A null row makes a new interest mode, which stays outside the table until
        /// AddRowToDataTable is called.
        /// </summary>
        public InterestField(DataRow row)
        {
            if (row == null)
            {
                dRow = KMData.DataTableInterest.NewRow();
                add = true;
            }
            else
                dRow = row;
        }

        /// <summary>
        /// remove the interest's datarow
        /// </summary>
        public void Remove()
        {
            KMData.DataTableInterest.Rows.Remove(dRow);
            fields.Remove(this);
        }

        /// <summary>
        /// add datarow to datatable - Interests
        /// </summary>
        public void AddRowToDataTable()
        {
            if (!add) return;

            KMData.DataTableInterest.Rows.Add(dRow);
            fields.Add(this);

            add = false;
        }

        private static List<InterestField> fields = new List<InterestField>();
        /// <summary>
        /// Gets interest fields.
        /// </summary>
        public static List<InterestField> GetInterestField
        {
            get
            {
                if (fields.Count == 0)
                {
                    foreach (DataRow row in KMData.DataTableInterest.Rows)
                    {
                        fields.Add(new InterestField(row));
                    }
                }
                return fields;
            }
        }

        #region
        public int Id
        {
            get { return (int)dRow["Id"]; }
        }

        /// <summary>
        /// Index into InterestMode.
        /// </summary>
        public int Mode
        {
            get { return (int)dRow["Mode"]; }
            set { dRow["Mode"] = value; }
        }

        /// <summary>
        /// A rate when 1 or less, else a fixed amount per period.
        /// </summary>
        public decimal Value
        {
            get { return (decimal)dRow["Value"]; }
            set { dRow["Value"] = value; }
        }

        public string columnName
        {
            get { return (string)dRow["Name"]; }
            set { dRow["Name"] = value; }
        }

        public string columnMode
        {
            get { return Enum.GetName(typeof(InterestMode), Mode); }
        }

        public string columnValue
        {
            get { return Value.ToString(); }
        }
        #endregion
    }
}

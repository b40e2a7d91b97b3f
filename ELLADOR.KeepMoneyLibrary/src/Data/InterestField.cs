/*
 * Wraps rows of the interest table as typed properties, with a static cache filled from the
 * table's rows while it is empty. Passing null to the constructor makes a detached new row flagged
 * as pending. AddRowToDataTable adds that row to the cache and the table once, and Remove takes a
 * row out of both. Mode is stored as an int and shown through the InterestMode names.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System;

namespace ELLADOR.KeepMoneyLibrary.Data {
    public class InterestField {
        public enum InterestMode { 日息, 周息, 月息, 年息 }

        /// <summary>
        /// Set only by the null-row constructor and cleared once the row is added, so a second
        /// AddRowToDataTable call does nothing.
        /// </summary>
        private bool add = false;
        private DataRow dRow = null;

        private static List<InterestField> fields = new List<InterestField>();

        public void Remove() {
            KMData.DataTableInterest.Rows.Remove(dRow);
            fields.Remove(this);
        }

        public void AddRowToDataTable() {
            if (!add)
                return;

            GetInterestField.Add(this);
            KMData.DataTableInterest.Rows.Add(dRow);
            add = false;
        }

        public static List<InterestField> GetInterestField {
            get {
                if (fields.Count == 0)
                    foreach (DataRow row in KMData.DataTableInterest.Rows)
                        fields.Add(new InterestField(row));
                return fields;
            }
        }

        public InterestField(DataRow row) {
            if (row == null) {
                dRow = KMData.DataTableInterest.NewRow();
                add = true;
            } else
                dRow = row;

        }

        public int Id {
            get {
                return (int)dRow["Id"];
            }

            set {
                dRow["Id"] = value;
            }
        }

        public int Mode {
            get {
                return (int)dRow["Mode"];
            }

            set {
                dRow["Mode"] = value;
            }
        }

        public decimal Value {
            get {
                return (decimal)dRow["Value"];
            }

            set {
                dRow["Value"] = value;
            }
        }

        public string columnName {
            get {
                return (string)dRow["Name"];
            }

            set {
                dRow["Name"] = value;
            }
        }

        public string columnMode {
            get {
                // Maps the stored number to its InterestMode name, e.g. 2 gives 月息; a number
                // outside 0 to 3 gives null.
                return Enum.GetName(typeof(InterestField.InterestMode), Mode);
            }
        }

        public string columnValue {
            get {
                if (Value > 1M)
                    return Value.ToString();
                else return Value.ToString();
            }
        }

    }

}

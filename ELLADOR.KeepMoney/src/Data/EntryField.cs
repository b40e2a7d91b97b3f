using System;
using System.Data;
using System.Collections.Generic;
using ELLADOR.KeepMoney.Configuration;
using System.Diagnostics;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Data {
    /// <summary>
    /// Wraps one row of the Entrys table. Loaded instances are kept in a shared static list, so
    /// rows added or removed must go through this class to keep the list and bank balances in step.
    /// </summary>
    public class EntryField {
        /// <summary>
        /// Remove entry field and the datarow.
        /// </summary>
        public void Remove() {
            // Undo this entry's effect on its bank before the row leaves the table. Money is
            // signed, so subtracting it reverses both income and expense.
            BankField.GetBankField.Find(delegate(BankField bf) { return bf.Id == BankId; })
                    .SetBankBalance(-Money);

            // Rember : remove the entry at last
            KMData.DataTableEntrys.Rows.Remove(dRow);
            fields.Remove(this);
        }

        private static AceMoney configMoney = Program.AppConfig.Money;
        private static AceApplication configApp = Program.AppConfig.App;
        private static List<EntryField> fields = new List<EntryField>();

        /// <summary>
        /// Get EntryFields.
        /// </summary>
        public static List<EntryField> GetEntryField{
            get {
                // The list loads only while it is empty. Once every entry is removed, the next
                // call rescans the table.
                if (fields.Count == 0) {
                    foreach (DataRow row in KMData.DataTableEntrys.Rows) {
                        fields.Add(new EntryField(row));
                    }
                }
                return fields;
            }
        }

        /// <summary>
        /// Add the datarow to datatable, need call AddRowToFieldList() too.
        /// </summary>
        public void AddRowToDataTable() {
            // Adds the row only once. A constructor that returned early leaves add false, so this
            // call then does nothing.
            if (!add) return;
            Debug.Assert(BankField.GetBankField.Find(delegate(BankField gbf) {
                return gbf.Id == BankId;
            }).Enable, "AddEntryField");

            // Remember : add the entryrow at first
            KMData.DataTableEntrys.Rows.Add(dRow);
            fields.Add(this);
            
            add = false;

            // The bank balance changes only after the row is stored. Example: a stored expense of
            // -30 on a balance of 100 leaves 70.
            BankField.GetBankField.Find(delegate(BankField bf) { return bf.Id == BankId; })
                    .SetBankBalance(Money);
        }

        private bool add = false;
        private DataRow dRow = null;
        /// <summary>
        /// Return the datarow
        /// </summary>
        public DataRow Row {
            get { return dRow; }
        }

        private string sign = string.Empty;

        public EntryField(DataRow row) {
            Debug.Assert(row != null, "KMDataField.EntryField(DataRow row)");
            dRow = row;
            // The sign is fixed when the entry is built and when its Money is set. A zero amount
            // counts as "-".
            if (this.Money > 0)
                sign = "+";
            else
                sign = "-";

            // && binds tighter than ||, so each sign is hidden only by its own setting.
            if (!configMoney.ShowPlus && sign.Equals("+") || !configMoney.ShowMinus && sign.Equals("-"))
                sign = string.Empty;
        }

        /// <summary>
        /// New EntryField.
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="bankId"></param>
        /// <param name="date"></param>
        /// <param name="money"></param>
        /// <param name="entryType"></param>
        public EntryField(int groupId, int bankId, DateTime date, decimal money, KMDEntryType entryType) {
            // A zero amount, or an expense that is too large, leaves dRow null and add false.
            // Callers must not read properties or add such an entry.
            if (money == 0) return;

            // Only expense groups check the funds. Income is always allowed.
            if (!GroupField.GetGroupType(groupId))
                if (!BankField.VerifyWhetherSufficientToPay(bankId, money))
                    return;

            dRow = KMData.DataTableEntrys.NewRow();
            // GroupId has to be set before Money, because the Money setter reads the group type.
            GroupId = groupId;
            BankId = bankId;
            Date = date;
            Money = money;
            EntryType = entryType;

            add = true;
        }

        /// <summary>
        /// New EntryField.  is Transform
        /// </summary>
        public EntryField(int groupId) {
            // Transfer entries skip the funds check and leave Money and the sign flag unset.
            this.dRow = KMData.DataTableEntrys.NewRow();
            this.add = true;
            this.GroupId = groupId;
        }

        #region
        /// <summary>
        /// Get or Set Mark flag for mark the regular entry
        /// </summary>
        public string Mark {
            get { return (string)dRow["Mark"]; }
            set { dRow["Mark"] = value; }
        }

        /// <summary>
        /// Entry's typeof value - Income Entry or Expenses Entry or Transform
        /// </summary>
        public KMDEntryType EntryType {
            get { return (KMDEntryType)(int)dRow["EntryType"]; }
            set { dRow["EntryType"] = (int)value; }
        }

        /// <summary>
        /// Get Entry id.
        /// </summary>
        public int Id {
            get { return (int)dRow["Id"]; }
        }

        /// <summary>
        /// Get or Set Entry of group id.
        /// </summary>
        public int GroupId {
            get { return (int)dRow["GroupId"]; }
            set { dRow["GroupId"] = value; }
        }

        /// <summary>
        /// Get or Set Entry of bank id.
        /// </summary>
        public int BankId {
            get { return (int)dRow["BankId"]; }
            set { dRow["BankId"] = value; }
        }

        /// <summary>
        /// Get or Set Entry the name.
        /// </summary>
        public string columnName {
            get { return (string)dRow["Name"]; }
            set { dRow["Name"] = value; }
        }

        /// <summary>
        /// Get or Set Entry the time.
        /// </summary>
        public DateTime Date {
            get { return (DateTime)dRow["Date"]; }
            set { dRow["Date"] = value; }
        }

        /// <summary>
        /// Column Date as Printing.
        /// </summary>        
        public string columnDate {
            get { return Date.ToString(configApp.DateFormat); }
        }

        /// <summary>
        /// Column Money as Printing
        /// </summary>
        public string columnMoney {
            get {
                // Example: with DecimalPlaces 2, a Money of -12.5 and ShowMinus on, this gives
                // "-12.50".
                return sign + string.Format("{0:f" + Program.AppConfig.Money.DecimalPlaces + "}", Math.Abs(Money));
            }
        }

        /// <summary>
        /// Get or Set Entry the money. 
        /// The value get from datarow.[DataColumn: Money]
        /// </summary>
        public decimal Money {
            get { return (decimal)dRow["Money"]; }
            set {
                // The stored sign comes from the group, not the caller. Income is kept positive
                // and expense negative, so an expense of 30 or -30 is stored as -30.
                decimal result = value;
                if (GroupField.GetGroupType(GroupId) && value < 0)
                    result = result * -1;
                else if (!GroupField.GetGroupType(GroupId) && value > 0)
                    result = result * -1;
                dRow["Money"] = result;
                sign = new EntryField(dRow).sign;
            }
        }
        /// <summary>
        /// Get or Set Entry the note.
        /// </summary>
        public string columnNote {
            get { return (string)dRow["Note"]; }
            set { dRow["Note"] = value; }
        }

        /// <summary>
        /// Get Entry alert data time as printing.
        /// </summary>
        public string columnAlertDate {
            get {
                // A null alert date prints as an empty string.
                if(AlertDate != null)
                    return AlertDate.Value.ToString(configApp.DateFormat);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Get or Set Entry alert data time nullable. 
        /// </summary>
        public DateTime? AlertDate {
            get {
                if(dRow["AlertDate"] is DBNull) return null;
                else return (DateTime)dRow["AlertDate"];
            }
            set {
                if (value.HasValue)
                    dRow["AlertDate"] = value;
                else
                    dRow["AlertDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Get or Set Entry Tag information. 
        /// </summary>
        public string columnTag{
            get { 
                if(dRow["Tag"] is DBNull) return string.Empty;
                else return (string)dRow["Tag"]; 
            }
            set { dRow["Tag"] = value; }
        }

        /// <summary>
        /// Get bank name as printing
        /// </summary>
        public string columnBankName {
            get {
                string name;
                // If no bank matches, Find returns null and the name read throws. The catch turns
                // that into an empty name.
                try {
                    name = BankField.GetBankField.Find(delegate(BankField bf) {
                        return bf.Id == BankId;
                    }).Name;
                } catch {
                    Debug.Assert(false, "column_BankName");
                    name = string.Empty;
                }
                return name;
            }
        }

        /// <summary>
        /// Get group name as printing
        /// </summary>
        public string columnGroupName {
            get {
                string name;
                try {
                    name = GroupField.GetGroupField.Find(delegate(GroupField gf) {
                        return gf.Id == GroupId;
                    }).Name;
                } catch {
                    Debug.Assert(false, "column_GroupName");
                    name = string.Empty;
                }
                return name;
            }
        }
        #endregion

    }
}

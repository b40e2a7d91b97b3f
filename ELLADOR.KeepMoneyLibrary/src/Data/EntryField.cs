/*
 * Wraps one row of the entries table as typed properties and keeps a static cache of these
 * wrappers, filled lazily from the table's rows. A new entry gets a detached row and a pending
 * flag. AddRowToDataTable then joins it to the cache and the table, and applies its amount to its
 * wallet balance and to HealthStatusUtil; Remove undoes both. The Money setter forces the sign
 * from the group type: income is stored positive and anything else negative. For a stored row,
 * that setter passes only the difference on to the wallet and the tracker. The display sign prefix
 * is derived from Money on load and on add.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using ELLADOR.KeepMoneyLibrary.Util;

namespace ELLADOR.KeepMoneyLibrary.Data {
    public class EntryField {
        /// <summary>
        /// True only between constructing a new entry and AddRowToDataTable, so that method runs
        /// once and does nothing for rows loaded from the table.
        /// </summary>
        private bool add = false;
        private DataRow dRow = null;
        /// <summary>
        /// Display prefix set by ConfigSign; it is empty when the matching show flag in LibDefines
        /// is off.
        /// </summary>
        private string sign = string.Empty;

        private static List<EntryField> fields = new List<EntryField>();

        /// <summary>
        /// Reverses what AddRowToDataTable applied: the wallet gets the negated amount, so an entry
        /// of -30 adds 30 back, and then the tracker, the table and the cache drop it.
        /// </summary>
        public void Remove() {
            BankField.GetBankField.Find(bf => {
                return bf.Id == BankId;
            }).SetBankBalance(-Money);
            HealthStatusUtil.RemoveEntry(this);

            KMData.DataTableEntrys.Rows.Remove(dRow);
            fields.Remove(this);
        }

        /// <summary>
        /// The cache loads from the table only while it is empty, so later changes reach it only
        /// through AddRowToDataTable and Remove. With an empty table, the scan repeats on every
        /// read.
        /// </summary>
        public static List<EntryField> GetEntryField {
            get {
                if (fields.Count == 0)
                    foreach (DataRow row in KMData.DataTableEntrys.Rows)
                        fields.Add(new EntryField(row));
                return fields;
            }
        }

        public void AddRowToDataTable() {
            if (!add)
                return;

            // Debug.Assert only runs in debug builds, so the wallet's Enable flag is not checked
            // in release.
            Debug.Assert(BankField.GetBankField.Find(gbf => {
                return gbf.Id == BankId;
            }).Enable, "钱袋已停用");

            // The cache is read before the row joins the table, so one never read yet first loads
            // the stored rows.
            GetEntryField.Add(this);
            KMData.DataTableEntrys.Rows.Add(dRow);
            // The sign is set here because a new row gets its final amount before being added,
            // e.g. Money -30 gives "-".
            ConfigSign();
            add = false;
            // The full signed amount goes to the wallet now, since the Money setter skipped the
            // wallet while the row was detached.
            BankField.GetBankField.Find(bf => {
                return bf.Id == BankId;
            }).SetBankBalance(Money);
            HealthStatusUtil.AddEntry(this);
        }

        public DataRow Row { get { return dRow; } }

        public EntryField(DataRow row) {
            Debug.Assert(row != null, "KMDataField.EntryField(DataRow row)");
            dRow = row;
            ConfigSign();
        }

        public EntryField(int groupId, int bankId, DateTime date, decimal money, KMDEntryType entryType) {
            // A zero amount, or a non-income group whose wallet cannot cover the amount, leaves
            // dRow null and add false, so AddRowToDataTable returns at once.
            if (money == 0) return;
            if (!GroupField.GetGroupType(groupId))
                if (!BankField.VerifyWhetherSufficientToPay(bankId, money)) //钱袋所剩余额不足以扣除
                    return;
            dRow = KMData.DataTableEntrys.NewRow();
            // GroupId must be set before Money because the Money setter reads it to choose the
            // sign.
            GroupId = groupId;
            BankId = bankId;
            Date = date;
            Money = money;
            EntryType = entryType;
            add = true;
        }


        /// <summary>
        /// Builds a pending entry with only the group set; the other columns stay unset until
        /// assigned.
        /// </summary>
        public EntryField(int groupId) {
            dRow = KMData.DataTableEntrys.NewRow();
            add = true;
            GroupId = groupId;
        }

        public string Mark {
            get {
                return (string)dRow["Mark"];
            }

            set {
                dRow["Mark"] = value;
            }
        }

        public KMDEntryType EntryType {
            get {
                return (KMDEntryType)dRow["EntryType"];
            }
            set {
                dRow["EntryType"] = (Int32)value;
            }
        }

        public Int32 Id {
            get {
                return (int)dRow["Id"];
            }
        }

        public int GroupId {
            get {
                return (int)dRow["GroupId"];
            }

            set {
                dRow["GroupId"] = value;
            }
        }

        public int BankId {
            get {
                return (int)dRow["BankId"];
            }

            set {
                dRow["BankId"] = value;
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

        public DateTime Date {
            get {
                return (DateTime)dRow["Date"];
            }

            set {
                dRow["Date"] = value;
            }
        }

        public string columnDate {
            get {
                return Date.ToString(LibDefines.dataTimeFormat);
            }
        }

        public string columnMoney {
            get {
                return sign + Math.Abs(Money).ToString();//配置sign后使用这语句
            }
        }

        public decimal Money {
            get {
                return (decimal)dRow["Money"];
            }

            set {
                decimal money = value;
                // An unchanged absolute amount is ignored, so flipping only the sign changes
                // nothing.
                if (Math.Abs(money) == Math.Abs(Money))
                    return;
                // Example: in a spending group both 30 and -30 store -30; in an income group both
                // store 30.
                if (GroupField.GetGroupType(GroupId)) {
                    //如果是收入
                    if (value < 0) //如果新值是负数
                        money = -money;
                } else {
                    //如果是支出，所有的值设为负数
                    if (value > 0)
                        money = -money;
                }

                // A stored entry moves its wallet and the tracker by the change, before the row
                // changes, so both can still read the old amount. A new one does so when added.
                if (dRow.RowState != DataRowState.Detached) {
                    HealthStatusUtil.EditEntry(this, money);
                    // The wallet moves by new minus old, e.g. old -20 and new -30 give -30 - (-20)
                    // = -10.
                    BankField.GetBankField.Find(bf => {
                        return bf.Id == BankId;
                    }).SetBankBalance(money - Money);
                }

                dRow["Money"] = money;
            }
        }

        public string columnNote {
            get {
                return (string)dRow["Note"];
            }
            set {
                dRow["Note"] = value;
            }
        }

        public string columnAlertDate {
            get {
                if (AlertDate != null)
                    return AlertDate.Value.ToString(LibDefines.dataTimeFormat);
                else return string.Empty;
            }
        }

        public DateTime? AlertDate {
            get {
                // DBNull in the column maps to null here, and the setter maps null back to DBNull.
                if (dRow["AlertDate"] is DBNull)
                    return null;
                else
                    return (DateTime)dRow["AlertDate"];
            }

            set {
                if (value != null)
                    dRow["AlertDate"] = value;
                else
                    dRow["AlertDate"] = DBNull.Value;
            }
        }

        public string columnTag {
            get {
                if (dRow["Tag"] is DBNull)
                    return string.Empty;
                else return (string)dRow["Tag"];
            }
            set {
                dRow["Tag"] = value;
            }
        }

        public string columnBankName {
            get {
                try {
                    // Find returns null for an unknown id, so .Name throws; the catch turns that
                    // into an empty string after a debug assert.
                    return BankField.GetBankField.Find(bf => {
                        return bf.Id == BankId;
                    }).Name;
                } catch {
                    Debug.Assert(false, "columnBankName");
                    return string.Empty;
                }
            }
        }

        public string columnGroupName {
            get {
                try {
                    // Same null-on-unknown-id handling as columnBankName, for the group list.
                    return GroupField.GetGroupField.Find(gf => {
                        return gf.Id == GroupId;
                    }).Name;
                } catch {
                    Debug.Assert(false, "columnGroupName");
                    return string.Empty;
                }
            }
        }

        private void ConfigSign() {
            // Zero counts as not positive and gets "-".
            if (Money > 0)
                sign = "+";
            else sign = "-";
            if ((!LibDefines.showPlus && sign == "+") || (!LibDefines.showMinus && sign == "-"))
                sign = string.Empty;
        }

    }
}

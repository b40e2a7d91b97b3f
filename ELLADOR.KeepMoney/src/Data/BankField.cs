using System;
using System.Collections.Generic;
using System.Data;
using ELLADOR.KeepMoney.Util;
using System.Diagnostics;
using System.Windows.Forms;

namespace ELLADOR.KeepMoney.Data {
    /// <summary>
    /// Wraps one row of the Banks table, covering wallets and accounts with a balance and a credit
    /// limit.
    /// </summary>
    public class BankField {
        /// <summary>
        /// 剩余额度
        /// </summary>
        public decimal AvailableCredit() {
            // Remaining credit is the limit plus any negative balance plus instalments not yet
            // paid. Example: Credit 5000, Balance -1200 and 2 open payments of 100 give 4000. A
            // positive balance adds nothing.
            decimal unpaid = 0;
            foreach (RegularEntryField plan in RegularEntryField.GetRegularEntryField.FindAll(
                delegate(RegularEntryField gref) {
                // Plans with every payment finished are skipped.
                return gref.BankId == Id && gref.Finish != gref.columnTime;
                })) {
                unpaid += (plan.columnTime - plan.Finish) * plan.MoneyPerTime;
            }

            return Credit + (Balance > 0 ? 0 : Balance) + unpaid;
        }

        private bool add = false;
        private DataRow dRow = null;

        /// <summary>
        /// Datarow 设置或传送信用卡数据到参数
        /// </summary>
        public BankField(DataRow row) { 
            // A null row makes a new bank with a default name, which is added later by
            // AddNewRowToDataTable.
            if(row == null) {
                dRow = KMData.DataTableBanks.NewRow();
                Name = LanguageUtil.新钱袋;
                add = true;
            } else {
                dRow = row;
            }
        }

        /// <summary>
        /// Bank's url.
        /// </summary>
        public string Url {
            get { return (string)dRow["Url"]; }
        }

        /// <summary>
        /// Set bank balance number.
        /// </summary>
        /// <param name="money"></param>
        public void SetBankBalance(decimal money){
            // money is signed. Negative values lower the balance.
            Balance +=  money;
        }

        /// <summary>
        /// get or set bank balance
        /// </summary>
        public decimal Balance {
            get { return (decimal)dRow["Balance"]; }
            set { dRow["Balance"] = value; }
        }

        /// <summary>
        /// bank's credit limit.
        /// </summary>
        public decimal Credit {
            get { return (decimal)dRow["Credit"]; }
        }

        /// <summary>
        /// Check Whether sufficient to pay
        /// </summary>
        /// <param name="bankId">will pay bankid</param>
        /// <param name="expenses">will pay money</param>
        public static bool VerifyWhetherSufficientToPay(int bankId, decimal expenses) {
            // GetBankField must have loaded the list first. An unknown id leaves field null.
            Debug.Assert(fields.Count != 0);
            BankField field = fields.Find(
                delegate(BankField f) {
                    return f.Id == bankId;
                });

            // Sufficient while balance plus credit covers the amount, an exact zero remainder too.
            return field.Credit + field.Balance - Math.Abs(expenses) >= 0;
        }
              
        private static List<BankField> fields = new List<BankField>();

        /// <summary>
        /// Gets bank fields.
        /// </summary>
        public static List<BankField> GetBankField{
            get {
                if (fields.Count == 0) {
                    foreach (DataRow row in KMData.DataTableBanks.Rows) {
                        fields.Add(new BankField(row));
                    }
                    Debug.Assert(fields.Count != 0, "BankField");
                }
                return fields;
            }
        }

        /// <summary>
        /// remove bank field and the row from datatable Banks
        /// </summary>
        public void Remove() {
            // remove entryfields
            foreach (EntryField field in EntryField.GetEntryField.FindAll(delegate(EntryField ef) {
                return ef.BankId == Id;
            })) {
                // Entries go directly, without SetBankBalance, because the bank that holds the
                // balance is removed too.
                KMData.DataTableEntrys.Rows.Remove(field.Row);
                EntryField.GetEntryField.Remove(field);
            }

            // Rember : remove the entry at last
            KMData.DataTableBanks.Rows.Remove(dRow);
            fields.Remove(this);
        }

        /// <summary>
        /// add bank field to datatable
        /// </summary>
        public void AddNewRowToDataTable() {
            if (!add) return;

            KMData.DataTableBanks.Rows.Add(dRow);
            fields.Add(this);

            add = false;
        }

        #region
        /// <summary>
        /// bank field's id.
        /// </summary>
        public int Id {
            get { return (int)dRow["Id"]; }
        }

        /// <summary>
        /// Bank's name.
        /// </summary>
        public string Name {
            get { return (string)dRow["Name"]; }
            set { dRow["Name"] = value; }
        }

        /// <summary>
        /// Whether bank is default.
        /// </summary>
        public bool Default {
            get { return (bool)dRow["Default"]; }
            set { dRow["Default"] = value; }
        }

        /// <summary>
        /// Whether bank is visible.
        /// </summary>
        public bool Visible {
            get { return (bool)dRow["Visible"]; }
            set { dRow["Visible"] = value; }
        }

        /// <summary>
        /// Whether bank is enable.
        /// </summary>
        public bool Enable { 
            get {return (bool)dRow["Enable"]; }
            set { dRow["Enable"] = value; }
        }
        #endregion
    }
}

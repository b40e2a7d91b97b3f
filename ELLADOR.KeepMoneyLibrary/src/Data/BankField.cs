/*
 * Wraps rows of the banks table as typed objects and keeps one shared static list of them.
 * GetBankField fills that list lazily from the table on first use. Remove and AddNewRowToDataTable
 * change the table and the list together, so the two stay in step. AvailableCredit and
 * VerifyWhetherSufficientToPay derive spending room from Credit and Balance. AvailableCredit also
 * subtracts the remaining payments of credit-backed regular entries.
 */
using System;
using System.Collections.Generic;

namespace ELLADOR.KeepMoneyLibrary.Data
{
    public class BankField
    {
        System.Data.DataRow dRow = null;
        public BankField(System.Data.DataRow row)
        {
            System.Diagnostics.Debug.Assert(row != null,"添加钱袋字段");
            dRow = row;
        }

        /// <summary>
        /// Builds a detached row that is not yet in the table; AddNewRowToDataTable must be called
        /// to store it.
        /// </summary>
        public BankField(string bankName)
        {
            dRow = KMData.DataTableBanks.NewRow();
            Name = bankName;
            add = true;
        }

        public string Url
        {
            get { return (string)dRow["Url"]; }
            set { dRow["Url"] = value; }
        }

        public decimal Balance
        {
            get { return (decimal)dRow["Balance"]; }
            set { dRow["Balance"] = value; }
        }

        public decimal Credit
        {
            get { return (decimal)dRow["Credit"]; }
            set { dRow["Credit"] = value; }
        }

        public int Id
        {
            get { return (int)dRow["Id"]; }
        }

        public string Name
        {
            get { return (string)dRow["Name"]; }
            set { dRow["Name"] = value; }
        }

        public bool Default
        {
            get { return (bool)dRow["Default"]; }
            set { dRow["Default"] = value; }
        }

        public bool Visible
        {
            get { return (bool)dRow["Visible"]; }
            set { dRow["Visible"] = value; }
        }

        public bool Enable
        {
            get { return (bool)dRow["Enable"]; }
            set { dRow["Enable"] = value; }
        }

        /// <summary>
        /// Cache shared by all callers; it is filled once, then kept current by Remove and
        /// AddNewRowToDataTable rather than reloaded.
        /// </summary>
        private static List<BankField> fields = new List<BankField>();

        /// <summary>
        /// Example: Credit 1000, Balance -200 and one credit plan with 2 payments of 50 left gives
        /// need2Pay -100, so the result is 1000 - 200 - 100 = 700.
        /// </summary>
        public decimal AvailableCredit()
        {
            decimal need2Pay = 0;
            List<RegularEntryField> plans = RegularEntryField.GetRegularEntryField.FindAll(
                gref => gref.BankId == this.Id && gref.Finish != gref.columnTime);
            foreach (RegularEntryField regular in plans)
            {
                if (regular.columnUseCredit) need2Pay -= (regular.columnTime - regular.Finish) * regular.MoneyPerTime;
            }
            // A positive balance adds nothing here; only a negative balance reduces the credit.
            return Credit + (Balance > 0 ? 0 : Balance) + need2Pay;
        }

        /// <summary>
        /// Money is signed, so -30 on a balance of 100 leaves 70.
        /// </summary>
        public void SetBankBalance(decimal money)
        {
            Balance += money;
        }

        /// <summary>
        /// Example: Credit 500, Balance -100 and expenses of -400 leave exactly 0, so the result is
        /// true; an unmatched bankId gives a null field and the next line throws.
        /// </summary>
        public static bool VerifyWhetherSufficientToPay(int bankId, decimal expenses)
        {
            System.Diagnostics.Debug.Assert(GetBankField.Count != 0);
            BankField field = GetBankField.Find(f => f.Id == bankId);
            // The expense sign does not matter, and an exact zero remainder is still enough.
            return field.Credit + field.Balance - Math.Abs(expenses) >= 0;
        }

        public static List<BankField> GetBankField
        {
            get
            {
                // An empty table leaves the list empty, so every later read scans the table again.
                if (fields.Count == 0)
                {
                    foreach (System.Data.DataRow row in KMData.DataTableBanks.Rows)
                        fields.Add(new BankField(row));
                    System.Diagnostics.Debug.Assert(fields.Count != 0,"BankField");
                }
                return fields;
            }
        }

        /// <summary>
        /// Entries are removed from both the entries table and the EntryField list before the bank
        /// row goes. FindAll returns a separate list, so removing from GetEntryField inside the
        /// loop does not disturb the iteration.
        /// </summary>
        public void Remove()
        {
            List<EntryField> entries = EntryField.GetEntryField.FindAll(ef => ef.BankId == Id);
            foreach (EntryField entry in entries)
            {
                KMData.DataTableEntrys.Rows.Remove(entry.Row);
                EntryField.GetEntryField.Remove(entry);
            }
            KMData.DataTableBanks.Rows.Remove(this.dRow);
            BankField.fields.Remove(this);
        }

        /// <summary>
        /// Set only by the name constructor, so rows wrapped from the table are never added twice.
        /// </summary>
        bool add = false;
        public void AddNewRowToDataTable()
        {
            // Clearing the flag afterwards makes a second call do nothing, which avoids a
            // duplicate row.
            if (!add) return;
            GetBankField.Add(this);
            KMData.DataTableBanks.Rows.Add(dRow);
            add = false;
        }
    }
}

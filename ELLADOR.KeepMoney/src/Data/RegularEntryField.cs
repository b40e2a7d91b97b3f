using System;
using System.Collections.Generic;
using System.Data;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Data {
    /// <summary>
    /// Wraps one row of the Regular table, which holds repeating payments. Loaded rows are kept in
    /// a shared static list.
    /// </summary>
    public class RegularEntryField {
        /// <summary>
        /// every time credit card used money. column of datatable RegulatEntryRow.
        /// </summary>
        public decimal MoneyPerTime {
            get {
                // Zero also means "not computed", so while the result stays zero it is
                // recalculated on every read. Changing Money, Time or InterestId clears it.
                if (moneyPerTime == 0)
                    CalcMoneyPerTime();
                return moneyPerTime;
            }
        }

        /// <summary>
        /// calc payment per time - money
        /// </summary>
        private void CalcMoneyPerTime() {
            // The interest (a fixed amount when Value is above 1, else Money x Value) plus the
            // principal split over the instalments. For example, 1200 over 12 with a fixed 5
            // gives 105.
            InterestField interest = InterestField.GetInterestField.Find(delegate(InterestField gif) { return gif.Id == this.InterestId; });
            System.Diagnostics.Debug.Assert(interest != null);
            moneyPerTime = 0;
            if (interest.Value > 1)
                moneyPerTime = interest.Value;
            else
                moneyPerTime = this.columnMoney * interest.Value;
            moneyPerTime += Math.Round(this.columnMoney / this.columnTime, Program.AppConfig.Money.DecimalPlaces);
        }

        /// <summary>
        /// Gets regular entries.
        /// </summary>
        public static List<RegularEntryField> GetRegularEntryField{
            get {
                // Loads lazily. An empty table is rescanned on every access.
                if (fields.Count == 0) {
                    foreach (DataRow row in KMData.DataTableRegular.Rows) {
                        fields.Add(new RegularEntryField(row));
                    }
                }
                return fields;
            }
        }

        private static List<RegularEntryField> fields = new List<RegularEntryField>();
        private decimal moneyPerTime = 0;
        private bool add = false;
        private DataRow dRow = null;

        public RegularEntryField(DataRow row) {
            // A null row creates a new row that stays out of the table until AddRowToDataTable is
            // called.
            if (row == null) {
                dRow = KMData.DataTableRegular.NewRow();
                add = true;
            } else
                dRow = row;
        }

        /// <summary>
        /// remove the regularEntryrow and his entry
        /// </summary>
        public void Remove() {
            // remove entryfields that mark it
            foreach (EntryField field in EntryField.GetEntryField.FindAll((EntryField ef) => { return ef.Mark.Equals(Id.ToString()); })) {
                // Entries link back through Mark, which holds this Id as text. Removing them
                // through EntryField.Remove also restores the bank balances.
                field.Remove();
            }

            // Rember : remove the entry at last
            KMData.DataTableRegular.Rows.Remove(dRow);
            fields.Remove(this);
        }

        public void AddRowToDataTable() {
            // Guard so the same row is never added twice.
            if (!add) return;

            KMData.DataTableRegular.Rows.Add(dRow);
            fields.Add(this);

            add = false;
        }

        #region
        /// <summary>
        /// Get regularEntryfield's id.
        /// </summary>
        public int Id {
            get { return (int)dRow["Id"]; }
        }

        /// <summary>
        /// Get regularEntryfield's note.
        /// </summary>
        public string columnNote {
            get { return (string)dRow["Note"]; }            
        }

        /// <summary>
        /// Get or Set number of finish times for credit card.
        /// </summary>
        public int Finish {
            get { return (int)dRow["Finish"]; }
            set { dRow["Finish"] = value; }
        }

        /// <summary>
        /// finish/time as printing
        /// </summary>
        public string columnFinish2 {
            get {
                // Example: Finish 3 and Time 12 print as "3/12".
                return dRow["Finish"] + "/" + dRow["Time"];
            }
        }

        /// <summary>
        /// Get or Set the regularEntry's GroupId.
        /// </summary>
        public int GroupId {
            get { return (int)dRow["GroupId"]; }
            set { dRow["GroupId"] = value; }
        }

        /// <summary>
        /// Get the regularEntry's GroupName.
        /// </summary>
        public string columnGroupName {
            get { return KMData.GetGroupNameById((int)dRow["GroupId"]); }
        }

        /// <summary>
        /// Get or Set the regularEntry's BankId.
        /// </summary>
        public int BankId {
            get { return (int)dRow["BankId"]; }
            set { dRow["BankId"] = value; }
        }

        /// <summary>
        /// Get the regularEntry's BankName.
        /// </summary>
        public string columnBankName {
            get { 
                return BankField.GetBankField.Find(delegate(BankField bf){
                     return bf.Id == (int)dRow["BankId"];
                }).Name;
            }
        }

        /// <summary>
        /// Get or Set the regularEntry's StartDate.
        /// </summary>
        public DateTime columnStartDate {
            get { return (DateTime)dRow["StartDate"]; }
            set { dRow["StartDate"] = value; }
        }

        /// <summary>
        /// Get or Set the regularEntry's name.
        /// </summary>
        public string columnName {
            get { return (string)dRow["Name"]; }
            set { dRow["Name"] = value; }
        }

        /// <summary>
        /// Get or Set the regularEntry's money.
        /// </summary>
        public decimal columnMoney {
            get { return (decimal)dRow["Money"]; }
            set { dRow["Money"] = value; moneyPerTime = 0; }
        }

        /// <summary>
        /// Get or Set the regularEntry's number of monthly payment times.
        /// </summary>
        public int columnDay {
            get { return (int)dRow["Day"]; }
            set { dRow["Day"] = value; }
        }

        /// <summary>
        /// Get or Set the regularEntry's times - the number of calendar payment times.
        /// </summary>
        public int columnTime {
            get { return (int)dRow["Time"]; }
            set { dRow["Time"] = value; moneyPerTime = 0; }
        }

        /// <summary>
        /// Get the regularEntry's interestrate.
        /// </summary>
        public int InterestId {
            get { return (int)dRow["InterestId"]; }
            set { dRow["InterestId"] = value; moneyPerTime = 0; }
        }

        public string columnInterestName {
            // Throws if no interest row has this Id.
            get { return (string)KMData.DataTableInterest.Select("Id = " + InterestId)[0]["Name"]; }
        }

        /// <summary>
        /// Get or Set uses the credit card to pay 
        /// </summary>
        public bool columnUseCredit {
            get { return (bool)dRow["UseCredit"]; }
            set { dRow["UseCredit"] = value; }
        }

        /// <summary>
        /// Get or Set compound interest
        /// </summary>
        public bool columnCompound {
            get { return (bool)dRow["Compound"]; }
            set { dRow["Compound"] = value; }
        }
        #endregion
    }
}

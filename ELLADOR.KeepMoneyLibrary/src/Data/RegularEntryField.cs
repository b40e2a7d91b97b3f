/*
 * Models a repeating transaction stored in the regular entries table and books its installments as
 * ordinary entries. CalcRegular counts the periods elapsed since the start date under the linked
 * interest record's mode. It caps that count at Time, subtracts the installments already booked in
 * Finish, and books one entry for each remaining period, marked with this record's Id. Remove uses
 * that mark to delete the booked entries. The per-installment amount is cached and reset by the
 * setters it depends on, and the static list of wrappers fills from the table when empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using ELLADOR.KeepMoneyLibrary.Util;

namespace ELLADOR.KeepMoneyLibrary.Data
{
	public class RegularEntryField
	{
		private decimal moneyPerTime = 0;
		static List<RegularEntryField> fields = new List<RegularEntryField>();
		private bool add = false;
		private DataRow dRow = null;

		/// <summary>
		/// A null row gives a detached new row, which joins the table and the static list only on
		/// AddRowToDataTable.
		/// </summary>
		public RegularEntryField(DataRow row)
		{
			if (row == null)
			{
				dRow = KMData.DataTableRegular.NewRow();
				add = true;
			}
			else
				dRow = row;
		}

		/// <summary>
		/// Nothing happens once Finish reaches Time. Finish is incremented before each date is set,
		/// so installment n falls n periods after the start date, never on it. Example: monthly,
		/// Time 12, Finish 1, four whole months elapsed: three entries are dated 2, 3 and 4 months
		/// after the start, and Finish ends at 4.
		/// </summary>
		public void CalcRegular()
		{
			if (this.Finish == this.columnTime)
				return;

			BankField bank = BankField.GetBankField.Find(delegate(BankField bf) { return bf.Id == BankId; });
			Debug.Assert(bank != null);
			InterestField interest = InterestField.GetInterestField.Find(delegate(InterestField gf) { return gf.Id == this.InterestId; });
			Debug.Assert(interest != null);
			int usableTime = CalcUsableTime(interest);
			for (int i = 1; i <= usableTime; i++)
			{
				this.Finish++;
				EntryField entry = new EntryField(this.GroupId);
				entry.columnName = this.columnName;
				entry.BankId = this.BankId;
				entry.columnNote = this.Finish.ToString() + "期";
				switch (interest.Mode)
				{
					case (int)InterestField.InterestMode.日息:
						entry.Date = this.columnStartDate.AddDays(Finish);
						break;
					case (int)InterestField.InterestMode.周息:
						entry.Date = this.columnStartDate.AddDays(Finish * 7);
						break;
					case (int)InterestField.InterestMode.月息:
						entry.Date = this.columnStartDate.AddMonths(Finish);
						break;
					case (int)InterestField.InterestMode.年息:
						entry.Date = this.columnStartDate.AddYears(Finish);
						break;
					default:
						break;
				}
				entry.Money = this.MoneyPerTime;
				Debug.Assert(entry.Money != 0);
				entry.EntryType = KMDEntryType.Regular;
				// Remove matches this Id string to find the entries booked by this schedule.
				entry.Mark = this.Id.ToString();
				entry.AddRowToDataTable();
			}
		}

		/// <summary>
		/// Cached; zero means not yet computed, so a real result of zero is recomputed on every
		/// read. Changing Money, Time or InterestId clears the cache.
		/// </summary>
		public decimal MoneyPerTime
		{
			get
			{
				if (moneyPerTime == 0)
					this.CalcMoneyPerTime();

				return moneyPerTime;
			}
		}

		/// <summary>
		/// Counts whole periods from the start date to now. Days are the day-of-year difference
		/// plus the length of each intervening year; weeks are that count divided by 7, rounding
		/// down. Months are the month difference plus 12 per year, less one if today's day is
		/// before the start day; years work the same way. Example: monthly, started three months
		/// ago on the 20th, today the 10th: 3 - 1 = 2. The cap at Time and the subtraction of
		/// Finish leave the number still due, which is zero or less when nothing is due. An unknown
		/// mode counts 0.
		/// </summary>
		private int CalcUsableTime(InterestField interest)
		{
			int usableTime = 0;
			switch (interest.Mode)
			{
				case (int)InterestField.InterestMode.日息:				// day
					usableTime = DateTime.Now.DayOfYear - this.columnStartDate.DayOfYear;
					for (int year = this.columnStartDate.Year; year < DateTime.Now.Year; year++)
						usableTime += year % 4 == 0 ? 366 : 365;
					break;
				case (int)InterestField.InterestMode.周息:				// week
					usableTime = DateTime.Now.DayOfYear - this.columnStartDate.DayOfYear;
					for (int year = this.columnStartDate.Year; year < DateTime.Now.Year; year++)
						usableTime += year % 4 == 0 ? 366 : 365;
					usableTime /= 7;
					break;
				case (int)InterestField.InterestMode.月息:				//month
					usableTime = DateTime.Now.Month - this.columnStartDate.Month;
					for (int year = this.columnStartDate.Year; year < DateTime.Now.Year; year++)
						usableTime += 12;
					if (DateTime.Now.Day < this.columnStartDate.Day)
						usableTime--;
					break;
				case (int)InterestField.InterestMode.年息:				//year
					usableTime = DateTime.Now.Year - this.columnStartDate.Year;
					if (DateTime.Now.DayOfYear < this.columnStartDate.DayOfYear)
						usableTime--;
					break;
				default:
					break;
			}
			if (usableTime > this.columnTime)
				usableTime = this.columnTime;
			usableTime -= this.Finish;
			return usableTime;
		}

		/// <summary>
		/// An interest Value above 1 is a fixed amount per installment; otherwise it is a rate on
		/// Money. Either way, Money / Time rounded to LibDefines.decimalDigits is added. Example:
		/// Money 1200, Time 12, rate 0.01 gives 12 + 100 = 112. Time 0 makes the division throw.
		/// </summary>
		private void CalcMoneyPerTime()
		{
			InterestField interest = InterestField.GetInterestField.Find(delegate(InterestField gif) { return gif.Id == this.InterestId; });
			Debug.Assert(interest != null);
			moneyPerTime = 0;
			if (interest.Value > 1)
				moneyPerTime = interest.Value;
			else
				moneyPerTime = this.columnMoney * interest.Value;
			moneyPerTime += Math.Round(this.columnMoney / this.columnTime, LibDefines.decimalDigits);
		}

		/// <summary>
		/// Filled from the table whenever the list is empty, including after KMData.Close.
		/// </summary>
		public static List<RegularEntryField> GetRegularEntryField
		{
			get
			{
				if (fields.Count == 0)
				{
					foreach (DataRow row in KMData.DataTableRegular.Rows)
					{
						fields.Add(new RegularEntryField(row));
					}
				}

				return fields;
			}
		}

		/// <summary>
		/// Deletes every entry whose Mark is this Id as text, then the schedule row and its cache
		/// entry.
		/// </summary>
		public void Remove()
		{
			List<EntryField> booked = EntryField.GetEntryField.FindAll(delegate(EntryField ef) { return ef.Mark == this.Id.ToString(); });
			foreach (EntryField ef in booked)
				ef.Remove();

			KMData.DataTableRegular.Rows.Remove(dRow);
			fields.Remove(this);
		}

		public void AddRowToDataTable()
		{
			if (!add)
				return;

			// Reading the cache first fills an empty one from the table without this row, so this
			// schedule is added only once.
			GetRegularEntryField.Add(this);
			KMData.DataTableRegular.Rows.Add(dRow);
			add = false;
		}

		public int Id
		{
			get { return (int)dRow["Id"]; }
		}

		public string columnNote
		{
			get { return (string)dRow["Note"]; }
		}

		public int Finish
		{
			get { return (int)dRow["Finish"]; }
			set { dRow["Finish"] = value; }
		}

		public string columnFinish2
		{
			// Progress text such as 3/12: installments booked over total.
			get { return dRow["Finish"].ToString() + "/" + dRow["Time"].ToString(); }
		}

		public int GroupId
		{
			get { return (int)dRow["GroupId"]; }
			set { dRow["GroupId"] = value; }
		}

		public string columnGroupName
		{
			get
			{
				// Throws when GroupId is not in the group cache.
				return GroupField.GetGroupField.Find(delegate(GroupField gf) { return gf.Id == this.GroupId; }).Name;
			}
		}

		public int BankId
		{
			get { return (int)dRow["BankId"]; }
			set { dRow["BankId"] = value; }
		}

		public string columnBankName
		{
			get
			{
				// Throws when BankId is not in the bank cache.
				return BankField.GetBankField.Find(delegate(BankField bf) { return bf.Id == (int)dRow["BankId"]; }).Name;
			}
		}

		public DateTime columnStartDate
		{
			get { return (DateTime)dRow["StartDate"]; }
			set { dRow["StartDate"] = value; }
		}

		public string columnName
		{
			get { return (string)dRow["Name"]; }
			set { dRow["Name"] = value; }
		}

		public decimal columnMoney
		{
			get { return (decimal)dRow["Money"]; }
			set
			{
				dRow["Money"] = value;
				moneyPerTime = 0;
			}
		}

		public int columnDay
		{
			get { return (int)dRow["Day"]; }
			set { dRow["Day"] = value; }
		}

		public int columnTime
		{
			get { return (int)dRow["Time"]; }
			set
			{
				dRow["Time"] = value;
				moneyPerTime = 0;
			}
		}

		public int InterestId
		{
			get { return (int)dRow["InterestId"]; }
			set
			{
				dRow["InterestId"] = value;
				moneyPerTime = 0;
			}
		}

		public string columnInterestName
		{
			get
			{
				// Goes through DataTableInterest, which seeds default interests when the table is
				// empty; an unknown InterestId throws on [0].
				DataRow interest = KMData.DataTableInterest.Select("Id = " + InterestId)[0];
				return (string)interest["Name"];
			}
		}

		public bool columnUseCredit
		{
			get { return (bool)dRow["UseCredit"]; }
			set { dRow["UseCredit"] = value; }
		}

		public bool columnCompound
		{
			get { return (bool)dRow["Compound"]; }
			set { dRow["Compound"] = value; }
		}
	}
}

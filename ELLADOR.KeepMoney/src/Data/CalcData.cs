/*
 * Turns regular installment records into ledger entries for every period that has come due.
 * CalcRegular() visits each record and works out how many installments are due from the start
 * date, the installment day and the count already posted in Finish. It then adds one entry per due
 * period and advances Finish. Each entry's amount is the principal split evenly over columnTime,
 * plus the interest from CalcInterest.
 */
using System;
using System.Data;
using System.Diagnostics;

using ELLADOR.Controls;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Data
{
	/// <summary>
	/// 定期数据计算
	/// </summary>
    class CalcData
    {
		public static void Add(EntryField field)
		{
		}

		private static void CalcRegular(RegularEntryField field)
		{
			if (field.Finish == field.columnTime)
				return;
			BankField bf = BankField.GetBankField.Find(delegate(BankField bfl) { return bfl.Id == field.BankId; });
			Debug.Assert(!(bf == null));

			// Counts whole months from the start month to the current month, minus installments
			// already posted, and the current month counts only once its installment day is
			// reached. For example, with a January start, today 10 April, day 15 and Finish 1: 3
			// months minus 1, then minus 1 for the day, so one installment is due; a negative
			// count posts nothing.
			int number = -field.Finish;
			int day = field.columnDay;
			int remain = field.columnTime - field.Finish;

			DateTime date = field.columnStartDate;
			int now = DateTime.Now.Year * 12 + DateTime.Now.Month;
			while (date.Year * 12 + date.Month < now) {
				date = date.AddMonths(1);
				number++;
			}
			if (DateTime.Now.Day < day)
				number--;
			if (number == 0)
				return;
			if (number > remain)
				number = remain;
			date = field.columnStartDate;
			// Every installment in the batch gets the same amount, rounded to the configured money
			// decimal places.
			decimal money = Math.Round(field.columnMoney / field.columnTime + CalcInterest(field), Program.AppConfig.Money.DecimalPlaces);

			for (int i = 1; i <= number; i++) {
				int finish = field.Finish + 1;
				EntryField ef = new EntryField(field.GroupId);
				ef.columnName = field.columnName;
				ef.BankId = field.BankId;
				ef.columnNote = "第" + finish.ToString() + "期";
				// Installment N is dated N months after the start month, on the installment day.
				ef.Date = DateTimeUtil.yyyyMMdd(date.AddMonths(finish).Year, date.AddMonths(finish).Month, day);
				ef.Money = money;
				ef.EntryType = KMDEntryType.Regular;
				ef.Mark = field.Id.ToString();
				// Adding the entry moves the purse's balance.
				ef.AddRowToDataTable();
				field.Finish = finish;
			}
		}

		public static void CalcRegular()
		{
			foreach (RegularEntryField field in RegularEntryField.GetRegularEntryField)
				CalcRegular(field);
		}

		/// <summary>
		/// 计算每次的利息
		/// </summary>
		/// <param name="field">定期数据</param>
		/// <returns>每次定期计算的利息</returns>
		private static decimal CalcInterest(RegularEntryField field)
		{
			decimal result = 0;
			InterestField iField = new InterestField(KMData.DataTableInterest.Select("Id = " + field.InterestId)[0]);
			switch (iField.Mode) {
				case (int)InterestField.InterestMode.日息:
					break;
				case (int)InterestField.InterestMode.周息:
					break;
				case (int)InterestField.InterestMode.月息:
					// Only monthly interest is computed. A value above 1 is taken as a fixed
					// amount; otherwise it is a rate applied to columnMoney. The other modes yield
					// 0.
					if (iField.Value > 1)
						result = iField.Value;
					else
						result = field.columnMoney * iField.Value;
					break;
				case (int)InterestField.InterestMode.年息:
					break;
			}
			return result;
		}
    }
}

/*
 * Builds billing and calendar dates; the billing date follows the configured bill mode.
 */
using System;

namespace ELLADOR.KeepMoney.Util
{
    class DateTimeUtil
    {
        public static DateTime CalculateTheBillingDate(int year, int month)
        {
            if (Program.AppConfig.Bill.BillMode == BillsMode.Bill)
            {
                // In Bill mode the configured day is pulled back to the month's length, so a bill
                // day of 31 in February 2023 gives the 28th.
                int day = Program.AppConfig.Bill.BillDay;
                while (day > DateTime.DaysInMonth(year, month)) day--;

                return DateTimeUtil.yyyyMMdd(year, month, day);
            }
            else
            {

                return DateTimeUtil.yyyyMMdd(year, month,
                    DateTime.DaysInMonth(year,month));
            }
        }

        public static DateTime yyyyMMdd(int year, int month, int day)
        {
            // Month and day are padded to two digits, so (2024, 3, 5) becomes 20240305 before
            // parsing.
            return DateTime.ParseExact(year.ToString() + month.ToString("D2") + day.ToString("D2"), "yyyyMMdd", null);
        }

        public static DateTime RemoveTime(DateTime datetime)
        {
            return new DateTime(datetime.Year, datetime.Month, datetime.Day);
        }
    }
}

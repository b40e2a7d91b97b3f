/*
 * Builds an HTML statement for one month in a StringBuilder. It writes three parts: the overall
 * totals without transfers, one table per purse that had entries (transfers included), and income
 * and expense per group (without transfers). The file goes to the bill directory as "<month>.html"
 * and is opened with the system's default program. Sum and AppendTotals do the income and expense
 * split, Money formats amounts, and Html escapes names and notes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;

namespace ELLADOR.KeepMoney.Util
{
    /// <summary>
    /// Writes the monthly statement as an HTML file in AppDefines.billDirectory.
    /// </summary>
    public static class BillUtil
    {
        /// <summary>
        /// Writes the statement of the month ("yyyy-MM") and opens it. The period ends on the
        /// month's billing date (DateTimeUtil.CalculateTheBillingDate) and starts the day after
        /// the previous month's one.
        /// </summary>
        public static void GenerateBilling(string month)
        {
            DateTime first = DateTime.ParseExact(month, AppDefines.dateFormat_yyyy_MM, null);
            DateTime previous = first.AddMonths(-1);
            // The period starts the day after the previous month's billing date, so consecutive
            // statements neither overlap nor leave gaps.
            DateTime start = DateTimeUtil.CalculateTheBillingDate(previous.Year, previous.Month).AddDays(1);
            DateTime end = DateTimeUtil.CalculateTheBillingDate(first.Year, first.Month);

            List<EntryField> entries = EntryField.GetEntryField.FindAll(delegate(EntryField ef)
            {
                // Comparing with "< end + 1 day" keeps entries from any time on the billing date
                // itself.
                return ef.Date >= start && ef.Date < end.AddDays(1);
            });
            // Sorting here orders every purse table by date, because FindAll keeps list order.
            entries.Sort(delegate(EntryField a, EntryField b) { return a.Date.CompareTo(b.Date); });

            // Transfers only move money between purses: they count for the purses, not the totals.
            List<EntryField> noTransfer = entries.FindAll(delegate(EntryField ef) { return ef.EntryType != KMDEntryType.Transfer; });

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html><head><meta charset=\"utf-8\"><title>对账单 " + month + "</title>");
            sb.AppendLine("<style>body{font-family:sans-serif}table{border-collapse:collapse;margin-bottom:12px}td,th{border:1px solid #999;padding:2px 8px}td.m{text-align:right}</style>");
            sb.AppendLine("</head><body>");
            sb.AppendLine("<h1>" + AppDefines.fullName + " 对账单 " + month + "</h1>");
            sb.AppendLine("<p>" + LanguageUtil.从 + " " + start.ToString(AppDefines.dateFormat_yyyy_MM_dd) + " "
                + LanguageUtil.到 + " " + end.ToString(AppDefines.dateFormat_yyyy_MM_dd) + "</p>");

            sb.AppendLine("<table>");
            AppendTotals(sb, noTransfer);
            sb.AppendLine("</table>");

            sb.AppendLine("<h2>钱袋</h2>");
            foreach (BankField bank in BankField.GetBankField)
            {
                // This list uses entries, not noTransfer, because a transfer changes the balance
                // of each purse it touches.
                List<EntryField> bankEntries = entries.FindAll(delegate(EntryField ef) { return ef.BankId == bank.Id; });
                // Purses with no entries in the period get no heading or table.
                if (bankEntries.Count == 0) continue;

                sb.AppendLine("<h3>" + Html(bank.Name) + "</h3>");
                sb.AppendLine("<table><tr><th>" + LanguageUtil.日期 + "</th><th>" + LanguageUtil.摘要 + "</th><th>群组</th><th>"
                    + LanguageUtil.金额 + "</th><th>" + LanguageUtil.备注 + "</th></tr>");
                foreach (EntryField ef in bankEntries)
                {
                    sb.AppendLine("<tr><td>" + ef.columnDate + "</td><td>" + Html(ef.columnName) + "</td><td>" + Html(ef.columnGroupName)
                        + "</td><td class=\"m\">" + Money(ef.Money) + "</td><td>" + Html(ef.columnNote) + "</td></tr>");
                }
                // These totals include transfers, unlike the overall ones.
                AppendTotals(sb, bankEntries);
                sb.AppendLine("</table>");
            }

            sb.AppendLine("<h2>群组</h2>");
            sb.AppendLine("<table><tr><th>群组</th><th>收入</th><th>支出</th></tr>");
            foreach (GroupField group in GroupField.GetGroupField)
            {
                List<EntryField> groupEntries = noTransfer.FindAll(delegate(EntryField ef) { return ef.GroupId == group.Id; });
                if (groupEntries.Count == 0) continue;

                decimal income, expense;
                Sum(groupEntries, out income, out expense);
                sb.AppendLine("<tr><td>" + Html(group.Name) + "</td><td class=\"m\">" + Money(income)
                    + "</td><td class=\"m\">" + Money(expense) + "</td></tr>");
            }
            sb.AppendLine("</table>");
            sb.AppendLine("</body></html>");

            // CreateDirectory does nothing if the directory already exists.
            Directory.CreateDirectory(AppDefines.billDirectory);
            string file = Path.Combine(AppDefines.billDirectory, month + ".html");
            // UTF8Encoding(false) writes no byte order mark; the meta tag already declares utf-8.
            File.WriteAllText(file, sb.ToString(), new UTF8Encoding(false));

            // Where no program opens the file, the message tells where the statement is.
            try { Process.Start(file); }
            catch (System.ComponentModel.Win32Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("对账单已保存到 " + Path.GetFullPath(file) + "\r\n" + ex.Message, AppDefines.fullName);
            }
        }

        /// <summary>
        /// Rows of income, expense and balance (income plus the negative expense).
        /// </summary>
        private static void AppendTotals(StringBuilder sb, List<EntryField> entries)
        {
            // The rows span four columns, so they line up under the five-column purse tables.
            decimal income, expense;
            Sum(entries, out income, out expense);
            sb.AppendLine("<tr><th>收入</th><td class=\"m\" colspan=\"4\">" + Money(income) + "</td></tr>");
            sb.AppendLine("<tr><th>支出</th><td class=\"m\" colspan=\"4\">" + Money(expense) + "</td></tr>");
            // expense is a sum of non-positive amounts, so adding it gives the balance. For
            // example, income 500 and expense -320 give 180.
            sb.AppendLine("<tr><th>结余</th><td class=\"m\" colspan=\"4\">" + Money(income + expense) + "</td></tr>");
        }

        private static void Sum(List<EntryField> entries, out decimal income, out decimal expense)
        {
            income = 0;
            expense = 0;
            foreach (EntryField ef in entries)
            {
                // Amounts of zero fall into expense and leave it unchanged.
                if (ef.Money > 0)
                    income += ef.Money;
                else
                    expense += ef.Money;
            }
        }

        private static string Money(decimal value)
        {
            // The format string is built from the setting. For example, with DecimalPlaces 2 it is
            // "{0:f2}", and 3.5 prints as "3.50".
            return string.Format("{0:f" + Program.AppConfig.Money.DecimalPlaces + "}", value);
        }

        private static string Html(string text)
        {
            // & is replaced first, so the &lt; and &gt; added afterwards are not escaped a second
            // time.
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }
}

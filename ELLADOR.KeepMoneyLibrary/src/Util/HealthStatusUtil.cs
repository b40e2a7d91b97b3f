/*
 * Sorts overall finances into a grade from static running totals of income and expense. The first
 * read of either total scans every non-transfer entry, and AddEntry, RemoveEntry and EditEntry
 * then adjust the totals incrementally.
 */
using System;
using System.Collections.Generic;
using ELLADOR.KeepMoneyLibrary.Data;

namespace ELLADOR.KeepMoneyLibrary.Util
{
    class HealthStatusUtil
    {
        public enum Level
        {
            A, B, C, D, E, F, G
        }
        /// <summary>
        /// This sum is rebuilt only by CalculateStatistics; the incremental methods change just the
        /// two global totals.
        /// </summary>
        static decimal IncomePlusExpenseYearly = 0;
        private static decimal globalIncome = 0;
        private static decimal globalExpense = 0;
        /// <summary>
        /// Internal so that other code in the library can clear it and force a full recount on the
        /// next read.
        /// </summary>
        internal static bool counted = false;
        /// <summary>
        /// Starts at D and moves down one grade for each negative balance. Example: an overall loss
        /// with a profitable current year gives E, and losses on both give F.
        /// </summary>
        public static Level GetStatus()
        {
            int level = (int)Level.D;
            // Expenses are stored as negative sums, so adding them subtracts their size from income.
            if (GlobalIncome + GlobalExpense < 0) level += 1;
            if (IncomePlusExpenseYearly < 0) level += 1;
            return (Level)level;
        }

        internal static void AddEntry(EntryField field)
        {
            // A zero amount lands on the expense side, where adding it changes nothing.
            if (field.Money > 0) globalIncome += field.Money; else globalExpense += field.Money;
        }

        internal static void RemoveEntry(EntryField field)
        {
            if (field.Money > 0) globalIncome -= field.Money; else globalExpense -= field.Money;
        }

        internal static void EditEntry(EntryField field, decimal newValue)
        {
            // The old amount leaves its side and the new one joins the side of its own sign.
            RemoveEntry(field);
            if (newValue > 0) globalIncome += newValue; else globalExpense += newValue;
        }

        public static decimal GlobalIncome
        {
            get
            {
                // The first read after a data set is opened counts all its entries.
                if (!counted) CalculateStatistics();
                return globalIncome;
            }
        }

        public static decimal GlobalExpense
        {
            get
            {
                if (!counted) CalculateStatistics();
                return globalExpense;
            }
        }

        /// <summary>
        /// Sets counted before the loop, so the property reads that follow do not start another
        /// scan.
        /// </summary>
        private static void CalculateStatistics()
        {
            globalIncome = 0;
            globalExpense = 0;
            IncomePlusExpenseYearly = 0;
            counted = true;
            // Transfers are skipped, so moving money between banks changes neither income nor
            // expense.
            List<EntryField> fields = EntryField.GetEntryField.FindAll(ef => ef.EntryType != KMDEntryType.Transfer);
            int year = DateTime.Now.Year;
            foreach (EntryField field in fields)
            {
                if (field.Money > 0) globalIncome += field.Money; else globalExpense += field.Money;
                if (field.Date.Year == year) IncomePlusExpenseYearly += field.Money;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using ELLADOR.KeepMoneyLibrary.Data;

namespace ELLADOR.KeepMoneyLibrary.Util
{
    /// <summary>
    /// Keeps running income and expense totals in static fields shared across the whole process.
    /// </summary>
    class HealthStatusUtil
    {
        public enum Level
        {
            A, B, C, D, E, F, G
        }
        static decimal IncomePlusExpenseYearly = 0;
        private static decimal globalIncome = 0;
        private static decimal globalExpense = 0;
        /// <summary>
        /// Starts at D and moves one grade worse for each negative total, so the result is always
        /// D, E or F.
        /// </summary>
        public static Level GetStatus()
        {
            int level = (int)Level.D;
            // Expenses are stored as negative sums, so this difference adds their size to income
            // rather than subtracting it.
            if (globalIncome - globalExpense < 0) level += 1;
            if (IncomePlusExpenseYearly < 0) level += 1;
            return (Level)level;
        }

        internal static void AddEntry(EntryField field)
        {
            // Zero amounts go to the expense side; this does not matter because adding zero
            // changes nothing.
            if (field.Money > 0) globalIncome += field.Money; else globalExpense += field.Money;
        }

        internal static void RemoveEntry(EntryField field)
        {
            if (field.Money > 0) globalIncome -= field.Money; else globalExpense -= field.Money;
        }

        internal static void EditEntry(EntryField field, decimal newValue)
        {
            // The side is chosen by the old amount's sign, so an edit that flips the sign keeps
            // the change on the old side.
            if (field.Money > 0) globalIncome += newValue - field.Money; else globalExpense += newValue - field.Money;
        }

        public static decimal GlobalIncome
        {
            get
            {
                // A total of zero triggers a full recount, so a total that is really zero is
                // recomputed on every read.
                if (globalIncome == 0) CalculateStatistics();
                return globalIncome;
            }
        }

        public static decimal GlobalExpense
        {
            get
            {
                if (globalExpense == 0) CalculateStatistics();
                return globalExpense;
            }
        }

        private static void CalculateStatistics()
        {
            globalIncome = 0;
            globalExpense = 0;
            IncomePlusExpenseYearly = 0;
            // Transfers are left out because they move money between wallets and are neither
            // income nor expense.
            List<EntryField> fields = EntryField.GetEntryField.FindAll(ef => ef.EntryType != KMDEntryType.Transfer);
            int year = DateTime.Now.Year;
            foreach (EntryField field in fields)
            {
                if (field.Money > 0) globalIncome += field.Money; else globalExpense += field.Money;
                // Only entries from the current calendar year count toward the yearly figure used
                // by GetStatus.
                if (field.Date.Year == year) IncomePlusExpenseYearly += field.Money;
            }
        }
    }
}

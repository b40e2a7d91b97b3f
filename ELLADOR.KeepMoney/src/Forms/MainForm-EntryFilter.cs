using System;
using System.Text;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

using BrightIdeasSoftware;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.UI;
using ELLADOR.KeepMoney.Configuration;

namespace ELLADOR.KeepMoney.Forms
{
    public partial class MainForm : ParentForm
    {
        private void OnEntrysFilterModeChanged(object sender, EventArgs e)
        {
            var dtS = Program.YearShown;
            var dtE = Program.YearShown;
            switch (comboBoxSearch.SelectedIndex) {
                case 0:
                    dtE = Program.YearShown;
                    // One-month window ending on the shown day: for 31 March it starts on 1 March,
                    // both ends inclusive.
                    dtS = Program.YearShown.AddMonths(-1).AddDays(1);
                    break;
                case 1: // 当月
                    dtS = DateTime.ParseExact(DateTime.Now.ToString("yyyyMM") + "01", "yyyyMMdd", null);
                    dtE = dtS.AddDays(DateTime.DaysInMonth(dtS.Year, dtS.Month) - 1);
                    break;
                case 2: // 当週
                    // DayOfWeek counts Sunday as 0, so this steps back to the latest Sunday; with
                    // Monday-first weeks a Sunday belongs to the week that began six days before.
                    dtS = DateTime.Now.AddDays(-((int)DateTime.Now.DayOfWeek));
                    if (!configApp.FirstDayIsSunday) dtS = dtS.AddDays(DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? -6 : 1);
                    dtE = dtS.AddDays(6);
                    break;
                case 3:
                    listViewEntry.ClearObjects();
                    // Lists entries whose alert date has already passed, ignoring the date window.
                    listViewEntry.SetObjects(entryField.FindAll(delegate(EntryField ef) { return ef.AlertDate < DateTime.Now; }));
                    return;
            }
            listViewEntry.ClearObjects();
            // Whole days are compared, so an entry's time of day does not drop it from either end.
            listViewEntry.SetObjects(entryField.FindAll(delegate(EntryField ef) { return ef.Date.Date >= dtS.Date && ef.Date.Date <= dtE.Date; }));
        }
        
        private void OnEntrysFilter(object sender, EventArgs e)
        {
            // 按期间、按金额过滤
            StringBuilder sbFilter = new StringBuilder();
            // The start/end pair only narrows by date when it runs forward; a reversed pair leaves
            // the date part of the filter out entirely instead of matching nothing. The end day is
            // included whatever the entries' time of day.
            if (dateTimePickerDetailStart.Value <= dateTimePickerDetailEnd.Value) {
                sbFilter.Append("Date >= '" + dateTimePickerDetailStart.Value.Date + " ' And Date < '" + dateTimePickerDetailEnd.Value.Date.AddDays(1) + " '");
            }
            // An upper amount of zero turns the amount range off, so a range ending at exactly
            // zero cannot be asked for. The range is of the amount's size, so expenses (stored
            // negative) match it too.
            if (numericUpDownDetailEnd.Value != 0) {
                if (sbFilter.Length > 0) sbFilter.Append(" And ");
                sbFilter.Append("(Money >= " + numericUpDownDetailStart.Value + " And Money <= " + numericUpDownDetailEnd.Value + " Or Money <= -" + numericUpDownDetailStart.Value + " And Money >= -" + numericUpDownDetailEnd.Value + ") ");
            }
            
            // 按金额是否为正过滤
            List<EntryField> efs = new List<EntryField>();
            // An empty filter string selects every row of the table. Each row's listed entry is
            // the program's own, so editing or deleting it from the results keeps the lists in step.
            foreach (DataRow dr in Data.KMData.DataTableEntrys.Select(sbFilter.ToString())) {
                efs.Add(entryField.Find(ef => ef.Row == dr));
            }
            // With both boxes checked or both unchecked no sign filter runs; zero amounts are
            // dropped only when one box alone is checked.
            if (checkBoxDetailIncome.Checked && !checkBoxDetailExpenses.Checked) {
                efs = efs.FindAll(delegate(EntryField ef) { return ef.Money > 0; });
            } else if (!checkBoxDetailIncome.Checked && checkBoxDetailExpenses.Checked) {
                efs = efs.FindAll(delegate(EntryField ef) { return ef.Money < 0; });
            }
            
            listViewEntry.ClearObjects();
            listViewEntry.SetObjects(efs);
        }
        
        private void OnLeftPanelExpanding(object sender, BSE.Windows.Forms.XPanderStateChangeEventArgs e)
        {
            if (configMainForm.UItype == UiType.Money) {
                listViewGtd1.Visible = false;
                treeViewExGroup.Visible = true;
            } else {
                listViewGtd1.Visible = true;
                treeViewExGroup.Visible = false;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

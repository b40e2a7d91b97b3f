/*
 * Builds the series of a WinForms Chart from the program's entries. ShowChart clears the old
 * series and stores the chosen type in the app config. It then either draws the caller's XY list
 * as a pie or replaces that list with income and expense totals for Program.YearShown. These are
 * daily totals for a line chart or monthly totals for a column chart. Config flags decide whether
 * empty days are kept, whether zero points are hidden and what sign expenses have. The drawing
 * helpers read only Yfirst and Ysecond of each XY.
 */
using ELLADOR.KeepMoney.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace ELLADOR.KeepMoney.Util
{
    /// <summary>
    /// A chart point with an object X and up to four decimal Y values. The shorter constructors set
    /// the unused Y fields to zero, because a struct constructor must assign every field.
    /// </summary>
    struct XY
    {
        public object X;
        public decimal Yfirst;
        public decimal Ysecond;
        public decimal Ythird;
        public decimal Yfourth;
        public XY(object x, decimal Yfirst)
        {
            this.X = x;
            this.Yfirst = Yfirst;
            this.Ysecond = 0;
            this.Ythird = 0;
            this.Yfourth = 0;
        }
        public XY(object x, decimal Yfirst, decimal Ysecond)
        {
            this.X = x;
            this.Yfirst = Yfirst;
            this.Ysecond = Ysecond;
            this.Ythird = 0;
            this.Yfourth = 0;
        }
        public XY(object x, decimal Yfirst, decimal Ysecond, decimal Ythird, decimal Yfourth)
        {
            this.X = x;
            this.Yfirst = Yfirst;
            this.Ysecond = Ysecond;
            this.Ythird = Ythird;
            this.Yfourth = Yfourth;
        }
    }
    class ChartUtil
    {
        public static void ShowChart(ChartType pType, Chart chartPanel, List<XY> XYvalue)
        {
            chartPanel.Series.Clear();
            // Saved before drawing, so the config records the last type requested even if the list
            // is null.
            Program.AppConfig.Charts.DefaultChart = pType;
            switch (pType)
            {
                // Normal and Pie both plot the caller's list as a pie.
                case ChartType.Normal: ShowChartPie(chartPanel, XYvalue);
                    break;
                case ChartType.Line:
                // The caller's list is ignored and rebuilt from the entries of the shown month.
                XYvalue = new List<XY>();
                // Runs over days 1 to the month's length, for example 1 to 29 for February in a
                // leap year.
                for (int i = 1; i <= DateTime.DaysInMonth(Program.YearShown.Year, Program.YearShown.Month); i++)
                {
                    List<EntryField> dayEntries = EntryField.GetEntryField.FindAll((EntryField ef)=>{ 
                             // Entries match on the shown year, month and day. Transfers never count.
                             return ef.EntryType != KMDEntryType.Transfer && ef.Date.Year == Program.YearShown.Year && ef.Date.Month == Program.YearShown.Month && ef.Date.Day == i;
					});
					// A day with no entries is skipped unless LineMode is set. With LineMode on,
					// it gives totals of 0 and 0, which HideZero can still drop.
					if (!(dayEntries.Count == 0 && !Program.AppConfig.Charts.LineMode))
					{
						decimal income = 0m;
						decimal expense = 0m;
						foreach (EntryField ef in dayEntries)
						{
							// Money above zero is summed into income. Zero and negative amounts go into
							// expense, so expense is never positive here.
							if (ef.Money > 0m)
							{
								income += ef.Money;
							}
							else
							{
								expense += ef.Money;
							}
						}
						// expense is flipped to positive by default. For example, entries of -30 and
						// -20 are plotted as 50 unless ExpensesDisplayedAsNegative is set.
						if (!Program.AppConfig.Charts.ExpensesDisplayedAsNegative)
						{
							expense = -expense;
						}
						// A point is dropped only when HideZero is set and both totals are zero.
						if (!Program.AppConfig.Charts.HideZero || income != 0m || expense != 0m)
						{
							// X is the day number. Income goes to Yfirst and expense to Ysecond,
							// which ShowChartLine plots.
							XYvalue.Add(new XY(i, income, expense));
						}
					}
				}
				ShowChartLine(XYvalue, chartPanel);
				break;
			case ChartType.Histogram:
				// The caller's list is ignored and rebuilt as one point per month of the shown
				// year.
				XYvalue = new List<XY>();
				// Each of the 12 months of the shown year.
				for (int j = 1; j <= 12; j++)
				{
					// Unlike the line chart, months without entries are not skipped here, so only
					// HideZero can leave a month out.
					List<EntryField> monthEntries = EntryField.GetEntryField.FindAll((EntryField ef)=>{ 
						return ef.EntryType != KMDEntryType.Transfer && ef.Date.Year == Program.YearShown.Year && ef.Date.Month == j;
					});
					decimal income = 0m;
					decimal expense = 0m;
					foreach (EntryField ef in monthEntries)
					{
						if (ef.Money > 0m)
						{
							income += ef.Money;
						}
						else
						{
							expense += ef.Money;
						}
					}
					// Same sign rule as the daily chart: summed expenses are made positive unless
					// ExpensesDisplayedAsNegative is set.
					if (!Program.AppConfig.Charts.ExpensesDisplayedAsNegative)
					{
						expense = -expense;
					}
					if (!Program.AppConfig.Charts.HideZero || income != 0m || expense != 0m)
					{
						XYvalue.Add(new XY(j, income, expense));
					}
				}
				ShowChartHistogram(XYvalue, chartPanel);
				break;
			case ChartType.Pie:
				ShowChartPie(chartPanel, XYvalue);
				break;
			}
		}
		private static void ShowChartPie(Chart chartPanel, List<XY> XYvalue)
		{
            // A null list leaves the chart with no series, since ShowChart has already cleared it.
            if (XYvalue == null)
                return;
            Debug.Assert(XYvalue != null);
			// Every later line looks this single series up by the name "default".
			chartPanel.Series.Add(new Series("default", 20));
			chartPanel.Series["default"]["PieDrawingStyle"] = "SoftEdge";
			chartPanel.Series["default"].ChartType = SeriesChartType.Pie;
			chartPanel.Series["default"]["PieLabelStyle"] = "Inside";
			chartPanel.Series["default"].LabelForeColor = Color.White;
			chartPanel.Series["default"].IsValueShownAsLabel = true;
			foreach (XY xy in XYvalue)
			{
				// Only Yfirst is plotted. X gives the slice label.
				chartPanel.Series["default"].Points.AddXY(xy.X, xy.Yfirst);
			}
		}
		private static void ShowChartHistogram(List<XY> XYs, Chart chartPanelLeft)
		{
			// The two localized names are the lookup keys for all the styling and points below.
			chartPanelLeft.Series.Add(new Series(LanguageUtil.收入月, 20));
			chartPanelLeft.Series.Add(new Series(LanguageUtil.支出月, 20));
			chartPanelLeft.Series[LanguageUtil.收入月].ChartType = SeriesChartType.Column;
			chartPanelLeft.Series[LanguageUtil.支出月].ChartType = SeriesChartType.Column;
			// The label colours are ARGB integers from the money config: plus colour for income,
			// minus colour for expense.
			chartPanelLeft.Series[LanguageUtil.收入月].LabelForeColor = Color.FromArgb(Program.AppConfig.Money.PlusColor);
			chartPanelLeft.Series[LanguageUtil.支出月].LabelForeColor = Color.FromArgb(Program.AppConfig.Money.MinusColor);
			chartPanelLeft.Series[LanguageUtil.收入月].IsValueShownAsLabel = true;
			chartPanelLeft.Series[LanguageUtil.支出月].IsValueShownAsLabel = true;
			chartPanelLeft.Series[LanguageUtil.收入月]["DrawingStyle"] = "Cylinder";
			chartPanelLeft.Series[LanguageUtil.支出月]["DrawingStyle"] = "Cylinder";
			foreach (XY xy in XYs)
			{
				// Each XY gives one income column and one expense column at the same X.
				chartPanelLeft.Series[LanguageUtil.收入月].Points.AddXY(xy.X, xy.Yfirst);
				chartPanelLeft.Series[LanguageUtil.支出月].Points.AddXY(xy.X, xy.Ysecond);
			}
		}
		private static void ShowChartLine(List<XY> XYs, Chart chartPanelLeft)
		{
			// The points are added before the styling. The later property settings apply to the
			// whole series, so the order does not change the result.
			chartPanelLeft.Series.Add(new Series(LanguageUtil.收入日, 20));
			chartPanelLeft.Series.Add(new Series(LanguageUtil.支出日, 20));
			foreach (XY xy in XYs)
			{
				chartPanelLeft.Series[LanguageUtil.收入日].Points.AddXY(xy.X, xy.Yfirst);
				chartPanelLeft.Series[LanguageUtil.支出日].Points.AddXY(xy.X, xy.Ysecond);
			}
			// Smooth curves with circle markers connect the day points. Missing days are simply
			// not plotted.
			chartPanelLeft.Series[LanguageUtil.收入日].ChartType = SeriesChartType.Spline;
			chartPanelLeft.Series[LanguageUtil.支出日].ChartType = SeriesChartType.Spline;
			chartPanelLeft.Series[LanguageUtil.收入日].MarkerStyle = MarkerStyle.Circle;
			chartPanelLeft.Series[LanguageUtil.支出日].MarkerStyle = MarkerStyle.Circle;
			chartPanelLeft.Series[LanguageUtil.收入日].MarkerSize = 8;
			chartPanelLeft.Series[LanguageUtil.支出日].MarkerSize = 8;
			chartPanelLeft.Series[LanguageUtil.收入日].BorderWidth = 3;
			chartPanelLeft.Series[LanguageUtil.支出日].BorderWidth = 3;
			chartPanelLeft.Series[LanguageUtil.收入日].LabelForeColor = Color.FromArgb(Program.AppConfig.Money.PlusColor);
			chartPanelLeft.Series[LanguageUtil.支出日].LabelForeColor = Color.FromArgb(Program.AppConfig.Money.MinusColor);
			chartPanelLeft.Series[LanguageUtil.收入日].IsValueShownAsLabel = true;
			chartPanelLeft.Series[LanguageUtil.支出日].IsValueShownAsLabel = true;
		}
	}
}

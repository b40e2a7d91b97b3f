/*
 * Wraps rows of the GTD entries table. The DataRow constructor adopts an existing row, while the
 * group-id constructor builds a detached row that joins the table only on AddRowToDataTable.
 * GetGtdEntryField turns optional start and end bounds and an unfinished-only switch into a
 * DataTable filter and wraps each matching row, with no static cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;

namespace ELLADOR.KeepMoneyLibrary.Data
{
	public class GtdEntryField
	{
		private bool add = false;
		private DataRow dRow = null;

		public GtdEntryField(DataRow row)
		{
			Debug.Assert(row != null);
			dRow = row;
		}

		public GtdEntryField(int GtdGroupId)
		{
			dRow = KMData.DataTableGtdEntrys.NewRow();
			dRow["GtdGroupId"] = GtdGroupId;
			add = true;
		}

		public void Remove()
		{
			KMData.DataTableGtdEntrys.Rows.Remove(dRow);
		}

		/// <summary>
		/// Example: a start bound only, with ShowOverdueData false, gives "StartDateTime &gt;= '…'
		/// and Finish = false". With both bounds null and ShowOverdueData true, the filter is empty
		/// and every row is returned. Dates use DateTime's default string form, which follows the
		/// current culture.
		/// </summary>
		public static List<GtdEntryField> GetGtdEntryField(DateTime? startTime, DateTime? endTime, bool ShowOverdueData)
		{
			List<GtdEntryField> list = new List<GtdEntryField>();
			StringBuilder sb = new StringBuilder();
			if (startTime != null)
			{
				sb.Append("StartDateTime >= '" + startTime + "'");
				if (endTime != null)
					sb.Append(" and EndDateTime <= '" + endTime + "'");
			}
			else if (endTime != null)
				sb.Append("EndDateTime <= '" + endTime + "'");
			if (!ShowOverdueData)
			{
				if (sb.Length > 0)
					sb.Append(" and ");
				sb.Append("Finish = false");
			}
			foreach (DataRow row in KMData.DataTableGtdEntrys.Select(sb.ToString()))
			{
				list.Add(new GtdEntryField(row));
			}
			return list;
		}

		public void AddRowToDataTable()
		{
			if (!add)
				return;

			KMData.DataTableGtdEntrys.Rows.Add(dRow);
			add = false;
		}

		public DateTime StartTime
		{
			get { return (DateTime)dRow["StartDateTime"]; }
			set { dRow["StartDateTime"] = value; }
		}

		public DateTime EndTime
		{
			get { return (DateTime)dRow["EndDateTime"]; }
			set { dRow["EndDateTime"] = value; }
		}

		public bool Finish
		{
			get { return (bool)dRow["Finish"]; }
			set { dRow["Finish"] = value; }
		}

		public string Title
		{
			get { return (string)dRow["Name"]; }
			set { dRow["Name"] = value; }
		}

		public string Note
		{
			get { return (string)dRow["Note"]; }
			set { dRow["Note"] = value; }
		}

		public int Level
		{
			get { return (int)dRow["Level"]; }
			set { dRow["Level"] = value; }
		}

		public GtdGroupField GtdGroup
		{
			get
			{
				// Looks the group up on every read and wraps it in a new GtdGroupField; a missing
				// group throws on [0].
				return new GtdGroupField(KMData.DataTableGtdGroups.Select("Id = " + dRow["GtdGroupId"])[0]);
			}
			set
			{
				dRow["GtdGroupId"] = value.Id;
			}
		}
	}
}

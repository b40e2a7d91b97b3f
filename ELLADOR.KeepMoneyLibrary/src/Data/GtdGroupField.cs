using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace ELLADOR.KeepMoneyLibrary.Data
{
	/// <summary>
	/// Wraps one row of the GtdGroups table; the static list caches a wrapper for every row.
	/// </summary>
	public class GtdGroupField
	{
		private DataRow dRow = null;
		private static List<GtdGroupField> fields = new List<GtdGroupField>();

		public GtdGroupField(DataRow row)
		{
			Debug.Assert(row != null);
			dRow = row;
		}

		/// <summary>
		/// Filled from the table only while the cache is empty.
		/// </summary>
		public static List<GtdGroupField> GetGtdGroupField
		{
			get
			{
				if (fields.Count == 0)
				{
					foreach (DataRow row in KMData.DataTableGtdGroups.Rows)
						fields.Add(new GtdGroupField(row));
				}

				return fields;
			}
		}

		public int Id
		{
			get { return (int)dRow["Id"]; }
		}
	}
}

/*
 * Wraps rows of the groups table as GroupField objects and keeps a static list of them, filled
 * from the table on first read. It answers tree questions over the ParentGroupId links, where 0
 * marks a top-level group. A group built with the three-argument constructor joins the table and
 * the list only when AddNewRowToDataTable runs. GetAllSubGroupIds walks the table with Select,
 * while SearchAllSubField, ChangeParentGroup and Remove walk the static list, so the two have to
 * hold the same groups. TagField keeps a static name list beside the tags table, with a per-tag
 * usage count in column Amout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Text;
using ELLADOR.KeepMoneyLibrary.Util;

namespace ELLADOR.KeepMoneyLibrary.Data
{
	public class GroupField
	{
		private DataRow dRow = null;
		/// <summary>
		/// True only for a detached row from the three-argument constructor; AddNewRowToDataTable
		/// clears it, so a second call does nothing.
		/// </summary>
		private bool add = false;
		/// <summary>
		/// Position of this group in the array last returned by GetGroupNames.
		/// </summary>
		private int index = 0;
		/// <summary>
		/// Shared cache of group wrappers. Several methods read it directly rather than through
		/// GetGroupField, so they see only groups already loaded or added.
		/// </summary>
		private static List<GroupField> fields = new List<GroupField>();

		public GroupField(DataRow row)
		{
			dRow = row;
		}

		public void AddNewRowToDataTable()
		{
			if (!add)
				return;

			// A cache never read yet is loaded before the row joins the table, so it keeps the
			// stored groups and holds this one once.
			GetGroupField.Add(this);
			KMData.DataTableGroups.Rows.Add(dRow);
			add = false;
		}

		/// <summary>
		/// The row stays detached until AddNewRowToDataTable, so Select-based queries such as
		/// GetAllSubGroupIds do not see it before then.
		/// </summary>
		public GroupField(int parentGroupId, string text, bool income)
		{
			dRow = KMData.DataTableGroups.NewRow();
			dRow["ParentGroupId"] = parentGroupId;
			dRow["Name"] = text;
			dRow["IorE"] = income;

			add = true;
		}

		/// <summary>
		/// Depth-first over the table, and the ParentGroupId links must form a tree. Example: with
		/// 2 and 3 under 1 and 4 under 2, a call for 1 yields rows 2, 3, then 4.
		/// </summary>
		private static DataRow[] GetAllSubGroupRows(int parentGroupId)
		{
			List<DataRow> rowList = new List<DataRow>();
			DataRow[] drs = KMData.DataTableGroups.Select("ParentGroupId = " + parentGroupId);
			rowList.AddRange(drs);
			foreach (DataRow row in drs)
			{
				rowList.AddRange(GetAllSubGroupRows((int)row["Id"]));
			}
			return rowList.ToArray();
		}

		/// <summary>
		/// Moves this group under newGroupId and lifts its direct children to this group's old
		/// parent, so they stay in place instead of following. Example: with A under 0 and B under
		/// A, A.ChangeParentGroup(5) puts B under 0 and A under 5. Deeper descendants keep their
		/// links.
		/// </summary>
		public void ChangeParentGroup(int newGroupId)
		{
			List<GroupField> subList = fields.FindAll(delegate(GroupField gf) { return gf.ParentGroupId == Id; });
			foreach (var subGroupField in subList)
				subGroupField.ParentGroupId = ParentGroupId;
			ParentGroupId = newGroupId;
		}

		public bool SearchAllSubField(int subGroupId)
		{
			return SearchField(this.Id, subGroupId);
		}

		/// <summary>
		/// Depth-first search of the static list for subId below parentId, stopping at the first
		/// match; a parent with no children yields false.
		/// </summary>
		private bool SearchField(int parentId, int subId)
		{
			bool founded = false;
			List<GroupField> subList = fields.FindAll(delegate(GroupField gf) { return gf.ParentGroupId == parentId; });
			foreach (var gf in subList)
			{
				if (gf.Id == subId)
					founded = true;
				if (founded)
					break;
				if (!founded)
					founded = SearchField(gf.Id, subId);
			}
			return founded;
		}

		/// <summary>
		/// groupId must be in the cache, or Find returns null and reading IorE throws.
		/// </summary>
		public static bool GetGroupType(int groupId)
		{
			Debug.Assert(GetGroupField.Count != 0);
			GroupField field = GetGroupField.Find(delegate(GroupField f) { return f.Id == groupId; });
			return field.IorE;
		}

		/// <summary>
		/// An empty list is refilled from the table, so the first read after Clear rebuilds it.
		/// Reading DataTableGroups may first seed default groups into an empty table.
		/// </summary>
		public static List<GroupField> GetGroupField
		{
			get
			{
				if (fields.Count == 0)
				{
					foreach (DataRow row in KMData.DataTableGroups.Rows)
						fields.Add(new GroupField(row));
					Debug.Assert(fields.Count != 0, "GroupField");
				}

				return fields;
			}
		}

		public static List<int> GetAllSubGroupIds(int parentGroupId)
		{
			List<int> idList = new List<int>();
			DataRow[] drs = GetAllSubGroupRows(parentGroupId);

			foreach (DataRow dr in drs)
				idList.Add((int)dr["Id"]);

			return idList;
		}

		/// <summary>
		/// Emits each top-level group followed by its subtree in pre-order, with two dots per
		/// depth, and stores each array position in that group's index. Example: A with child B
		/// with child C gives A, ..B, ....C at indexes 0, 1, 2. A group whose parent is neither 0
		/// nor in the list is left out and keeps its old index.
		/// </summary>
		public static string[] GetGroupNames(List<GroupField> fields)
		{
			List<string> comboxItems = new List<string>();
			foreach (GroupField gf in fields)
			{
				if (gf.ParentGroupId == 0)		//level 0
				{
					gf.index = comboxItems.Count;
					comboxItems.Add(gf.Name);

					if (fields.Find(delegate(GroupField f) { return f.ParentGroupId == gf.Id; }) != null)
						ReFillGroups(1, gf.Id, fields, comboxItems);
				}
			}
			return comboxItems.ToArray();
		}

		private static void ReFillGroups(int level, int parentId, List<GroupField> fields, List<string> comboxItems)
		{
			StringBuilder prefix = new StringBuilder();
			for (int i = 0; i < level; i++)
				prefix.Append("..");
			foreach (GroupField gf in fields.FindAll(delegate(GroupField gfield) { return gfield.ParentGroupId == parentId; }))
			{
				gf.index = comboxItems.Count;
				comboxItems.Add(prefix.ToString() + gf.Name);
				if (fields.Find(delegate(GroupField gfield) { return gfield.ParentGroupId == gf.Id; }) != null)
					ReFillGroups(level + 1, gf.Id, fields, comboxItems);
			}
			prefix.Remove(0, prefix.Length);
		}

		/// <summary>
		/// Takes the first top-level group of the requested kind, or failing that any group of that
		/// kind. The Id -1 row is excluded from both searches. The result is a new wrapper, not the
		/// instance held in the static list.
		/// </summary>
		public static GroupField GetDefaultGroup(bool income)
		{
			DataRow[] drs = KMData.DataTableGroups.Select("Id <> -1 and ParentGroupId = 0 and IorE = " + income.ToString());
			DataRow dr = drs.Length > 0 ? drs[0] : null;

			if (dr == null)
			{
				drs = KMData.DataTableGroups.Select("Id <> -1 and IorE = " + income.ToString());
				dr = drs.Length > 0 ? drs[0] : null;
			}

			System.Diagnostics.Debug.Assert(dr != null);
			if (dr == null)
				return null;

			return new GroupField(dr);
		}

		/// <summary>
		/// Children go first, recursively, then this group's entries if requested, then its own row
		/// and cache entry. FindAll returns a copy, so the recursive removals from fields do not
		/// disturb this loop.
		/// </summary>
		public void Remove(bool removeEntryField)
		{
			List<GroupField> subList = fields.FindAll(delegate(GroupField gf) { return gf.ParentGroupId == Id; });
			foreach (var subGroupField in subList)
				subGroupField.Remove(removeEntryField);
			if (removeEntryField)
			{
				List<EntryField> efList = EntryField.GetEntryField.FindAll(delegate(EntryField ef) { return ef.GroupId == Id; });
				foreach (var field in efList)
					field.Remove();
			}
			KMData.DataTableGroups.Rows.Remove(dRow);
			fields.Remove(this);
		}

		public DataRow Row
		{
			get { return dRow; }
		}

		public int Index
		{
			get { return index; }
		}

		public string Note
		{
			get { return (string)dRow["Note"]; }
			set { dRow["Note"] = value; }
		}

		public int Id
		{
			get { return (int)dRow["Id"]; }
		}

		public int ParentGroupId
		{
			get { return (int)dRow["ParentGroupId"]; }
			set { dRow["ParentGroupId"] = value; }
		}

		public string Name
		{
			get { return (string)dRow["Name"]; }
			set { dRow["Name"] = value; }
		}

		public bool IorE
		{
			get { return (bool)dRow["IorE"]; }
			set { dRow["IorE"] = value; }
		}

		public int IconIndex
		{
			get { return (int)dRow["IconIndex"]; }
			set { dRow["IconIndex"] = value; }
		}
	}

	public class TagField
	{
		static List<String> tags = new List<String>();

		private TagField()
		{
		}

		/// <summary>
		/// Doubles single quotes so the name stays inside the quoted filter literal: a'b becomes
		/// 'a''b'.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Lowers the tag's usage count and deletes the row and cached name only when the count is
		/// 1 or less. The tag must exist, since [0] on an empty Select result throws.
		/// </summary>
		public static void RemoveTag(String tag)
		{
			DataRow row = KMData.DataTableTags.Select("Name = '" + EscapeFilterValue(tag) + "'")[0];
			if ((int)row["Amout"] > 1)
				row["Amout"] = (int)row["Amout"] - 1;
			else
			{
				KMData.DataTableTags.Rows.Remove(row);
				tags.Remove(tag);
			}
		}

		public static List<String> GetTagField
		{
			get
			{
				if (tags.Count == 0)
				{
					foreach (DataRow row in KMData.DataTableTags.Rows)
						tags.Add((string)row["Name"]);
				}

				return tags;
			}
		}

		/// <summary>
		/// Amout is not set here, so AddTag's increment relies on the column giving new rows a
		/// numeric default.
		/// </summary>
		public static DataRow NewTag(string tag)
		{
			DataRow row = KMData.DataTableTags.NewRow();
			row["Name"] = tag;
			KMData.DataTableTags.Rows.Add(row);
			tags.Add(tag);
			return row;
		}

		/// <summary>
		/// Each name raises its count by one and is created first when absent; a name listed twice
		/// counts twice.
		/// </summary>
		public static void AddTag(List<string> names)
		{
			foreach (String tag in names)
			{
				DataRow[] rows = KMData.DataTableTags.Select("Name = '" + EscapeFilterValue(tag) + "'");
				DataRow row;
				if (rows.Length == 0)
				{
					row = NewTag(tag);
				}
				else
					row = rows[0];

				row["Amout"] = (int)row["Amout"] + 1;
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Data;

namespace ELLADOR.KeepMoney.Data
{
    /// <summary>
    /// Static helpers over the Tags table, which keeps each tag's usage count in column Amout.
    /// </summary>
    public class TagField
    {
        private static List<string> tags = new List<string>();

        private TagField()
        {
        }

        /// <summary>
        /// Gets the tag names.
        /// </summary>
        public static List<string> GetTagField
        {
            get
            {
                if (tags.Count == 0)
                {
                    foreach (DataRow row in KMData.DataTableTags.Rows)
                    {
                        tags.Add((string)row["Name"]);
                    }
                }
                return tags;
            }
        }

        /// <summary>
        /// Adds a tag row with a count of 0.
        /// </summary>
        public static DataRow NewTag(string tag)
        {
            // The list is loaded before the row is added, so the tag is listed once.
            List<string> list = GetTagField;
            DataRow row = KMData.DataTableTags.NewRow();
            row["Name"] = tag;
            KMData.DataTableTags.Rows.Add(row);
            list.Add(tag);
            return row;
        }

        /// <summary>
        /// Each name counts once more, a name without a row gets one.
        /// </summary>
        public static void AddTag(List<string> tags)
        {
            foreach (string tag in tags)
            {
                DataRow[] rows = KMData.DataTableTags.Select("Name = '" + EscapeFilterValue(tag) + "'");
                DataRow row = rows.Length == 0 ? NewTag(tag) : rows[0];
                row["Amout"] = (int)row["Amout"] + 1;
            }
        }

        /// <summary>
        /// Counts the tag once less; the row goes when its count reaches 0.
        /// </summary>
        public static void RemoveTag(string tag)
        {
            // A tag the table does not list (one read in from elsewhere) has nothing to count.
            DataRow[] rows = KMData.DataTableTags.Select("Name = '" + EscapeFilterValue(tag) + "'");
            if (rows.Length == 0) return;
            DataRow row = rows[0];
            if ((int)row["Amout"] > 1)
                row["Amout"] = (int)row["Amout"] - 1;
            else
            {
                KMData.DataTableTags.Rows.Remove(row);
                GetTagField.Remove(tag);
            }
        }

        /// <summary>
        /// Doubles single quotes for a quoted DataTable filter literal.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value.Replace("'", "''");
        }
    }
}

/*
 * Wraps one row of the accounts table, reading and writing its Name and Password cells, and looks
 * up the row whose Tag equals a given string.
 */
using System;

namespace ELLADOR.KeepMoneyLibrary.Data
{
    public class AccoutField
    {
        System.Data.DataRow dRow = null;
        public AccoutField(System.Data.DataRow row)
        {
            dRow = row;
        }

        public string Name
        {
            get { return (string)dRow["Name"]; }
            set { dRow["Name"] = value; }
        }

        public string Password
        {
            get { return (string)dRow["Password"]; }
            set { dRow["Password"] = value; }
        }

        public static AccoutField GetAccountFieldByTag(string tag)
        {
            // Doubling single quotes keeps the tag one literal inside the Select filter; if no row
            // matches, indexing [0] throws.
            string escapedTag = tag == null ? null : tag.Replace("'", "''");
            return new AccoutField(KMData.DataTableAccounts.Select("Tag = '" + escapedTag + "'")[0]);
        }
    }
}

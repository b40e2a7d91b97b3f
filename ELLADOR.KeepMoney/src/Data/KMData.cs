/*
 * Holds the ledger as a DataSet of nine named tables, either built fresh with seed rows or loaded
 * from a file read as gzip-compressed XML with a fallback to plain XML. After a load,
 * InitData.UpdateDataSet brings tables from older files up to the current schema and makes expense
 * amounts negative. The constructor then copies each table into a static field, so every static
 * accessor and query here works on the tables of the most recently constructed KMData. Several
 * accessors reseed a table with its default rows whenever they find it empty. InitData owns the
 * schema, the seed rows and the upgrade steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Data
{
    /// <summary>
    /// Each new instance replaces the static table fields that the static members below read, so
    /// two open instances cannot be used side by side through those members.
    /// </summary>
    public sealed class KMData : DataSet
    {

        /// <summary>
        /// Sets DataSetName between BeginInit and EndInit; the constructor calls Init, not this
        /// method.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.DataSetName = "KeepMoney";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// Reports whether the last constructor run assigned a non-null Entrys table. It says
        /// nothing about the other tables, and it is false before any KMData is built.
        /// </summary>
        public static bool IsDataLoadSuccessfully
        {
            get
            {
                return dtEntry != null;
            }
        }

        /// <summary>
        /// When newFile is true, an empty schema with seed rows is built; otherwise file is loaded.
        /// If the plain XML fallback also throws, the finally block still runs the upgrade and
        /// shows a message box if that fails. The read exception then leaves the constructor before
        /// the static fields change, so they keep the previous instance's tables.
        /// </summary>
        public KMData(string file, bool newFile)
        {
            if (newFile)
            {
                Init();
            }
            else
            {
                try
                {
                    try
                    {
                        // First try: treat the file as gzip-compressed XML. A file that is not
                        // gzip makes the read throw and falls through to the plain read below.
                        FileStream f = new FileStream(file, FileMode.Open, FileAccess.Read);
                        GZipStream z = new GZipStream(f, CompressionMode.Decompress);
                        StreamReader sr = new StreamReader(z);
                        // Disposing the reader closes the GZip and file streams beneath it, also
                        // when ReadXml throws on a file that is not gzip.
                        using (sr)
                        this.ReadXml(sr);
                    }
                    catch
                    {
                        // Fallback: read the same path as uncompressed XML. A missing or
                        // unreadable file throws here too, and nothing inside the constructor
                        // catches that.
                        this.ReadXml(file);
                    }
                }
                finally
                {
                    // Runs whether or not a read succeeded. The upgrade looks up RegularEntrys,
                    // Groups and Entrys by name, so when nothing loaded it throws, and the message
                    // box reports the file as missing or inaccessible.
                    try
                    {
                        InitData d = new InitData();
                        d.UpdateDataSet(this);
                    }
                    catch
                    {
                        MessageBox.Show("无法打开 " + file + "\r\n文件丢失或文件路径无法访问");
                    }
                }
            }
            // Debug.Assert checks only in debug builds. In a release build a missing table leaves
            // its field null, and the reseeding accessors then throw NullReferenceException on
            // Rows.
            dtEntryGroup = this.Tables["Groups"];
            Debug.Assert(dtEntryGroup != null, "Groups");
            dtEntry = this.Tables["Entrys"];
            Debug.Assert(dtEntry != null, "Entrys");
            dtEntryTag = this.Tables["Tags"];
            Debug.Assert(dtEntryTag != null, "Tags");
            dtEntryBank = this.Tables["Banks"];
            Debug.Assert(dtEntryBank != null, "Banks");
            dtAccount = this.Tables["Accounts"];
            Debug.Assert(dtAccount != null, "Accounts");
            dtGtdGroup = this.Tables["GtdGroups"];
            Debug.Assert(dtGtdGroup != null, "GtdGroups");
            dtGtdEntry = this.Tables["GtdEntrys"];
            Debug.Assert(dtGtdEntry != null, "GtdEntrys");
            dtRegularEntry = this.Tables["RegularEntrys"];
            Debug.Assert(dtRegularEntry != null, "RegularEntrys");
            dtInterest = this.Tables["Interests"];
            Debug.Assert(dtInterest != null, "Interests");
        }

        /// <summary>
        /// Reset drops any tables and relations before InitDataSet adds the nine new ones, because
        /// adding a table whose name is already present throws. The name set afterwards becomes the
        /// root element name when the set is written as XML.
        /// </summary>
        private void Init()
        {
            this.Reset();
            this.DataSetName = "KeepMoney";
            InitData d = new InitData();
            d.InitDataSet(this);
        }

        private static DataTable dtInterest = null;
        /// <summary>
        /// Reading this reseeds an empty table. If every row was deleted, the two default interest
        /// rates come back, with new Ids taken from the auto-increment counter.
        /// </summary>
        public static DataTable DataTableInterest
        {
            get
            {
                if (dtInterest.Rows.Count == 0)
                {
                    InitData d = new InitData();
                    d.InitInterestsData(dtInterest);
                }
                return dtInterest;
            }
        }

        static DataTable dtRegularEntry = null;
        /// <summary>
        /// Unlike the Interests, Groups, Banks and GtdGroups accessors, this one returns the table
        /// as it is, even when it is empty.
        /// </summary>
        public static DataTable DataTableRegular
        {
            get
            {
                return dtRegularEntry;
            }
        }

        static DataTable dtEntryGroup = null;
        public static DataTable DataTableGroups
        {
            get
            {
                // An empty Groups table gets the income and expense top-level groups back on read.
                if (dtEntryGroup.Rows.Count == 0)
                {
                    InitData d = new InitData();
                    d.InitGroupsData(dtEntryGroup);
                }
                return dtEntryGroup;
            }
        }

        static DataTable dtEntry = null;
        public static DataTable DataTableEntrys
        {
            get
            {
                return dtEntry;
            }
        }

        static DataTable dtEntryTag = null;
        public static DataTable DataTableTags
        {
            get
            {
                return dtEntryTag;
            }
        }

        static DataTable dtEntryBank = null;
        public static DataTable DataTableBanks
        {
            get
            {
                // An empty Banks table gets the default bank row back on read.
                if (dtEntryBank.Rows.Count == 0)
                {
                    InitData d = new InitData();
                    d.InitBanksData(dtEntryBank);
                }
                return dtEntryBank;
            }
        }


        static DataTable dtAccount = null;
        public static DataTable DataTableAccounts
        {
            get
            {
                return dtAccount;
            }
        }

        static DataTable dtGtdGroup = null;
        public static DataTable DataTableGtdGroups
        {
            get
            {
                // An empty GtdGroups table gets its one default group back on read.
                if (dtGtdGroup.Rows.Count == 0)
                {
                    InitData d = new InitData();
                    d.InitGtdGroupData(dtGtdGroup);
                }
                return dtGtdGroup;
            }
        }

        static DataTable dtGtdEntry = null;
        public static DataTable DataTableGtdEntrys
        {
            get
            {
                return dtGtdEntry;
            }
        }

        /// <summary>
        /// Collects every descendant of parentGroupId but not the parent itself: all direct
        /// children first, then each child's subtree in turn. With 3 and 4 under group 1 and 5
        /// under 3, the result is 3, 4, 5. Passing 0 walks from the top-level groups. Parent links
        /// must form a tree; a group that is its own ancestor makes the recursion never end.
        /// </summary>
        public static DataRow[] GetAllSubGroupRows(int parentGroupId)
        {
            List<DataRow> rows = new List<DataRow>();
            DataRow[] children = dtEntryGroup.Select("ParentGroupId = " + parentGroupId);
            rows.AddRange(children);
            foreach (DataRow dr in children)
                rows.AddRange(GetAllSubGroupRows((int)dr["Id"]));
            return rows.ToArray();
        }

        /// <summary>
        /// Returns an empty string when no group has this Id. Id is unique, so at most one row
        /// matches.
        /// </summary>
        public static string GetGroupNameById(int groupId)
        {
            DataRow[] rows = dtEntryGroup.Select("Id = " + groupId);
            if (rows.Length == 0)
                return string.Empty;
            else
                return (string)rows[0]["Name"];
        }

        /// <summary>
        /// Each bound is cut to midnight by formatting it as yyyyMMdd and parsing it back, and both
        /// ends are inclusive. An end of 15:00 therefore becomes 00:00 that day, and an entry timed
        /// 09:00 on the end day is left out. The bounds go into the filter through DateTime's
        /// current-culture ToString, with a space before each closing quote.
        /// </summary>
        public static DataRow[] GetEntrysByDate(DateTime start, DateTime end)
        {
            return dtEntry.Select("Date >= '" + DateTime.ParseExact(start.ToString("yyyyMMdd"), "yyyyMMdd", null) + " ' and Date <= '" + DateTime.ParseExact(end.ToString("yyyyMMdd"), "yyyyMMdd", null) + " '");
        }

        /// <summary>
        /// Writes one cell and reports success. Only the Banks table is handled, and any other
        /// tableName returns false with no change. A missing rowId makes [0] throw
        /// IndexOutOfRangeException, and a bad column name or value also fails; each error is
        /// caught and returned as false.
        /// </summary>
        public static bool SetRowValue(DataTableName tableName, int rowId, string columnName, object newValue)
        {
            bool updated = true;
            try
            {
                switch (tableName)
                {
                    case DataTableName.Banks:
                        dtEntryBank.Select("Id = " + rowId)[0][columnName] = newValue;
                        break;

                    default:
                        updated = false;
                        break;
                }
            }
            catch
            {
                updated = false;
            }
            return updated;
        }
    }


    /// <summary>
    /// Values run from 0 to 8 in declaration order. The names match the table names except Interest
    /// and Regular, which stand for Interests and RegularEntrys.
    /// </summary>
    public enum DataTableName
    {
        Interest,
        Regular,
        Groups,
        Entrys,
        Tags,
        Banks,
        Accounts,
        GtdGroups,
        GtdEntrys,
    }

    /// <summary>
    /// Builds the schema, fills the seed rows and upgrades sets loaded from older files. KMData
    /// creates a fresh instance for each call, and the class keeps no state.
    /// </summary>
    internal class InitData
    {
        /// <summary>
        /// Every Id column is a unique, non-null auto-increment. Some start at 0 and some at 1, and
        /// the start fixes the Ids the seed rows receive. Seed rows go in before a table joins the
        /// set. Entrys, GtdEntrys and RegularEntrys start empty, and Accounts gets one row built
        /// inline.
        /// </summary>
        internal void InitDataSet(DataSet ds)
        {
            //Interests
            DataTable tiTemp = new DataTable("Interests");
            // Seed 0 means the first seeded interest gets Id 0, the same value as the InterestId
            // default in RegularEntrys.
            DataColumn tiCol1 = new DataColumn("Id", typeof(Int32));
            tiCol1.AllowDBNull = false;
            tiCol1.Unique = true;
            tiCol1.AutoIncrement = true;
            tiCol1.AutoIncrementSeed = 0;
            tiCol1.AutoIncrementStep = 1;
            tiCol1.ReadOnly = true;

            DataColumn tiCol2 = new DataColumn("Name", typeof(string));
            tiCol2.AllowDBNull = false;
            tiCol2.Unique = false;
            tiCol2.DefaultValue = string.Empty;

            DataColumn tiCol3 = new DataColumn("Mode", typeof(Int32));
            tiCol3.AllowDBNull = false;
            tiCol3.DefaultValue = 0;
            tiCol3.Unique = false;

            DataColumn tiCol4 = new DataColumn("Value", typeof(Decimal));
            tiCol4.AllowDBNull = false;
            tiCol4.DefaultValue = 0;
            tiCol4.Unique = false;

            tiTemp.Columns.AddRange(new DataColumn[] { tiCol1, tiCol2, tiCol3, tiCol4 });
            this.InitInterestsData(tiTemp);

            //Groups
            DataTable tgTemp = new DataTable("Groups");

            // Seed 1 gives the two seeded groups Ids 1 and 2, so ParentGroupId 0 matches no group
            // and marks a top-level group.
            DataColumn tgCol1 = new DataColumn("Id", typeof(Int32));
            tgCol1.AllowDBNull = false;
            tgCol1.Unique = true;
            tgCol1.AutoIncrement = true;
            tgCol1.AutoIncrementSeed = 1;
            tgCol1.AutoIncrementStep = 1;
            tgCol1.ReadOnly = true;

            DataColumn tgCol2 = new DataColumn("Name", typeof(string));
            tgCol2.AllowDBNull = false;
            tgCol2.Unique = false;
            tgCol2.DefaultValue = string.Empty;

            // For groups with IorE false, UpdateDataSet negates the positive amounts of their
            // entries on every load.
            DataColumn tgCol3 = new DataColumn("IorE", typeof(Boolean));
            tgCol3.AllowDBNull = false;
            tgCol3.Unique = false;
            tgCol3.DefaultValue = true;

            DataColumn tgCol4 = new DataColumn("ParentGroupId", typeof(Int32));
            tgCol4.AllowDBNull = false;
            tgCol4.Unique = false;
            tgCol4.DefaultValue = 0;

            DataColumn tgCol5 = new DataColumn("IconIndex", typeof(Int32));
            tgCol5.AllowDBNull = false;
            tgCol5.Unique = false;
            tgCol5.DefaultValue = 0;

            DataColumn tgCol6 = new DataColumn("Note", typeof(string));
            tgCol6.AllowDBNull = false;
            tgCol6.Unique = false;
            tgCol6.DefaultValue = string.Empty;


            DataColumn tgCol7 = new DataColumn("Dirty", typeof(Boolean));
            tgCol7.AllowDBNull = false;
            tgCol7.DefaultValue = false;
            tgCol7.Unique = false;

            tgTemp.Columns.AddRange(new DataColumn[] { tgCol1, tgCol2, tgCol3, tgCol4, tgCol5, tgCol6, tgCol7 });
            this.InitGroupsData(tgTemp);


            //Entrys
            DataTable teTemp = new DataTable("Entrys");

            // Entrys starts at Id 1. GroupId, BankId and Date have no default and refuse null, so
            // a new row must set them or adding it throws NoNullAllowedException.
            DataColumn tCol5 = new DataColumn("Id", typeof(Int32));
            tCol5.AllowDBNull = false;
            tCol5.AutoIncrementStep = 1;
            tCol5.AutoIncrementSeed = 1;
            tCol5.AutoIncrement = true;
            tCol5.Unique = true;
            tCol5.ReadOnly = true;

            DataColumn tCol6 = new DataColumn("GroupId", typeof(Int32));
            tCol6.AllowDBNull = false;
            tCol6.Unique = false;

            DataColumn tCol7 = new DataColumn("Tag", typeof(String));
            tCol7.AllowDBNull = true;
            tCol7.Unique = false;

            DataColumn tCol9 = new DataColumn("Name", typeof(string));
            tCol9.AllowDBNull = false;
            tCol9.DefaultValue = string.Empty;
            tCol9.Unique = false;

            DataColumn tCol8 = new DataColumn("Money", typeof(decimal));
            tCol8.AllowDBNull = false;
            tCol8.Unique = false;
            tCol8.DefaultValue = 0;


            DataColumn tCol10 = new DataColumn("Date", typeof(DateTime));
            tCol10.AllowDBNull = false;
            tCol10.Unique = false;

            DataColumn tCol11 = new DataColumn("Note", typeof(string));
            tCol11.AllowDBNull = false;
            tCol11.DefaultValue = string.Empty;
            tCol11.Unique = false;

            DataColumn tCol12 = new DataColumn("BankId", typeof(Int32));
            tCol12.AllowDBNull = false;
            tCol12.Unique = false;

            DataColumn tCol13 = new DataColumn("AlertDate", typeof(DateTime));
            tCol13.AllowDBNull = true;
            tCol13.Unique = false;

            DataColumn tCol14 = new DataColumn("EntryType", typeof(Int32));
            tCol14.Unique = false;
            tCol14.AllowDBNull = false;
            tCol14.DefaultValue = 0;

            DataColumn tCol15 = new DataColumn("Mark", typeof(string));
            tCol15.DefaultValue = string.Empty;
            tCol15.Unique = false;
            tCol15.AllowDBNull = true;

            teTemp.Columns.AddRange(new DataColumn[] { tCol5, tCol6, tCol7, tCol9, tCol8, tCol10, tCol11, tCol12, tCol13, tCol14, tCol15 });

            //Tags
            DataTable ttTemp = new DataTable("Tags");

            // Tags have no Id column. Name is the unique key, so adding a name that already exists
            // throws ConstraintException.
            DataColumn ttCol1 = new DataColumn("Name", typeof(string));
            ttCol1.AllowDBNull = false;
            ttCol1.Unique = true;
            ttCol1.DefaultValue = string.Empty;

            DataColumn ttCol2 = new DataColumn("Amout", typeof(Int32));
            ttCol2.AllowDBNull = false;
            ttCol2.Unique = false;
            ttCol2.DefaultValue = 0;

            ttTemp.Columns.Add(ttCol1);
            ttTemp.Columns.Add(ttCol2);
            this.InitTagData(ttTemp);

            DataTable tbTemp = new DataTable("Banks");
            DataColumn tbCol1 = new DataColumn("Id", typeof(Int32));
            tbCol1.AllowDBNull = false;
            tbCol1.Unique = true;
            tbCol1.AutoIncrement = true;
            tbCol1.AutoIncrementSeed = 1;
            tbCol1.AutoIncrementStep = 1;
            tbCol1.ReadOnly = true;

            DataColumn tbCol2 = new DataColumn("Name", typeof(string));
            tbCol2.AllowDBNull = true;
            tbCol2.Unique = false;
            tbCol2.DefaultValue = string.Empty;


            DataColumn tbCol3 = new DataColumn("Url", typeof(string));
            tbCol3.AllowDBNull = false;
            tbCol3.DefaultValue = string.Empty;
            tbCol3.Unique = false;

            DataColumn tbCol4 = new DataColumn("Credit", typeof(Decimal));
            tbCol4.AllowDBNull = false;
            tbCol4.DefaultValue = 0;
            tbCol4.Unique = false;

            DataColumn tbCol5 = new DataColumn("Default", typeof(Boolean));
            tbCol5.AllowDBNull = false;
            tbCol5.DefaultValue = false;
            tbCol5.Unique = false;

            DataColumn tbCol6 = new DataColumn("Balance", typeof(Decimal));
            tbCol6.AllowDBNull = false;
            tbCol6.DefaultValue = 0;
            tbCol6.Unique = false;

            DataColumn tbCol7 = new DataColumn("Visible", typeof(Boolean));
            tbCol7.Unique = false;
            tbCol7.AllowDBNull = false;
            tbCol7.DefaultValue = true;

            DataColumn tbCol8 = new DataColumn("Enable", typeof(Boolean));
            tbCol8.Unique = false;
            tbCol8.AllowDBNull = false;
            tbCol8.DefaultValue = true;

            tbTemp.Columns.AddRange(new DataColumn[] { tbCol1, tbCol2, tbCol3, tbCol4, tbCol5, tbCol6, tbCol7, tbCol8 });
            this.InitBanksData(tbTemp);

            // Name and Tag are both unique, so each extra account needs a new Name and a new Tag.
            // One account row with fixed values is added below.
            DataTable taTemp = new DataTable("Accounts");
            DataColumn taCol1 = new DataColumn("Id", typeof(int));
            taCol1.AllowDBNull = false;
            taCol1.Unique = true;
            taCol1.AutoIncrement = true;
            taCol1.AutoIncrementSeed = 1;
            taCol1.AutoIncrementStep = 1;
            taCol1.ReadOnly = true;

            DataColumn taCol2 = new DataColumn("Name", typeof(string));
            taCol2.AllowDBNull = false;
            taCol2.Unique = true;
            taCol2.DefaultValue = string.Empty;

            DataColumn taCol3 = new DataColumn("Password", typeof(string));
            taCol3.AllowDBNull = false;
            taCol3.Unique = false;

            DataColumn taCol4 = new DataColumn("Tag", typeof(string));
            taCol4.AllowDBNull = false;
            taCol4.Unique = true;
            taCol4.DefaultValue = string.Empty;

            taTemp.Columns.AddRange(new DataColumn[] { taCol1, taCol2, taCol3, taCol4 });
            DataRow adminRow = taTemp.NewRow();
            adminRow["Name"] = "admin";
            adminRow["Password"] = "admin";
            adminRow["Tag"] = "kmoney";
            taTemp.Rows.Add(adminRow);

            DataTable tggTemp = new DataTable("GtdGroups");

            // Color has no default, so each new row must set it; the seeded group sets it from
            // GtdColor.
            DataColumn tggCol1 = new DataColumn("Id", typeof(Int32));
            tggCol1.Unique = true;
            tggCol1.AutoIncrement = true;
            tggCol1.AutoIncrementSeed = 0;
            tggCol1.AutoIncrementStep = 1;
            tggCol1.AllowDBNull = false;
            tggCol1.ReadOnly = true;

            DataColumn tggCol2 = new DataColumn("Name", typeof(string));
            tggCol2.Unique = false;
            tggCol2.AllowDBNull = false;
            tggCol2.DefaultValue = string.Empty;

            DataColumn tggCol3 = new DataColumn("Color", typeof(Int32));
            tggCol3.AllowDBNull = false;
            tggCol3.Unique = false;

            DataColumn tggCol4 = new DataColumn("Checked", typeof(Boolean));
            tggCol4.Unique = false;
            tggCol4.AllowDBNull = false;
            tggCol4.DefaultValue = true;

            tggTemp.Columns.AddRange(new DataColumn[] { tggCol1, tggCol2, tggCol3, tggCol4 });
            InitGtdGroupData(tggTemp);

            DataTable tgeTemp = new DataTable("GtdEntrys");


            // Unlike most Id columns, this one and the RegularEntrys Id are not read-only, so
            // callers can assign them. StartDateTime and EndDateTime have no default and must be
            // set.
            DataColumn tgeCol1 = new DataColumn("Id", typeof(Int32));
            tgeCol1.Unique = true;
            tgeCol1.AutoIncrementStep = 1;
            tgeCol1.AutoIncrementSeed = 0;
            tgeCol1.AutoIncrement = true;
            tgeCol1.AllowDBNull = false;

            DataColumn tgeCol2 = new DataColumn("GtdGroupId", typeof(Int32));
            tgeCol2.AllowDBNull = false;
            tgeCol2.Unique = false;
            tgeCol2.DefaultValue = 0;

            DataColumn tgeCol3 = new DataColumn("Name", typeof(string));
            tgeCol3.AllowDBNull = false;
            tgeCol3.Unique = false;
            tgeCol3.DefaultValue = string.Empty;

            DataColumn tgeCol4 = new DataColumn("Note", typeof(string));
            tgeCol4.Unique = false;
            tgeCol4.AllowDBNull = false;
            tgeCol4.DefaultValue = string.Empty;

            DataColumn tgeCol5 = new DataColumn("StartDateTime", typeof(DateTime));
            tgeCol5.AllowDBNull = false;
            tgeCol5.Unique = false;

            DataColumn tgeCol6 = new DataColumn("EndDateTime", typeof(DateTime));
            tgeCol6.AllowDBNull = false;
            tgeCol6.Unique = false;

            DataColumn tgeCol7 = new DataColumn("Finish", typeof(Boolean));
            tgeCol7.AllowDBNull = false;
            tgeCol7.Unique = false;
            tgeCol7.DefaultValue = false;

            DataColumn tgeCol8 = new DataColumn("Alert", typeof(String));
            tgeCol8.AllowDBNull = true;
            tgeCol8.Unique = false;

            DataColumn tgeCol9 = new DataColumn("AlertType", typeof(string));
            tgeCol9.AllowDBNull = true;
            tgeCol9.Unique = false;

            DataColumn tgeCol10 = new DataColumn("Level", typeof(Int32));
            tgeCol10.AllowDBNull = false;
            tgeCol10.Unique = false;
            tgeCol10.DefaultValue = 0;

            tgeTemp.Columns.AddRange(new DataColumn[] { tgeCol1, tgeCol2, tgeCol3, tgeCol4, tgeCol5, tgeCol6, tgeCol7, tgeCol8, tgeCol9, tgeCol10 });

            DataTable trTemp = new DataTable("RegularEntrys");

            DataColumn ttCol3 = new DataColumn("Id", typeof(Int32));
            ttCol3.Unique = true;
            ttCol3.AutoIncrement = true;
            ttCol3.AutoIncrementSeed = 0;
            ttCol3.AutoIncrementStep = 1;
            ttCol3.AllowDBNull = false;

            DataColumn ttCol14 = new DataColumn("Name", typeof(string));
            ttCol14.Unique = false;
            ttCol14.AllowDBNull = false;
            ttCol14.DefaultValue = "新增账务";

            DataColumn ttCol4 = new DataColumn("Money", typeof(decimal));
            ttCol4.AllowDBNull = false;
            ttCol4.Unique = false;
            ttCol4.DefaultValue = 0;

            // Day defaults to 24 and Time to 12. StartDate has no default and must be set.
            DataColumn ttCol5 = new DataColumn("Day", typeof(Int32));
            ttCol5.Unique = false;
            ttCol5.AllowDBNull = false;
            ttCol5.DefaultValue = 24;

            DataColumn ttCol6 = new DataColumn("Time", typeof(Int32));
            ttCol6.Unique = false;
            ttCol6.AllowDBNull = false;
            ttCol6.DefaultValue = 12;

            DataColumn ttCol7 = new DataColumn("StartDate", typeof(DateTime));
            ttCol7.Unique = false;
            ttCol7.AllowDBNull = false;

            DataColumn ttCol8 = new DataColumn("Finish", typeof(Int32));
            ttCol8.Unique = false;
            ttCol8.AllowDBNull = false;
            ttCol8.DefaultValue = 0;

            DataColumn ttCol9 = new DataColumn("GroupId", typeof(Int32));
            ttCol9.Unique = false;
            ttCol9.AllowDBNull = false;
            ttCol9.DefaultValue = 0;


            DataColumn ttCol11 = new DataColumn("BankId", typeof(Int32));
            ttCol11.AllowDBNull = false;
            ttCol11.Unique = false;
            ttCol11.DefaultValue = 0;

            DataColumn ttCol12 = new DataColumn("Note", typeof(string));
            ttCol12.Unique = false;
            ttCol12.AllowDBNull = false;
            ttCol12.DefaultValue = string.Empty;

            DataColumn ttCol13 = new DataColumn("InterestId", typeof(Int32));
            ttCol13.Unique = false;
            ttCol13.AllowDBNull = false;
            ttCol13.DefaultValue = 0;

            DataColumn ttCol15 = new DataColumn("UseCredit", typeof(Boolean));
            ttCol15.Unique = false;
            ttCol15.AllowDBNull = false;
            ttCol15.DefaultValue = false;

            DataColumn ttCol16 = new DataColumn("Compound", typeof(Boolean));
            ttCol16.AllowDBNull = false;
            ttCol16.DefaultValue = false;
            ttCol16.Unique = false;

            // Note comes before BankId here, unlike the declaration order, and this is the column
            // order the table gets.
            trTemp.Columns.AddRange(new DataColumn[]							{																		ttCol3, 
																								ttCol14, 
																								ttCol4, 
																								ttCol5, 
																								ttCol6, 
																								ttCol7, 
																								ttCol8, 
																								ttCol9, 
																								ttCol12,
																								ttCol11,
																								ttCol13,
																								ttCol15,
																									ttCol16											});
            // RegularEntrys is added on its own, so it comes first in ds.Tables, ahead of the
            // eight tables added next.
            ds.Tables.Add(trTemp);


            ds.Tables.AddRange(new DataTable[] { tgTemp, teTemp, ttTemp, tbTemp, taTemp, tggTemp, tgeTemp, tiTemp });


        }

        /// <summary>
        /// Adds the two tag names from LanguageUtil. Name is unique, so calling this on a table
        /// that already holds either name throws ConstraintException.
        /// </summary>
        internal void InitTagData(DataTable table)
        {
            DataRow dr = table.NewRow();
            dr["Name"] = LanguageUtil.借款;
            table.Rows.Add(dr);

            DataRow dr2 = table.NewRow();
            dr2["Name"] = LanguageUtil.贷款;
            table.Rows.Add(dr2);
        }

        /// <summary>
        /// Adds one GTD group, which gets Id 0 from the seed-0 counter of a fresh table.
        /// </summary>
        internal void InitGtdGroupData(DataTable table)
        {
            DataRow dr = table.NewRow();
            dr["Name"] = "工作";
            dr["Color"] = (int)GtdColor.蓝色;
            dr["Checked"] = true;
            table.Rows.Add(dr);
        }

        /// <summary>
        /// Both rates are 0.0005, converted from double into the Decimal column. The second row's
        /// name is that rate as a percent: 0.0005 × 100 = 0.05%. Only the first row sets Mode; the
        /// second keeps the default 0.
        /// </summary>
        internal void InitInterestsData(DataTable table)
        {
            DataRow r1 = table.NewRow();
            DataRow r2 = table.NewRow();
            r1["Name"] = "信用卡";
            r1["Mode"] = (int)InterestField.InterestMode.日息;
            r1["Value"] = 0.0005;
            r2["Name"] = "0.05%";
            r2["Value"] = 0.0005;

            table.Rows.Add(r1);
            table.Rows.Add(r2);
        }

        /// <summary>
        /// Adds one bank marked Default. Credit and Balance stay 0, and Visible and Enable stay
        /// true, from the column defaults.
        /// </summary>
        internal void InitBanksData(DataTable table)
        {
            DataRow dr = table.NewRow();
            dr["Name"] = "钱包";
            dr["Url"] = "http://www.ledger.example";
            dr["Default"] = true;
            table.Rows.Add(dr);
        }

        /// <summary>
        /// Adds two top-level groups, one with IorE true and IconIndex 1 and one with IorE false
        /// and IconIndex 2. Both rows are built before either is added.
        /// </summary>
        internal void InitGroupsData(DataTable table)
        {
            DataRow dr = table.NewRow();
            dr["Name"] = "收入";
            dr["IorE"] = true;
            dr["ParentGroupId"] = 0;
            dr["IconIndex"] = 1;
            dr["Dirty"] = false;

            DataRow dr2 = table.NewRow();
            dr2["Name"] = "支出";
            dr2["IorE"] = false;
            dr2["ParentGroupId"] = 0;
            dr2["IconIndex"] = 2;
            dr2["Dirty"] = false;

            table.Rows.Add(dr);
            table.Rows.Add(dr2);
        }

        /// <summary>
        /// Upgrades a set read from a file in three steps. The first two run only when their marker
        /// is missing, so a file already in the current schema goes straight to the third, which
        /// runs on every load.
        /// </summary>
        internal void UpdateDataSet(DataSet ds)
        {
            // When the Interests table is missing, this creates it with the same schema as
            // InitDataSet, seeds it, and gives RegularEntrys an InterestId column. Existing
            // RegularEntrys rows take the default 0, which matches the Id of the first seeded
            // interest. RegularEntrys must exist; otherwise Tables returns null and the Add
            // throws.
            if (!ds.Tables.Contains("Interests"))
            {
                DataTable tiTemp = new DataTable("Interests");
                DataColumn tiCol1 = new DataColumn("Id", typeof(Int32));
                tiCol1.AllowDBNull = false;
                tiCol1.Unique = true;
                tiCol1.AutoIncrement = true;
                tiCol1.AutoIncrementSeed = 0;
                tiCol1.AutoIncrementStep = 1;
                tiCol1.ReadOnly = true;

                DataColumn tiCol2 = new DataColumn("Name", typeof(string));
                tiCol2.AllowDBNull = false;
                tiCol2.Unique = false;
                tiCol2.DefaultValue = string.Empty;

                DataColumn tiCol3 = new DataColumn("Mode", typeof(Int32));
                tiCol3.AllowDBNull = false;
                tiCol3.DefaultValue = 0;
                tiCol3.Unique = false;

                DataColumn tiCol4 = new DataColumn("Value", typeof(Decimal));
                tiCol4.AllowDBNull = false;
                tiCol4.DefaultValue = 0;
                tiCol4.Unique = false;

                tiTemp.Columns.AddRange(new DataColumn[] { tiCol1, tiCol2, tiCol3, tiCol4 });

                ds.Tables.Add(tiTemp);

                this.InitInterestsData(tiTemp);

                DataColumn ttCol13 = new DataColumn("InterestId", typeof(Int32));
                ttCol13.Unique = false;
                ttCol13.AllowDBNull = false;
                ttCol13.DefaultValue = 0;
                ds.Tables["RegularEntrys"].Columns.Add(ttCol13);
            }

            // UseCredit is the marker for this step. When it is missing, UseCredit and Compound
            // are both added with default false, the GtdGroups Id is made read-only, and the two
            // default tags are added. A file that already holds either tag name makes InitTagData
            // throw.
            if (!ds.Tables["RegularEntrys"].Columns.Contains("UseCredit"))
            {
                DataColumn ttCol15 = new DataColumn("UseCredit", typeof(Boolean));
                ttCol15.Unique = false;
                ttCol15.AllowDBNull = false;
                ttCol15.DefaultValue = false;

                DataColumn ttCol16 = new DataColumn("Compound", typeof(Boolean));
                ttCol16.AllowDBNull = false;
                ttCol16.DefaultValue = false;
                ttCol16.Unique = false;

                ds.Tables["RegularEntrys"].Columns.Add(ttCol15);
                ds.Tables["RegularEntrys"].Columns.Add(ttCol16);

                ds.Tables["GtdGroups"].Columns["Id"].ReadOnly = true;
                this.InitTagData(ds.Tables["Tags"]);
            }

            // Runs on every load: any entry whose group has IorE false and whose Money is above
            // zero is negated. Zero and negative amounts are left alone, so 35.00 in an expense
            // group becomes -35.00 once and repeated loads change nothing more. Only an entry's
            // own GroupId counts, so entries under a subgroup follow that subgroup's IorE. Each
            // group rescans every entry.
            foreach (DataRow dr in ds.Tables["Groups"].Rows)
            {
                if (!(bool)dr["IorE"])
                {
                    foreach (DataRow de in ds.Tables["Entrys"].Rows)
                    {
                        if ((int)de["GroupId"] == (int)dr["Id"] && (decimal)de["Money"] > 0)
                        {
                            de["Money"] = -(decimal)de["Money"];
                        }
                    }
                }

            }
        }
    }
}

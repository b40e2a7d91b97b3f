/*
 * Builds an empty ledger DataSet: InitDataSet defines nine tables column by column, seeds five of
 * them with starting rows and then adds all nine to the given DataSet. Each seeding helper runs
 * only after its table's columns exist, because NewRow shapes a row from the table's current
 * schema. Most tables key their rows on an auto-incremented Id, while Tags has no Id and relies on
 * its unique Name instead. UpdateDataSet takes a DataSet but changes nothing.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace ELLADOR.KeepMoneyLibrary.Data
{
    internal class InitData
    {
        /// <summary>
        /// The DataSet must not already hold tables with these names, since adding a table whose
        /// name is taken throws.
        /// </summary>
        internal void InitDataSet(DataSet ds)
        {
            // Unlike Groups, Banks and Accounts, this table starts its Id at 0, so the first
            // seeded interest row gets Id 0 and the second gets Id 1.
            DataTable table = new DataTable("Interests");
            DataColumn column = new DataColumn("Id", typeof(int));
            column.AllowDBNull = false;
            column.Unique = true;
            column.AutoIncrement = true;
            column.AutoIncrementSeed = 0;
            column.AutoIncrementStep = 1;
            // Once a row is added, a read-only Id cannot be overwritten by callers, so
            // auto-increment is its only source.
            column.ReadOnly = true;
            DataColumn column1 = new DataColumn("Name", typeof(string));
            column1.AllowDBNull = false;
            column1.Unique = false;
            // A non-null column with a default lets a new row be added even when the caller never
            // sets that cell.
            column1.DefaultValue = String.Empty;
            DataColumn column2 = new DataColumn("Mode", typeof(int));
            column2.AllowDBNull = false;
            column2.DefaultValue = 0;
            column2.Unique = false;
            DataColumn column3 = new DataColumn("Value", typeof(decimal));
            column3.AllowDBNull = false;
            column3.DefaultValue = 0;
            column3.Unique = false;
            table.Columns.AddRange(new DataColumn[] { column, column1, column2, column3 });
            // Seeding happens before the table joins the DataSet; the rows travel with it when it
            // is added at the end.
            InitInterestsData(table);

            // Ids start at 1 here, so the income row seeded below gets Id 1 and the expense row
            // gets Id 2.
            DataTable dataTableGroups = new DataTable("Groups");
            column = new DataColumn("Id", typeof(int));
            column.AllowDBNull = false;
            column.Unique = true;
            column.AutoIncrement = true;
            column.AutoIncrementSeed = 1;
            column.AutoIncrementStep = 1;
            column.ReadOnly = true;
            column1 = new DataColumn("Name", typeof(string));
            column1.AllowDBNull = false;
            column1.Unique = false;
            column1.DefaultValue = String.Empty;
            // The seeded income row has true and the expense row false; a new group that omits the
            // value falls on the income row's side.
            column2 = new DataColumn("IorE", typeof(bool));
            column2.AllowDBNull = false;
            column2.Unique = false;
            column2.DefaultValue = true;
            // Both seeded groups keep 0, and no Groups Id can be 0 because Ids start at 1.
            column3 = new DataColumn("ParentGroupId", typeof(int));
            column3.AllowDBNull = false;
            column3.Unique = false;
            column3.DefaultValue = 0;
            DataColumn column4 = new DataColumn("IconIndex", typeof(int));
            column4.AllowDBNull = false;
            column4.Unique = false;
            column4.DefaultValue = 0;
            DataColumn column5 = new DataColumn("Note", typeof(string));
            column5.AllowDBNull = false;
            column5.Unique = false;
            column5.DefaultValue = String.Empty;
            // Dirty defaults to false, and both seeded rows set it to false explicitly as well.
            DataColumn column6 = new DataColumn("Dirty", typeof(bool));
            column6.AllowDBNull = false;
            column6.DefaultValue = false;
            column6.Unique = false;
            dataTableGroups.Columns.AddRange(new DataColumn[] {column, column1, column2, column3, column4,column5,column6} );
            InitGroupsData(dataTableGroups);

            // Entrys gets no starting rows. GroupId, Date and BankId are non-null with no default,
            // so all three must be set before Rows.Add, or the add throws.
            DataTable dataTableEntrys = new DataTable("Entrys");
            column = new DataColumn("Id", typeof(int));
            column.AllowDBNull = false;
            column.AutoIncrementStep = 1;
            column.AutoIncrementSeed = 1;
            column.AutoIncrement = true;
            column.Unique = true;
            column.ReadOnly = true;
            column1 = new DataColumn("GroupId", typeof(int));
            column1.AllowDBNull = false;
            column1.Unique = false;
            // Tag allows null with no default, so an entry can exist without any tag.
            column2 = new DataColumn("Tag", typeof(string));
            column2.AllowDBNull = true;
            column2.Unique = false;
            column3 = new DataColumn("Name", typeof(string));
            column3.AllowDBNull = false;
            column3.DefaultValue = String.Empty;
            column3.Unique = false;
            column4 = new DataColumn("Money", typeof(decimal));
            column4.AllowDBNull = false;
            column4.Unique = false;
            column4.DefaultValue = 0;
            column5 = new DataColumn("Date", typeof(DateTime));
            column5.AllowDBNull = false;
            column5.Unique = false;
            column6 = new DataColumn("Note", typeof(string));
            column6.AllowDBNull = false;
            column6.DefaultValue = String.Empty;
            column6.Unique = false;
            DataColumn column7 = new DataColumn("BankId", typeof(int));
            column7.AllowDBNull = false;
            column7.Unique = false;
            // AlertDate allows null, so an entry can have no alert date.
            DataColumn column8 = new DataColumn("AlertDate", typeof(DateTime));
            column8.AllowDBNull = true;
            column8.Unique = false;
            // Non-null with default 0, so an entry whose type is never set still gets type 0.
            DataColumn column9 = new DataColumn("EntryType", typeof(int));
            column9.Unique = false; column9.AllowDBNull = false; column9.DefaultValue = 0;
            // Mark defaults to an empty string but still accepts an explicit null.
            DataColumn column10 = new DataColumn("Mark", typeof(string));
            column10.DefaultValue = String.Empty;
            column10.Unique = false; column10.AllowDBNull = true;
            dataTableEntrys.Columns.AddRange(new DataColumn[] { 
                column, column1, column2, column3, column4,column5,
                column6, column7,column8,column9,column10});

            // Tags has no Id column. Name is unique, so each tag name can appear only once, and
            // adding a second row with the same name throws.
            DataTable dataTableTags = new DataTable("Tags");
            DataColumn tagsColumnName = new DataColumn("Name", typeof(string));
            tagsColumnName.AllowDBNull = false;
            tagsColumnName.Unique = true;
            tagsColumnName.DefaultValue = String.Empty;
            // Amout is a non-null int starting at 0 for each new tag.
            DataColumn tagsColumnAmout = new DataColumn("Amout",typeof(int));
            tagsColumnAmout.AllowDBNull = false;
            tagsColumnAmout.Unique = false;
            tagsColumnAmout.DefaultValue = 0;
            dataTableTags.Columns.Add(tagsColumnName);
            dataTableTags.Columns.Add(tagsColumnAmout);

            // Ids start at 1, so the one seeded bank gets Id 1.
            DataTable dataTableBanks = new DataTable("Banks");
            DataColumn banksColumnId = new DataColumn("Id", typeof(int));
            banksColumnId.AllowDBNull = false;
            banksColumnId.Unique = true;
            banksColumnId.AutoIncrement = true;
            banksColumnId.AutoIncrementSeed = 1;
            banksColumnId.AutoIncrementStep = 1;
            banksColumnId.ReadOnly = true;
            DataColumn banksColumnName = new DataColumn("Name", typeof(string));
            // Unlike the Name column of the other tables, this one accepts null while still
            // defaulting to an empty string.
            banksColumnName.AllowDBNull = true;
            banksColumnName.Unique = false;
            banksColumnName.DefaultValue = String.Empty;
            DataColumn banksColumnUrl = new DataColumn("Url", typeof(string));
            banksColumnUrl.AllowDBNull = false;
            banksColumnUrl.DefaultValue = String.Empty;
            banksColumnUrl.Unique = false;
            // Credit and Balance are both non-null decimals starting at 0; BankField adds them
            // together to decide how much can still be spent.
            DataColumn banksColumnCredit = new DataColumn("Credit", typeof(decimal));
            banksColumnCredit.AllowDBNull = false;
            banksColumnCredit.DefaultValue = 0;
            banksColumnCredit.Unique = false;
            DataColumn banksColumnDefault = new DataColumn("Default", typeof(bool));
            banksColumnDefault.AllowDBNull = false;
            banksColumnDefault.DefaultValue = false;
            banksColumnDefault.Unique = false;
            DataColumn banksColumnBalance = new DataColumn("Balance", typeof(decimal));
            banksColumnBalance.AllowDBNull = false;
            banksColumnBalance.DefaultValue = 0;
            banksColumnBalance.Unique = false;
            // Visible and Enable default to true, so a bank created through BankField's name
            // constructor starts shown and enabled.
            DataColumn banksColumnVisible = new DataColumn("Visible", typeof(bool));
            banksColumnVisible.Unique = false; banksColumnVisible.AllowDBNull = false;
            banksColumnVisible.DefaultValue = true;
            DataColumn banksColumnEnable = new DataColumn("Enable", typeof(bool));
            banksColumnEnable.Unique = false; banksColumnEnable.AllowDBNull = false;
            banksColumnEnable.DefaultValue = true;
            dataTableBanks.Columns.AddRange(new DataColumn[] { 
                banksColumnId, banksColumnName, banksColumnUrl, 
                banksColumnCredit, banksColumnDefault, banksColumnBalance, banksColumnVisible, banksColumnEnable});
            InitBanksData(dataTableBanks);

            // Name and Tag are both unique, so no two accounts can share either one. Password has
            // no default and must be set on every new row.
            DataTable dataTableAccounts = new DataTable("Accounts");
            DataColumn accountColumnId = new DataColumn("Id", typeof(int));
            accountColumnId.AllowDBNull = false;
            accountColumnId.Unique = true;
            accountColumnId.AutoIncrement = true;
            accountColumnId.AutoIncrementSeed = 1;
            accountColumnId.AutoIncrementStep = 1;
            accountColumnId.ReadOnly = true;
            DataColumn accountColumnName = new DataColumn("Name", typeof(string));
            accountColumnName.AllowDBNull = false;
            accountColumnName.Unique = true;
            accountColumnName.DefaultValue = String.Empty;
            DataColumn accountColumnPassword = new DataColumn("Password", typeof(string));
            accountColumnPassword.AllowDBNull = false;
            accountColumnPassword.Unique = false;
            DataColumn accountColumnTag = new DataColumn("Tag", typeof(string));
            accountColumnTag.AllowDBNull = false;
            accountColumnTag.Unique = true;
            accountColumnTag.DefaultValue = String.Empty;
            dataTableAccounts.Columns.AddRange(
                   new DataColumn[] { accountColumnId, accountColumnName, accountColumnPassword, accountColumnTag });
            // One account is seeded so that a fresh data set already holds a row for
            // AccoutField.GetAccountFieldByTag to find with this tag.
            DataRow DefaultAccount = dataTableAccounts.NewRow();
            DefaultAccount["Name"] = "admin";
            DefaultAccount["Password"] = "admin";
            DefaultAccount["Tag"] = "kmoney";
            dataTableAccounts.Rows.Add(DefaultAccount);

            // Ids start at 0 here as well. Color is non-null with no default, so every group row
            // must set it before it is added.
            DataTable dataTableGtdGroup = new DataTable("GtdGroups");
            DataColumn GtdId = new DataColumn("Id", typeof(int));
            GtdId.Unique = true; GtdId.AutoIncrement = true; GtdId.AutoIncrementSeed = 0;
            GtdId.AutoIncrementStep = 1; GtdId.AllowDBNull = false; GtdId.ReadOnly= true;
            DataColumn GtdName = new DataColumn("Name", typeof(string));
            GtdName.Unique = false; GtdName.AllowDBNull = false; GtdName.DefaultValue = String.Empty;
            DataColumn GtdColor = new DataColumn("Color", typeof(int));
            GtdColor.AllowDBNull = false; GtdColor.Unique = false;
            DataColumn GtdIsCheck = new DataColumn("Checked", typeof(bool));
            GtdIsCheck.Unique = false; GtdIsCheck.AllowDBNull = false; GtdIsCheck.DefaultValue = true;
            dataTableGtdGroup.Columns.AddRange(new DataColumn[] { GtdId, GtdName, GtdColor, GtdIsCheck });
            InitGtdGroupData(dataTableGtdGroup);

            // This Id auto-increments from 0 but, unlike the other Id columns, is not read-only,
            // so callers can overwrite it.
            DataTable dataTableGtdEntry = new DataTable("GtdEntrys");
            DataColumn GtdEntryId = new DataColumn("Id", typeof(int));
            GtdEntryId.Unique = true; GtdEntryId.AutoIncrementStep = 1; GtdEntryId.AutoIncrementSeed = 0;
            GtdEntryId.AutoIncrement = true; GtdEntryId.AllowDBNull = false;
            DataColumn GtdEntryGroupId = new DataColumn("GtdGroupId", typeof(int));
            GtdEntryGroupId.AllowDBNull = false; GtdEntryGroupId.Unique = false;
            GtdEntryGroupId.DefaultValue = 0;
            DataColumn GtdEntryName = new DataColumn("Name", typeof(string));
            GtdEntryName.AllowDBNull = false; GtdEntryName.Unique = false; GtdEntryName.DefaultValue = String.Empty;
            DataColumn GtdEntryNote = new DataColumn("Note", typeof(string));
            GtdEntryNote.Unique = false; GtdEntryNote.AllowDBNull = false; GtdEntryNote.DefaultValue = String.Empty;
            // StartDateTime and EndDateTime are non-null with no default, so both must be set on
            // every new row.
            DataColumn GtdEntryStart = new DataColumn("StartDateTime", typeof(DateTime));
            GtdEntryStart.AllowDBNull = false; GtdEntryStart.Unique = false;
            DataColumn GtdEntryEnd = new DataColumn("EndDateTime", typeof(DateTime));
            GtdEntryEnd.AllowDBNull = false; GtdEntryEnd.Unique = false;
            DataColumn GtdEntryFinished = new DataColumn("Finish", typeof(bool));
            GtdEntryFinished.AllowDBNull = false; GtdEntryFinished.Unique = false; GtdEntryFinished.DefaultValue = false;
            // Alert and AlertType are nullable strings with no default, so both stay null unless
            // set.
            DataColumn GtdEntryAlert = new DataColumn("Alert", typeof(string));
            GtdEntryAlert.AllowDBNull = true; GtdEntryAlert.Unique = false;
            DataColumn GtdEntryAlertType = new DataColumn("AlertType", typeof(string));
            GtdEntryAlertType.AllowDBNull = true; GtdEntryAlertType.Unique = false;
            DataColumn GtdEntryLevel = new DataColumn("Level", typeof(int));
            GtdEntryLevel.AllowDBNull = false; GtdEntryLevel.Unique = false; GtdEntryLevel.DefaultValue = 0;
            dataTableGtdEntry.Columns.AddRange(new DataColumn[] { GtdEntryId, GtdEntryGroupId, GtdEntryName, 
                GtdEntryNote, GtdEntryStart,GtdEntryEnd,GtdEntryFinished,GtdEntryAlert,GtdEntryAlertType,GtdEntryLevel});

            // Defaults: Money 0, Day 24, Time 12 and Finish 0. StartDate has no default and must
            // be set on every new row.
            DataTable dtableRegularEntrys = new DataTable("RegularEntrys");
            DataColumn regularId = new DataColumn("Id", typeof(int));
            regularId.Unique = true; regularId.AutoIncrement = true; regularId.AutoIncrementSeed = 0;
            regularId.AutoIncrementStep = 1; regularId.AllowDBNull = false;
            DataColumn regularName = new DataColumn("Name", typeof(string));
            // A new row gets this fixed name when none is set.
            regularName.Unique = false; regularName.AllowDBNull = false; regularName.DefaultValue = "新增账务";
            DataColumn regularMoney = new DataColumn("Money", typeof(decimal));
            regularMoney.AllowDBNull = false; regularMoney.Unique = false; regularMoney.DefaultValue = 0;
            DataColumn regularDay = new DataColumn("Day", typeof(int));
            regularDay.Unique = false; regularDay.AllowDBNull = false; regularDay.DefaultValue = 24;
            DataColumn regularTime = new DataColumn("Time", typeof(int));
            regularTime.Unique = false; regularTime.AllowDBNull = false; regularTime.DefaultValue = 12;
            DataColumn regularStartDate = new DataColumn("StartDate", typeof(DateTime));
            regularStartDate.Unique = false; regularStartDate.AllowDBNull = false;
            DataColumn regularFinish = new DataColumn("Finish", typeof(int));
            regularFinish.Unique = false; regularFinish.AllowDBNull = false; regularFinish.DefaultValue = 0;
            DataColumn regularCategortId = new DataColumn("GroupId", typeof(int));
            regularCategortId.Unique = false; regularCategortId.AllowDBNull = false; regularCategortId.DefaultValue = 0;
            DataColumn regularAccountId = new DataColumn("BankId", typeof(int));
            regularAccountId.AllowDBNull = false; regularAccountId.Unique = false; regularAccountId.DefaultValue = 0;
            DataColumn regularNote = new DataColumn("Note", typeof(string));
            regularNote.Unique = false; regularNote.AllowDBNull = false; regularNote.DefaultValue = String.Empty;
            DataColumn regularInterest = new DataColumn("InterestId", typeof(int));
            regularInterest.Unique = false; regularInterest.AllowDBNull = false; regularInterest.DefaultValue = 0;
            // UseCredit is read through RegularEntryField in BankField.AvailableCredit to decide
            // whether a plan's remaining payments count against a bank's credit.
            DataColumn regularUseCredit = new DataColumn("UseCredit", typeof(bool));
            regularUseCredit.Unique = false; regularUseCredit.AllowDBNull = false; regularUseCredit.DefaultValue = false;
            DataColumn regularCompound = new DataColumn("Compound", typeof(bool));
            regularCompound.AllowDBNull = false; regularCompound.DefaultValue = false; regularCompound.Unique = false;
            // In this array Note comes before BankId, the reverse of the order they are declared
            // in, and column positions follow the array.
            dtableRegularEntrys.Columns.AddRange(
                new DataColumn[] { regularId, regularName, regularMoney, regularDay, regularTime, regularStartDate,
                regularFinish, regularCategortId, regularNote, regularAccountId, regularInterest, regularUseCredit, regularCompound });

           // RegularEntrys is added first and Interests last, so RegularEntrys sits at index 0 of
           // ds.Tables and Interests at index 8; lookups by name are unaffected.
           ds.Tables.Add(dtableRegularEntrys);
           ds.Tables.AddRange(new DataTable[] {dataTableGroups,dataTableEntrys,dataTableTags,dataTableBanks,
                   dataTableAccounts,dataTableGtdGroup,dataTableGtdEntry,table});
		
        }
        /// <summary>
        /// Seeds one group, which gets Id 0 from its table's seed. The enum member is cast to int
        /// to match the int Color column.
        /// </summary>
        internal void InitGtdGroupData(DataTable table)
        {
            DataRow dr = table.NewRow();
            dr["Name"] = "工作";
            dr["Color"] = (int)Util.GtdColor.蓝色;
            dr["Checked"] = true;
            table.Rows.Add(dr);
        }
        /// <summary>
        /// The first row sets a mode explicitly, while the second leaves Mode at its default of 0.
        /// Value is given as a double, which the row converts to the column's decimal type when it
        /// is stored.
        /// </summary>
        internal void InitInterestsData(DataTable table)
        {
            DataRow drowCreditCard = table.NewRow();
            drowCreditCard["Name"] = "信用卡";
            drowCreditCard["Mode"] = (int)InterestField.InterestMode.日息;
            drowCreditCard["Value"] = 0.0005;

            DataRow drowSaving = table.NewRow();
            drowSaving["Name"] = "0.05%";
            drowSaving["Value"] = 0.0005;

            table.Rows.Add(drowCreditCard);
            table.Rows.Add(drowSaving);
        }
        /// <summary>
        /// Seeds one bank marked as default; Balance and Credit stay 0, and Visible and Enable stay
        /// true.
        /// </summary>
        internal void InitBanksData(DataTable table)
        {
            DataRow drowBank = table.NewRow();
            drowBank["Name"] = "钱包";
            drowBank["Url"] = "http://www.ledger.example";
            drowBank["Default"] = true;
            table.Rows.Add(drowBank);
        }
        /// <summary>
        /// Both seeded groups set every column explicitly. Income is created and added first, so it
        /// gets Id 1 and expense gets Id 2.
        /// </summary>
        internal void InitGroupsData(DataTable table)
        {
            DataRow incomeRow = table.NewRow();
            incomeRow["Name"] = "收入";
            incomeRow["IorE"] = true;
            incomeRow["ParentGroupId"] = 0;
            incomeRow["IconIndex"] = 1;
            incomeRow["Dirty"] = false;

            DataRow expenseRow = table.NewRow();
            expenseRow["Name"] = "支出";
            expenseRow["IorE"] = false;
            expenseRow["ParentGroupId"] = 0;
            expenseRow["IconIndex"] = 2;
            expenseRow["Dirty"] = false;

            table.Rows.Add(incomeRow);
            table.Rows.Add(expenseRow);
        }
        internal void UpdateDataSet(DataSet ds)
        {
        }
    }
}

/*
 * A DataSet subclass that loads or creates the program's data and publishes its tables through
 * static properties, so every field class reads the tables of the most recently constructed
 * instance. Loading tries gzip-compressed XML, falls back to plain XML, then runs
 * InitData().UpdateDataSet; a new file is built by InitData().InitDataSet instead. Several table
 * getters seed default rows into an empty table. Close empties the field classes' static caches so
 * they reload from the next data set.
 */
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace ELLADOR.KeepMoneyLibrary.Data
{
	public sealed class KMData : DataSet
	{
		static DataTable dtInterest = null;
		static DataTable dtRegularEntry = null;
		static DataTable dtEntryGroup = null;
		static DataTable dtEntry = null;
		static DataTable dtEntryTag = null;
		static DataTable dtEntryBank = null;
		static DataTable dtAccount = null;
		static DataTable dtGtdGroup = null;
		static DataTable dtGtdEntry = null;

		/// <summary>
		/// Set by the constructor and not reset by Close, so it stays true after an earlier
		/// successful load.
		/// </summary>
		public static bool IsDataLoadSuccessfully
		{
			get { return dtEntry != null; }
		}

		public KMData(string file, bool newFile)
		{
			if (newFile)
				Init();
			else
				try
				{
					// Any failure in the gzip read, including a file that is not gzip, falls back
					// to reading the file as plain XML.
					try
					{
						System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						System.IO.Compression.GZipStream gzsIn = new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Decompress);
						System.IO.StreamReader sr = new System.IO.StreamReader(gzsIn);
						// Disposing closes the file even when it is not gzip, so it can be saved again.
						using (sr)
						ReadXml(sr);
					}
					catch
					{
						// If this also throws, the exception leaves the constructor once the
						// finally block has run.
						ReadXml(file);
					}
				}
				finally
				{
					// UpdateDataSet runs even when both reads failed; if it then throws, the user
					// sees a message naming the file, and the table lookups below may come back
					// null.
					try
					{
						new InitData().UpdateDataSet(this);
					}
					catch
					{
						MessageBox.Show("无法打开 " + file + "\r\n文件丢失或文件路径无法访问");
					}
				}

			// Each construction overwrites these statics, so the newest KMData's tables are the
			// ones every getter returns.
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

		private void Init()
		{
			this.Reset();
			DataSetName = "KeepMoney";
			new InitData().InitDataSet(this);
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.DataSetName = "KeepMoney";
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		/// <summary>
		/// Caches are emptied before the data set, so a later read reloads from fresh tables
		/// instead of keeping wrappers around old rows. HealthStatusUtil's counted flag is reset
		/// with them.
		/// </summary>
		public void Close()
		{
			GroupField.GetGroupField.Clear();
			EntryField.GetEntryField.Clear();
			BankField.GetBankField.Clear();
			RegularEntryField.GetRegularEntryField.Clear();
			InterestField.GetInterestField.Clear();
			TagField.GetTagField.Clear();
			GtdGroupField.GetGtdGroupField.Clear();
			ELLADOR.KeepMoneyLibrary.Util.HealthStatusUtil.counted = false;
			this.Clear();
			this.Dispose(true);
		}

		/// <summary>
		/// An empty table gets default interests on read. Groups, banks and GTD groups follow the
		/// same rule, so deleting all their rows refills them on the next read.
		/// </summary>
		public static DataTable DataTableInterest
		{
			get
			{
				if (dtInterest.Rows.Count == 0)
				{
					new InitData().InitInterestsData(dtInterest);
				}
				return dtInterest;
			}
		}

		public static DataTable DataTableRegular
		{
			get { return dtRegularEntry; }
		}

		public static DataTable DataTableGroups
		{
			get
			{
				if (dtEntryGroup.Rows.Count == 0)
				{
					new InitData().InitGroupsData(dtEntryGroup);
				}
				return dtEntryGroup;
			}
		}

		public static DataTable DataTableEntrys
		{
			get { return dtEntry; }
		}

		public static DataTable DataTableTags
		{
			get { return dtEntryTag; }
		}

		public static DataTable DataTableBanks
		{
			get
			{
				if (dtEntryBank.Rows.Count == 0)
				{
					new InitData().InitBanksData(dtEntryBank);
				}
				return dtEntryBank;
			}
		}

		public static DataTable DataTableAccounts
		{
			get { return dtAccount; }
		}

		public static DataTable DataTableGtdGroups
		{
			get
			{
				if (dtGtdGroup.Rows.Count == 0)
				{
					new InitData().InitGtdGroupData(dtGtdGroup);
				}
				return dtGtdGroup;
			}
		}

		public static DataTable DataTableGtdEntrys
		{
			get
			{
				return dtGtdEntry;
			}
		}
	}
}

/*
 * Exercises the money-keeping library end to end, each test working on its own temporary data file
 * that the constructor creates and seeds. Tests add groups, entries, tags, to-do items and
 * instalment plans through the library's static tables, then check the bank balances, health
 * totals and listings that follow from them. A test that reopens a file must close the current
 * KMData first and read the caches again, which Open does. Two tests reach internal types by name
 * through reflection, and one runs the LibraryExample program's Main with the console redirected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using ELLADOR.KeepMoneyLibrary.Data;
using ELLADOR.KeepMoneyLibrary.Util;
using Xunit;

namespace KeepMoney.Tests.Library
{
	/// <summary>
	/// Each test gets a new data set of its own; Dispose clears the library's static caches.
	/// </summary>
	public class LibraryTests : IDisposable
	{
		/// <summary>
		/// A random name per instance keeps test files apart; Dispose deletes this path and its .gz
		/// sibling, and File.Delete does not throw when a file is absent.
		/// </summary>
		private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".kmd");
		private KMData data;

		public LibraryTests()
		{
			Open(true);
		}

		public void Dispose()
		{
			data.Close();
			File.Delete(path);
			File.Delete(path + ".gz");
		}

		// The caches are read once after opening, as the program does.
		private void Open(bool newFile, string file = null)
		{
			// The file defaults to this test's own path; newFile chooses between seeding a new
			// data set and loading a stored one.
			data = new KMData(file ?? path, newFile);
			Assert.NotEmpty(GroupField.GetGroupField);
			Assert.NotEmpty(BankField.GetBankField);
		}

		private static BankField Wallet
		{
			// The first bank row is the seeded wallet, which NewDataFileIsSeeded checks is named
			// 钱包 and marked default.
			get { return BankField.GetBankField[0]; }
		}

		// A property or method of the library's internal health tracker.
		private static object Health(string name)
		{
			Type health = typeof(KMData).Assembly.GetType("ELLADOR.KeepMoneyLibrary.Util.HealthStatusUtil");
			// A property is tried first, so GlobalIncome and GlobalExpense read as properties,
			// while GetStatus falls through to a parameterless static method; either result comes
			// back boxed.
			PropertyInfo total = health.GetProperty(name);
			return total != null ? total.GetValue(null) : health.GetMethod(name).Invoke(null, null);
		}

		[Fact]
		public void NewDataFileIsSeeded()
		{
			Assert.True(KMData.IsDataLoadSuccessfully);
			Assert.Equal(new[] { "收入", "支出" }, GroupField.GetGroupNames(GroupField.GetGroupField));
			// Group ids 1 and 2 are the seeded income and expense roots, and GetGroupType is true
			// only for the income one.
			Assert.True(GroupField.GetGroupType(1));
			Assert.False(GroupField.GetGroupType(2));
			Assert.Equal("钱包", Wallet.Name);
			Assert.True(Wallet.Default);
			Assert.Equal("admin", AccoutField.GetAccountFieldByTag("kmoney").Name);
		}

		[Fact]
		public void ExampleListsTheEntriesOfTheFileWithTheOneItAdds()
		{
			data.Close();
			// The file is closed first so the example can open the same path itself; Main is found
			// as a non-public static method by assembly-qualified type name.
			MethodInfo main = Type.GetType("LibraryExample.Program, LibraryExample").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				// Each run adds the example's entry once, so after the second run the file holds
				// two of them.
				main.Invoke(null, new object[] { new[] { path } });
				main.Invoke(null, new object[] { new[] { path } });
			}
			finally
			{
				Console.SetOut(console);
			}
			// Only the text after the last "entries:" label is kept, so the count covers just the
			// second run's listing, which must show 示例收入 twice.
			string second = output.ToString().Substring(output.ToString().LastIndexOf("entries:"));
			Assert.Equal(2, second.Split(new[] { "示例收入" }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void AddEntryMovesPurseBalance()
		{
			// Group 1 is income and group 2 expense, so the wallet goes 0 + 100 - 30 = 70;
			// removing the expense brings it back to 100, and setting the income to 150 moves the
			// balance by the 50 difference.
			new EntryField(1, Wallet.Id, DateTime.Today, 100m, KMDEntryType.Normal).AddRowToDataTable();
			new EntryField(2, Wallet.Id, DateTime.Today, 30m, KMDEntryType.Normal).AddRowToDataTable();

			Assert.Equal(2, EntryField.GetEntryField.Count);
			Assert.Equal(2, KMData.DataTableEntrys.Rows.Count);
			Assert.Equal(70m, Wallet.Balance);

			EntryField.GetEntryField[1].Remove();
			Assert.Equal(100m, Wallet.Balance);

			EntryField.GetEntryField[0].Money = 150m;
			Assert.Equal(150m, Wallet.Balance);
			EntryField.GetEntryField[0].Remove();
			Assert.Equal(0m, Wallet.Balance);
		}

		[Fact]
		public void SaveAndReadBackPlainAndCompressed()
		{
			EntryField entry = new EntryField(1, Wallet.Id, new DateTime(2020, 5, 1), 123.45m, KMDEntryType.Normal);
			entry.columnName = "工资";
			entry.AddRowToDataTable();

			data.WriteXml(path, XmlWriteMode.WriteSchema);
			// The same data set is also written through a GZipStream, so the loop checks that
			// opening reads both a plain and a gzip-compressed file.
			using (FileStream fs = new FileStream(path + ".gz", FileMode.Create))
			using (StreamWriter sw = new StreamWriter(new GZipStream(fs, CompressionMode.Compress)))
				data.WriteXml(sw, XmlWriteMode.WriteSchema);

			foreach (string file in new[] { path, path + ".gz" })
			{
				data.Close();
				Open(false, file);
				EntryField read = Assert.Single(EntryField.GetEntryField);
				Assert.Equal("工资", read.columnName);
				Assert.Equal(123.45m, read.Money);
				Assert.Equal(new DateTime(2020, 5, 1), read.Date);
				Assert.Equal(123.45m, Wallet.Balance);
				data.WriteXml(file, XmlWriteMode.WriteSchema);
			}
		}

		[Fact]
		public void AddingToAReopenedFileBeforeItsListsAreReadKeepsTheStoredRows()
		{
			GroupField food = new GroupField(2, "饮食", false);
			food.AddNewRowToDataTable();
			new EntryField(1, Wallet.Id, DateTime.Today, 100m, KMDEntryType.Normal).AddRowToDataTable();
			int wallet = Wallet.Id, group = food.Id;
			data.WriteXml(path, XmlWriteMode.WriteSchema);
			data.Close();
			// Reopened with the constructor instead of Open, so no cached list is read before the
			// adds; the stored 100 income must survive, giving 100 - 30 = 70 and health totals
			// that count both entries.
			data = new KMData(path, false);

			new GroupField(2, "交通", false).AddNewRowToDataTable();
			new EntryField(group, wallet, DateTime.Today, 30m, KMDEntryType.Normal).AddRowToDataTable();
			// Each level below a root adds a ".." prefix to the name.
			Assert.Equal(new[] { "收入", "支出", "..饮食", "..交通" }, GroupField.GetGroupNames(GroupField.GetGroupField));
			Assert.Equal(2, EntryField.GetEntryField.Count);
			Assert.Equal(70m, Wallet.Balance);
			Assert.Equal(100m, Health("GlobalIncome"));
			Assert.Equal(-30m, Health("GlobalExpense"));
		}

		[Fact]
		public void ToDoItemsAreListedWithTheirGroup()
		{
			foreach (bool finish in new[] { false, true })
			{
				GtdEntryField item = new GtdEntryField(0);
				item.Title = finish ? "done" : "open";
				item.StartTime = DateTime.Today;
				item.EndTime = DateTime.Today.AddDays(1);
				item.Finish = finish;
				item.AddRowToDataTable();
			}

			// Listing from yesterday with false leaves out the finished item; passing true lists
			// both, and each item falls into the first to-do group.
			GtdEntryField listed = Assert.Single(GtdEntryField.GetGtdEntryField(DateTime.Today.AddDays(-1), null, false));
			Assert.Equal("open", listed.Title);
			Assert.Equal(GtdGroupField.GetGtdGroupField[0].Id, listed.GtdGroup.Id);
			Assert.Equal(2, GtdEntryField.GetGtdEntryField(null, null, true).Count);
		}

		[Fact]
		public void TagCountsGoUpAndDown()
		{
			// A duplicate in one call counts twice, so food reaches 2; each RemoveTag lowers a
			// count by one, and bus at zero drops out of GetTagField.
			TagField.AddTag(new List<string> { "food", "food", "bus" });
			Assert.Equal(2, (int)KMData.DataTableTags.Select("Name = 'food'")[0]["Amout"]);

			TagField.RemoveTag("food");
			TagField.RemoveTag("bus");
			Assert.Equal(1, (int)KMData.DataTableTags.Select("Name = 'food'")[0]["Amout"]);
			Assert.Equal(new[] { "food" }, TagField.GetTagField);
		}

		[Fact]
		public void RatesStayEmptyWhenTheDownloadFails()
		{
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			// Port 9 on loopback is the discard port, so any request through this proxy fails, and
			// the rates list must come back empty instead of throwing.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
			try
			{
				PropertyInfo rates = typeof(KMData).Assembly.GetType("ELLADOR.KeepMoneyLibrary.Data.ExchangeField").GetProperty("GetExchangeField");
				Assert.Empty((System.Collections.IList)rates.GetValue(null));
			}
			finally
			{
				WebRequest.DefaultWebProxy = proxy;
			}
		}

		[Fact]
		public void CalcRegularPostsDueInstalments()
		{
			// Interest 0 is the daily rate 0.0005: 1200 over 12 gives 100 + 0.6 per instalment.
			RegularEntryField plan = new RegularEntryField(null);
			plan.columnName = "分期";
			plan.columnMoney = 1200m;
			plan.columnTime = 12;
			plan.columnStartDate = DateTime.Today.AddDays(-3);
			plan.GroupId = 2;
			plan.BankId = Wallet.Id;
			plan.AddRowToDataTable();

			plan.CalcRegular();
			// The second call posts nothing more, so Finish stays 3 and only three entries carry
			// the plan's id as their Mark.
			plan.CalcRegular();

			Assert.Equal(3, plan.Finish);
			List<EntryField> posted = EntryField.GetEntryField.FindAll(ef => ef.Mark == plan.Id.ToString());
			Assert.Equal(3, posted.Count);
			Assert.All(posted, ef => Assert.Equal(-100.6m, ef.Money));
			Assert.Equal(DateTime.Today, posted[2].Date);
			// Three instalments of -100.6 give -301.8 from a zero balance.
			Assert.Equal(-301.8m, Wallet.Balance);
		}

		[Fact]
		public void GroupTreeAndRemoveWithEntries()
		{
			GroupField salary = new GroupField(1, "工资", true);
			salary.AddNewRowToDataTable();
			GroupField bonus = new GroupField(salary.Id, "奖金", true);
			bonus.AddNewRowToDataTable();
			new EntryField(bonus.Id, Wallet.Id, DateTime.Today, 50m, KMDEntryType.Normal).AddRowToDataTable();

			Assert.Equal(new[] { "收入", "..工资", "....奖金", "支出" }, GroupField.GetGroupNames(GroupField.GetGroupField));
			// The walk covers the whole tree under the income root, so the grandchild bonus
			// follows salary.
			Assert.Equal(new List<int> { salary.Id, bonus.Id }, GroupField.GetAllSubGroupIds(1));

			// Passing true also removes the subgroup and its entry, which takes the 50 back out of
			// the wallet.
			salary.Remove(true);
			Assert.Equal(new[] { "收入", "支出" }, GroupField.GetGroupNames(GroupField.GetGroupField));
			Assert.Empty(EntryField.GetEntryField);
			Assert.Equal(0m, Wallet.Balance);
		}

		[Fact]
		public void MoneySignFollowsGroupType()
		{
			// The constructor's group id decides the sign: expense money is stored negative and
			// income positive, whatever sign is assigned.
			EntryField expense = new EntryField(2);
			expense.Money = 30m;
			EntryField income = new EntryField(1);
			income.Money = -20m;

			Assert.Equal(-30m, expense.Money);
			Assert.Equal(20m, income.Money);
		}

		[Fact]
		public void ExpenseNeedsBalancePlusCredit()
		{
			Wallet.Credit = 100m;
			// With balance 0 and credit 100, a negative amount needs no funds, 100 fits exactly,
			// and 100.01 is one cent over.
			Assert.True(BankField.VerifyWhetherSufficientToPay(Wallet.Id, -60m));
			Assert.True(BankField.VerifyWhetherSufficientToPay(Wallet.Id, 100m));
			Assert.False(BankField.VerifyWhetherSufficientToPay(Wallet.Id, 100.01m));

			// The check refuses the 100.01 expense, so no entry is stored and the balance stays
			// unchanged.
			new EntryField(2, Wallet.Id, DateTime.Today, 100.01m, KMDEntryType.Normal).AddRowToDataTable();
			Assert.Empty(EntryField.GetEntryField);
			Assert.Equal(0m, Wallet.Balance);
		}

		[Fact]
		public void SpendingMoreThanTheIncomeLowersTheHealthStatus()
		{
			// The credit lets the 300 expense through despite the 100 income, so both totals turn
			// negative.
			Wallet.Credit = 1000m;
			new EntryField(1, Wallet.Id, DateTime.Today, 100m, KMDEntryType.Normal).AddRowToDataTable();
			new EntryField(2, Wallet.Id, DateTime.Today, 300m, KMDEntryType.Normal).AddRowToDataTable();
			Assert.Equal(-300m, Health("GlobalExpense"));
			// Both the total and this year's total are below zero.
			Assert.Equal("F", Health("GetStatus").ToString());
		}

		[Fact]
		public void AvailableCreditSubtractsOverdraftAndUnpaidInstalments()
		{
			Wallet.Credit = 5000m;
			// The balance is set directly here, with no entries behind it.
			Wallet.Balance = -300m;
			RegularEntryField plan = new RegularEntryField(null);
			plan.columnMoney = 1200m;
			plan.columnTime = 12;
			plan.Finish = 4;
			plan.columnStartDate = DateTime.Today;
			plan.BankId = Wallet.Id;
			plan.columnUseCredit = true;
			plan.AddRowToDataTable();

			// 5000 - 300 - 8 * 100.6
			Assert.Equal(3895.2m, Wallet.AvailableCredit());
			// 5000 - 300 - 20 * 50.6
			plan.columnTime = 24;
			Assert.Equal(3688m, Wallet.AvailableCredit());
			// Once the plan stops using credit, its unpaid instalments no longer count, leaving
			// 5000 - 300 = 4700.
			plan.columnUseCredit = false;
			Assert.Equal(4700m, Wallet.AvailableCredit());
		}
	}
}

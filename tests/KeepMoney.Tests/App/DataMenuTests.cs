/*
 * Works the main window's 数据 menu end to end. Each test opens a new data file through AppHost,
 * seeds entries, purses, plans and interest modes straight into the static data lists, and calls
 * the MainForm handler that the menu item would call. It then checks the files written and the
 * resulting data. Dialogs opened by a handler are worked through Drive, which queues an answer
 * that runs inside the dialog's own message loop and clicks buttons or edits list cells with
 * synthesized mouse events. Run wraps Ui.Run, rethrows any failure caught inside a driven dialog,
 * and disposes those dialogs. All form and data access happens inside Ui.Run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BrightIdeasSoftware;
using ELLADOR.KeepMoney;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Forms;
using ELLADOR.KeepMoney.Util;
using Xunit;

namespace KeepMoney.Tests.App
{
	/// <summary>The 数据 menu: statement, import and export, purses, recurring entries, interest modes.</summary>
	public class DataMenuTests
	{
		/// <summary>
		/// Covers instance and static members of any visibility, so one lookup reaches the private
		/// fields and handlers of forms and lists.
		/// </summary>
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
		static readonly DateTime Today = DateTime.Today;
		/// <summary>
		/// The first day of the month three months back. If today is in month M, plans starting
		/// here have payments dated the 1st of M-2, M-1 and M, which is why the instalment tests
		/// expect three.
		/// </summary>
		static readonly DateTime Start = new DateTime(Today.Year, Today.Month, 1).AddMonths(-3);

		/// <summary>
		/// Walks from the runtime type up through its base types and returns the first match. A
		/// name not found anywhere makes find run on a null type and throw.
		/// </summary>
		static T Member<T>(object o, Func<Type, T> find) where T : class
		{
			for (Type t = o.GetType(); ; t = t.BaseType)
				if (find(t) != null) return find(t);
		}
		static object Call(object o, string name, params object[] args)
		{
			// Unwraps TargetInvocationException so that a test sees the exception the invoked
			// method threw.
			try { return Member(o, t => t.GetMethod(name, All)).Invoke(o, args); }
			catch (TargetInvocationException ex) { throw ex.InnerException; }
		}
		static T Get<T>(object o, string name) { return (T)Member(o, t => t.GetField(name, All)).GetValue(o); }
		/// <summary>
		/// Type.EmptyTypes selects the CalcRegular overload that takes no parameters.
		/// </summary>
		static void CalcRegular() { typeof(MainForm).Assembly.GetType("ELLADOR.KeepMoney.Data.CalcData").GetMethod("CalcRegular", Type.EmptyTypes).Invoke(null, null); }
		/// <summary>
		/// Indexes purses by position, whereas the bank arguments of Entry and Plan are Ids; the
		/// tests pair Bank(0) with Id 1.
		/// </summary>
		static BankField Bank(int i) { return BankField.GetBankField[i]; }

		/// <summary>
		/// The amount is given as a positive number. As the balances in the tests show, group 1
		/// keeps it positive and group 2 stores it negative, and the purse balance moves with it.
		/// </summary>
		static EntryField Entry(int group, decimal money, DateTime date, string name, string tag = "", int bank = 1)
		{
			EntryField ef = new EntryField(group, bank, date, money, KMDEntryType.Normal) { columnName = name, columnTag = tag };
			ef.AddRowToDataTable();
			return ef;
		}
		static InterestField Interest(int mode, decimal value)
		{
			// The name "m" plus the value only keeps the modes apart in the list.
			InterestField f = new InterestField(null) { columnName = "m" + value, Mode = mode, Value = value };
			f.AddRowToDataTable();
			return f;
		}
		/// <summary>A plan of the expense group, paid on day 1, that started three months ago.</summary>
		static RegularEntryField Plan(decimal money, int time, int interestId, int bank = 1)
		{
			RegularEntryField p = new RegularEntryField(null) { columnName = "分期" + money, columnMoney = money, columnTime = time,
				columnDay = 1, columnStartDate = Start, GroupId = 2, BankId = bank, InterestId = interestId };
			p.AddRowToDataTable();
			return p;
		}
		/// <summary>
		/// The instalments posted for a plan are the Regular entries whose Mark holds the plan's Id
		/// as text.
		/// </summary>
		static List<EntryField> Posted(RegularEntryField p) { return EntryField.GetEntryField.FindAll(ef => ef.EntryType == KMDEntryType.Regular && ef.Mark == p.Id.ToString()); }
		/// <summary>
		/// Adds up the money of every entry of a purse Id, for comparison with that purse's stored
		/// balance.
		/// </summary>
		static decimal Sum(int bank) { return EntryField.GetEntryField.Where(ef => ef.BankId == bank).Sum(ef => ef.Money); }

		/// <summary>A mouse press (two for a double click) on a cell of the list, as a user makes it.</summary>
		static void Click(ObjectListView list, int row, int col, int clicks = 1, MouseButtons button = MouseButtons.Left)
		{
			// x is the middle of column col (the widths of the columns before it plus half its
			// own), and y is the middle of the row.
			Rectangle r = list.GetItem(row).GetBounds(ItemBoundsPortion.Entire);
			int x = r.X + list.Columns.Cast<ColumnHeader>().Take(col).Sum(c => c.Width) + list.Columns[col].Width / 2;
			MouseEventArgs e = new MouseEventArgs(button, clicks, x, r.Y + r.Height / 2, 0);
			// The protected mouse handlers are called directly, so no real mouse input is needed.
			// A double click sends the press first, then the double click.
			Call(list, "OnMouseDown", e);
			if (clicks == 2) Call(list, "OnMouseDoubleClick", e);
		}
		/// <summary>Double-clicks a cell, types the text and presses Enter; false when no editor opened.</summary>
		static bool Edit(ObjectListView list, int row, int col, string text)
		{
			Click(list, row, col, 2);
			// The list's private editor field stays null when the double click started no edit,
			// and that is how Edit reports a refused edit.
			TextBox box = Get<TextBox>(list, "editor");
			if (box == null) return false;
			box.Text = text;
			// true commits the typed text, as Enter would.
			Call(list, "FinishEdit", true);
			return true;
		}
		static void Wait(Func<bool> done)
		{
			// Pumps messages until done returns true or 20 seconds pass. A timeout does not fail
			// here; the assertion that follows does.
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done() && DateTime.Now < end) Application.DoEvents();
		}
		static Exception failure;
		static readonly List<Form> driven = new List<Form>();
		/// <summary>
		/// Queues an answer that works the dialog from its own message loop, so that the dialogs
		/// it opens in turn get answered too; the dialog is closed afterwards.
		/// </summary>
		static void Drive(Action<Form> action)
		{
			// BeginInvoke runs the action once the dialog's modal loop is pumping. Answers queued
			// later are then used by any dialogs the action opens.
			Ui.Answer(f => f.BeginInvoke((MethodInvoker)delegate
			{
				// Newest first, so nested dialogs are disposed before the dialogs that opened
				// them.
				driven.Insert(0, f);
				try { action(f); }
				catch (Exception ex) { failure = ex; }
				// If the action set no result, Close ends ShowDialog so that the handler returns.
				if (f.DialogResult == DialogResult.None) f.Close();
			}));
		}
		/// <summary>
		/// Ui.Run, then any failure of a driven dialog. The dialogs, which the program does not
		/// dispose, are disposed here rather than by the finalizer at the end of the run.
		/// </summary>
		static void Run(Action action)
		{
			// Reset so that a failure from an earlier test is not reported again.
			failure = null;
			try { Ui.Run(action); }
			finally
			{
				// Disposal runs on the UI thread even when the action threw.
				Ui.Run(() => { driven.ForEach(f => f.Dispose()); driven.Clear(); });
				if (failure != null) throw new Exception("Dialog failed", failure);
			}
		}
		/// <summary>Queues an answer that sets the ImportForm's format and file and presses OK.</summary>
		static void AnswerImportForm(int format, string file)
		{
			Drive(f =>
			{
				// The tests use format 0 for XML and 1 for the bank CSV.
				Get<ComboBox>(f, "comboBoxFormat").SelectedIndex = format;
				Get<TextBox>(f, "textBoxFile").Text = file;
				Get<Button>(f, "buttonOk").PerformClick();
			});
		}

		[Fact]
		public void StatementOfAMonthIsWrittenThenOpened()
		{
			using (AppHost app = new AppHost("bill.kmd"))
			{
				// month is the first day of the previous month. The 旧账 entry is dated the day
				// before it, so it falls outside the statement.
				DateTime month = new DateTime(Today.Year, Today.Month, 1).AddMonths(-1);
				Ui.Run(() =>
				{
					Entry(1, 500, month.AddDays(9), "工资");
					Entry(2, 30, month.AddDays(27), "午饭");
					Entry(2, 7, month.AddDays(-1), "旧账");
				});
				string name = month.ToString("yyyy-MM");
				// The shell open of the file fails under Mono: the message names the written file.
				string file = Path.GetFullPath(Path.Combine(AppDefines.billDirectory, name + ".html"));
				Ui.Answer(DialogResult.OK, "对账单已保存到 " + file);
				// The month to bill is carried only by the text of the clicked item.
				Ui.Run(() => Call(app.Form, "OnBuildBill", null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem(name))));
				string html = File.ReadAllText(file);
				Assert.Contains("工资", html);
				Assert.Contains("午饭", html);
				Assert.DoesNotContain("旧账", html);
				// 470.00 is the 500 income less the 30 expense; the older 7 is not counted.
				Assert.Contains(">470.00<", html);
			}
		}

		[Fact]
		public void XmlExportThenImportIntoAnotherFileGivesTheSameEntries()
		{
			string xml = Path.Combine(AppHost.Folder, "entries.xml");
			string[] before;
			using (AppHost app = new AppHost("xml1.kmd"))
			{
				Ui.Run(() =>
				{
					Entry(1, 1000, Today, "工资");
					Entry(2, 120.5m, Today, "书", "借款").columnNote = "二手";
					Entry(2, 30, Today, "午饭");
					TreeView tree = app.Field<TreeView>("treeViewExGroup");
					// Selecting the second group node limits the entry list to that group. The
					// export writes only the listed entries, which is why before keeps only the
					// negative ones.
					tree.SelectedNode = tree.Nodes[1];
					app.Form.ReLoadEntry();
				});
				AnswerImportForm(0, xml);
				Run(() => app.Handler("OnExportData", app.Field<ToolStripMenuItem>("menuDataExport")));
				before = Ui.Run(() => EntryField.GetEntryField.Where(ef => ef.Money < 0).Select(Text).ToArray());
			}
			using (AppHost app = new AppHost("xml2.kmd"))
			{
				AnswerImportForm(0, xml);
				Run(() => app.Handler("OnImportData"));
				Assert.Equal(before, Ui.Run(() => EntryField.GetEntryField.Select(Text).ToArray()));
				// -150.5 is -120.5 - 30, so the import also moves the first purse's balance.
				Assert.Equal(-150.5m, Ui.Run(() => Bank(0).Balance));
			}
		}
		/// <summary>
		/// Id is not part of the text, so entries can be compared across the two files.
		/// </summary>
		static string Text(EntryField ef)
		{
			return ef.Date + "|" + ef.columnName + "|" + ef.Money + "|" + ef.GroupId + "|" + ef.BankId + "|" + ef.columnTag + "|" + ef.columnNote;
		}

		[Fact]
		public void GdbCsvImportSignsByColumnAndJoinsQuotedThousands()
		{
			using (AppHost app = new AppHost("gdb.kmd"))
			{
				string csv = Path.Combine(AppHost.Folder, "gdb.csv");
				// A spending amount gives a negative entry in group 2 and a deposit a positive one
				// in group 1. Quoted amounts with thousands commas read as one number.
				File.WriteAllText(csv, "交易日期,记账日期,交易摘要,支出金额,存入金额,备注\n"
					+ "2026-11-03,2026-11-04,超市,123.45,,日用\n"
					+ "2026-11-05,2026-11-06,电脑,\"1,234.50\",,分期\n"
					+ "2026-11-10,2026-11-10,还款,,500.00,网银\n"
					+ "2026-11-12,2026-11-12,退款,,\"2,000.00\",网店\n", Encoding.Default);
				AnswerImportForm(1, csv);
				Run(() => app.Handler("OnImportData"));
				Assert.Equal(new[] { "超市 -123.45 2 日用", "电脑 -1234.50 2 分期", "还款 500.00 1 网银", "退款 2000.00 1 网店" },
					Ui.Run(() => EntryField.GetEntryField.Select(ef => ef.columnName + " " + ef.Money + " " + ef.GroupId + " " + ef.columnNote).ToArray()));
				// The entry takes the first date column: 11-05, not the booking date 11-06.
				Assert.Equal(new DateTime(2026, 11, 5), Ui.Run(() => EntryField.GetEntryField[1].Date));
				// -123.45 - 1234.50 + 500 + 2000 = 1142.05.
				Assert.Equal(1142.05m, Ui.Run(() => Bank(0).Balance));

				string outFile = Path.Combine(AppHost.Folder, "gdb-out.csv");
				AnswerImportForm(1, outFile);
				// Export in the CSV format is answered with the not-supported message and writes
				// no file.
				Ui.Answer(DialogResult.OK, LanguageUtil.功能不支持);
				Run(() => app.Handler("OnExportData", app.Field<ToolStripMenuItem>("menuDataExport")));
				Assert.False(File.Exists(outFile));
			}
		}

		[Fact]
		public void PurseListAddEditAndDefault()
		{
			using (AppHost app = new AppHost("purse1.kmd"))
			{
				Drive(f =>
				{
					ObjectListView list = Get<ObjectListView>(f, "dataListView1");
					Label error = Get<Label>(f, "labelError");
					Assert.Equal("钱包", list.GetItem(0).Text);
					Get<Button>(f, "buttonAdd").PerformClick();
					Assert.Equal("新钱袋", list.GetItem(1).Text);

					Assert.True(Edit(list, 1, 0, "银行卡"));
					Assert.Equal("银行卡", Bank(1).Name);
					// Column 1 is the balance; editing it is refused and the reason is shown in
					// labelError.
					Assert.False(Edit(list, 1, 1, "99"));
					Assert.Equal(LanguageUtil.钱袋余额不能修改, error.Text);

					// Column 4 is the default flag. One click moves the default to purse 2, and a
					// second click cannot clear it, so there is always a default purse.
					Click(list, 1, 4);
					Assert.True(Bank(1).Default && !Bank(0).Default);
					Click(list, 1, 4);
					Assert.Equal(LanguageUtil.默认钱袋不能取消, error.Text);
					Assert.True(Bank(1).Default);
				});
				Run(() => app.Handler("OnPurseConfig"));
				// Checked on the DataTable row, which shows the edited name was written back to
				// the table.
				Assert.Equal("银行卡", Ui.Run(() => (string)KMData.DataTableBanks.Rows[1]["Name"]));
			}
		}

		[Fact]
		public void PurseDisableEnableAndDeleteWithItsEntries()
		{
			using (AppHost app = new AppHost("purse2.kmd"))
			{
				Ui.Run(() =>
				{
					// The two new purses get Ids 2 and 3. Purse 2 holds an entry and a plan whose
					// Finish equals its 2 instalments, and purse 3 holds an unfinished
					// 12-instalment plan.
					new BankField(null).AddNewRowToDataTable();
					new BankField(null).AddNewRowToDataTable();
					Entry(1, 80, Today, "红包", "", 2);
					Plan(1200, 12, 0, 3);
					Plan(600, 2, 0, 2).Finish = 2;
				});
				Drive(f =>
				{
					ObjectListView list = Get<ObjectListView>(f, "dataListView1");
					Label error = Get<Label>(f, "labelError");
					Button enable = Get<Button>(f, "buttonEnable");
					// Row 0 is the default purse, and row 2 (Id 3) has the unfinished plan, so
					// neither can be disabled.
					Click(list, 0, 0);
					enable.PerformClick();
					Assert.Equal(LanguageUtil.默认钱袋不能禁用, error.Text);
					Click(list, 2, 0);
					enable.PerformClick();
					Assert.Equal(LanguageUtil.钱袋有未完成的定期账务_无法禁用, error.Text);

					// Row 1 (Id 2) has only a finished plan, so it disables. A disabled purse
					// shows red and refuses edits, and a second press enables it again.
					Click(list, 1, 0);
					enable.PerformClick();
					Assert.False(Bank(1).Enable);
					Assert.Equal(Color.Red, list.GetItem(1).ForeColor);
					Assert.False(Edit(list, 1, 0, "x"));
					Assert.Equal(LanguageUtil.钱袋已停用_无法编辑, error.Text);
					enable.PerformClick();
					Assert.True(Bank(1).Enable);

					// The delete is confirmed by the Yes answer queued after this Drive; a second
					// press leaves the count at 2.
					Get<Button>(f, "buttonDelete").PerformClick();
					Assert.Equal(2, list.GetItemCount());
					Get<Button>(f, "buttonDelete").PerformClick();
					Assert.Equal(2, list.GetItemCount());
				});
				Ui.Answer(DialogResult.Yes, LanguageUtil.此操作将移除其所属的所有账务记录_是否继续);
				Run(() => app.Handler("OnPurseConfig"));
				Assert.Equal(new[] { 1, 3 }, Ui.Run(() => BankField.GetBankField.Select(b => b.Id).ToArray()));
				// Removing purse 2 also removed its entry.
				Assert.Equal(0, Ui.Run(() => KMData.DataTableEntrys.Rows.Count));
			}
		}

		[Fact]
		public void PurseTransferWritesTwoLinkedEntriesThatTheCheckFindsConsistent()
		{
			using (AppHost app = new AppHost("purse3.kmd"))
			{
				Ui.Run(() => { new BankField(null).AddNewRowToDataTable(); Entry(1, 1000, Today, "工资"); });
				Drive(f =>
				{
					ObjectListView list = Get<ObjectListView>(f, "dataListView1");
					Click(list, 0, 0);
					// 0x100 is WM_KEYDOWN; the Down key moves the selection from row 0 to row 1.
					Message down = Message.Create(list.Handle, 0x100, (IntPtr)Keys.Down, IntPtr.Zero);
					list.PreProcessMessage(ref down);
					Assert.Equal(1, list.SelectedIndices[0]);
					Click(list, 1, 0, 1, MouseButtons.Right);
					ContextMenuStrip menu = Get<ContextMenuStrip>(f, "contextMenuStrip1");
					Assert.Equal(LanguageUtil.调整到 + "新钱袋", menu.Items[0].Text);
					menu.Close();
					// The item's handler is called directly. The next queued dialog supplies 300,
					// so 1000 splits into 700 and 300.
					Call(f, "OnContextMenuItemClick", menu, new ToolStripItemClickedEventArgs(menu.Items[0]));
					Assert.Equal(700m, Bank(0).Balance);
					Assert.Equal(300m, Bank(1).Balance);

					Get<Button>(f, "buttonCheck").PerformClick();
					// The check runs until ControlBox is back on; the Yes answer queued below
					// confirms that it may start.
					Wait(() => f.ControlBox);
					Assert.Equal(LanguageUtil.数据一致, Get<Label>(f, "labelError").Text);
				});
				Drive(f => { Get<TextBox>(f, "textBox1").Text = "300"; f.DialogResult = DialogResult.OK; });
				Ui.Answer(DialogResult.Yes, LanguageUtil.此操作耗时_是否继续);
				Run(() => app.Handler("OnPurseConfig"));
				Ui.Run(() =>
				{
					List<EntryField> t = EntryField.GetEntryField.FindAll(ef => ef.EntryType == KMDEntryType.Transfer);
					// A transfer is a -300 entry in group 2 from purse 1 and a +300 entry in group
					// 1 into purse 2, and each Mark holds the Id of the other entry.
					Assert.Equal(new[] { "-300 2 1", "300 1 2" }, t.Select(ef => ef.Money + " " + ef.GroupId + " " + ef.BankId));
					Assert.Equal(t[1].Id + " " + t[0].Id, t[0].Mark + " " + t[1].Mark);
				});
			}
		}

		[Fact]
		public void PurseCheckFindsAWrongBalanceAndRepairSetsTheEntrySum()
		{
			string url = null;
			using (AppHost app = new AppHost("purse4.kmd"))
			{
				Ui.Run(() =>
				{
					Entry(1, 100, Today, "a");
					Entry(2, 30, Today, "b");
					// The entries add up to 70 (100 - 30), so a stored 80 is found wrong: row 0
					// gets a decoration and Repair sets the sum.
					Bank(0).Balance = 80;
				});
				Drive(f =>
				{
					ObjectListView list = Get<ObjectListView>(f, "dataListView1");
					Get<Button>(f, "buttonCheck").PerformClick();
					Wait(() => f.ControlBox);
					Assert.True(Get<Button>(f, "buttonRepair").Enabled);
					Assert.NotNull(list.GetItem(0).Decoration);
					Get<Button>(f, "buttonRepair").PerformClick();
					Assert.Equal(70m, Bank(0).Balance);

					// Column 3 is the hyperlink cell. The click shows a message box whose text the
					// answer queued below copies into url.
					Click(list, 0, 3);
					Wait(() => url != null);
				});
				Ui.Answer(DialogResult.Yes, LanguageUtil.此操作耗时_是否继续);
				Ui.Answer(m => { url = Ui.Text(m); m.DialogResult = DialogResult.OK; });
				Run(() => app.Handler("OnPurseConfig"));
				Assert.Equal("http://www.ledger.example", url);
			}
		}

		/// <summary>
		/// Matches the exact type, so controls of derived types are not returned.
		/// </summary>
		static List<T> Inputs<T>(Form f) { return Ui.All(f).Where(c => c.GetType() == typeof(T)).Cast<T>().ToList(); }
		static void Ok(Form f) { Inputs<Button>(f).First(b => b.Text == "确定").PerformClick(); }

		[Fact]
		public void RecurringEntryIsAddedInItsFormAndAUsedOneIsKept()
		{
			using (AppHost app = new AppHost("regular.kmd"))
			{
				Drive(f =>
				{
					// buttonAdd opens the plan form, which the second Drive below fills in; the
					// assertion reads back what that form set.
					Get<Button>(f, "buttonAdd").PerformClick();
					ObjectListView list = Get<ObjectListView>(f, "dataListView1");
					Assert.Equal(1, list.GetItemCount());
					RegularEntryField p = RegularEntryField.GetRegularEntryField[0];
					Assert.Equal("电脑 1200 5 6 2 1 1 分6期 0", string.Join(" ", p.columnName, p.columnMoney.ToString("0"), p.columnDay,
						p.columnTime, p.GroupId, p.BankId, p.InterestId, p.columnNote, p.Finish));
					// One posted instalment marks the plan as used, so deleting it is refused.
					p.Finish = 1;
					list.SelectedItem = list.GetItem(0);
					Get<Button>(f, "buttonDelete").PerformClick();
					Assert.Equal(LanguageUtil.此行已有使用记录_无法删除, Get<Label>(f, "labelError").Text);
				});
				Drive(e =>
				{
					Inputs<TextBox>(e)[0].Text = "电脑";
					Inputs<TextBox>(e)[1].Text = "分6期";
					// The boxes are told apart by their settings: two decimal places marks the
					// amount, a Maximum of 28 the day, and the remaining box the count.
					Inputs<NumericUpDown>(e).ForEach(n => n.Value = n.DecimalPlaces == 2 ? 1200 : n.Maximum == 28 ? 5 : 6);
					Inputs<ComboBox>(e)[0].SelectedIndex = 1;
					Inputs<ComboBox>(e)[2].SelectedIndex = 1;
					Ok(e);
				});
				Run(() => app.Handler("OnRegularConfig"));
				// The refused delete leaves the plan in the table.
				Assert.Equal(1, Ui.Run(() => KMData.DataTableRegular.Rows.Count));
			}
		}

		[Fact]
		public void InterestModeIsAddedInItsFormAndAUsedOneIsKept()
		{
			using (AppHost app = new AppHost("interest.kmd"))
			{
				Ui.Run(() => Plan(1200, 12, 0));
				Drive(f =>
				{
					ObjectListView list = Get<ObjectListView>(f, "dataListView1");
					Get<Button>(f, "buttonAdd").PerformClick();
					// The new mode comes third, after the two the list already shows; combo index
					// 2 gives Mode 2.
					InterestField i = InterestField.GetInterestField[2];
					Assert.Equal("固定 2 5", i.columnName + " " + i.Mode + " " + i.Value.ToString("0"));
					Assert.Equal(3, list.GetItemCount());
					// The plan refers to InterestId 0, so row 0 counts as used and cannot be
					// edited.
					list.SelectedItem = list.GetItem(0);
					Get<Button>(f, "buttonEdit").PerformClick();
					Assert.Equal(LanguageUtil.此行已有使用记录_无法编辑, Get<Label>(f, "labelError").Text);
				});
				Drive(e =>
				{
					Inputs<TextBox>(e)[0].Text = "固定";
					Inputs<ComboBox>(e)[0].SelectedIndex = 2;
					Inputs<NumericUpDown>(e)[0].Value = 5;
					Ok(e);
				});
				Run(() => app.Handler("OnInterestConfig"));
			}
		}

		[Fact]
		public void InstalmentsDueArePostedWhenTheFileOpens()
		{
			AppConfigEx config = new AppConfigEx();
			// With the login form off, reopening the file does not stop on it.
			config.App.DisplayTheLoginForm = false;
			using (AppHost app = new AppHost("due.kmd", config))
			{
				Ui.Run(() =>
				{
					Entry(1, 2000, Today, "工资");
					Plan(1200, 12, Interest(2, 5).Id);
					// Set so that the seeded data is saved before OnOpenKMD reopens the same file
					// and posts the instalments that are due.
					Program.SaveKMD = true;
				});
				Ui.AnswerFile(app.FilePath("due.kmd"));
				Ui.Run(() => app.Handler("OnOpenKMD"));
				Ui.Run(() =>
				{
					RegularEntryField p = RegularEntryField.GetRegularEntryField[0];
					Assert.Equal(3, p.Finish);
					// Each instalment is 1200/12 = 100 plus the fixed 5, so 105; three are due,
					// and 2000 - 315 = 1685.
					Assert.Equal(new[] { "第1期 -105", "第2期 -105", "第3期 -105" }, Posted(p).Select(ef => ef.columnNote + " " + ef.Money.ToString("0")));
					Assert.Equal(1685m, Bank(0).Balance);
					Assert.Equal(Sum(1), Bank(0).Balance);
				});
			}
		}

		[Fact]
		public void InstalmentCountDatesAndInterestByMode()
		{
			using (AppHost app = new AppHost("rules.kmd"))
			{
				Ui.Run(() =>
				{
					// Mode 2 with 5 gives 105. The same mode with 0.01 gives 112, which is 100
					// plus 0.01 of the 1200. No mode gives 100. 600 in two parts stops at Finish 2
					// although three months are due, and the second CalcRegular posts nothing
					// twice.
					RegularEntryField fixedFive = Plan(1200, 12, Interest(2, 5).Id);
					RegularEntryField rate = Plan(1200, 12, Interest(2, 0.01m).Id);
					RegularEntryField daily = Plan(1200, 12, 0);
					RegularEntryField two = Plan(600, 2, 0);
					CalcRegular();
					CalcRegular();
					Assert.Equal(new[] { 1, 2, 3 }.Select(n => Start.AddMonths(n)), Posted(fixedFive).Select(ef => ef.Date));
					Assert.Equal(new[] { -105m, -105m, -105m }, Posted(fixedFive).Select(ef => ef.Money));
					Assert.Equal(new[] { -112m, -112m, -112m }, Posted(rate).Select(ef => ef.Money));
					Assert.Equal(new[] { -100m, -100m, -100m }, Posted(daily).Select(ef => ef.Money));
					Assert.Equal(new[] { "第1期 -300", "第2期 -300" }, Posted(two).Select(ef => ef.columnNote + " " + ef.Money.ToString("0")));
					Assert.Equal(2, two.Finish);
					Assert.Equal(Sum(1), Bank(0).Balance);
				});
			}
		}

		[Fact]
		public void SummaryLinksChartCashCreditLoanAndBorrowing()
		{
			using (AppHost app = new AppHost("links.kmd"))
			{
				Ui.Run(() =>
				{
					// Gives the first purse a credit limit of 5000.
					KMData.DataTableBanks.Rows[0]["Credit"] = 5000m;
					Entry(1, 1000, Today, "房贷", "贷款");
					Entry(2, 200, Today, "借给朋友", "借款");
					Plan(1200, 12, Interest(2, 5).Id);
					app.Handler("OnChartNormalClick");
				});
				Func<string, string> link = name => Ui.Run(() =>
				{
					Call(app.Form, name + "_LinkClicked", null, null);
					return string.Join(" ", app.Field<Chart>("chartPanel1").Series["default"].Points.Select(pt => pt.AxisLabel + "=" + pt.YValues[0]))
						+ " " + app.Field<Control>(name).Text;
				});
				// The balance of 800 is 1000 - 200.
				Assert.Equal("钱包=800 800", link("linkLabelBalance"));
				// 6260 is the 5000 limit plus the plan's 1200 and 12 × 5 interest.
				Assert.Equal("钱包=6260 6260", link("linkLabelCredit"));
				// 24 instalments of 5 + 50.
				Ui.Run(() => RegularEntryField.GetRegularEntryField[0].columnTime = 24);
				Assert.StartsWith("钱包=6320 ", link("linkLabelCredit"));
				// The loan link charts the 1000 entry tagged 贷款 and leaves one entry in the list;
				// the repayment link charts the -200 tagged 借款.
				Assert.Equal("收入=1000 1000", link("linkLabelLoan"));
				Assert.Equal(1, Ui.Run(() => app.Field<ObjectListView>("listViewEntry").GetItemCount()));
				Assert.Equal("支出=-200 -200", link("linkLabelRepayment"));
			}
		}
	}
}

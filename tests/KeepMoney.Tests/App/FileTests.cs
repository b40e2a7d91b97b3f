/*
 * Drives the main window through its 文件 menu, toolbar and login handlers, one fresh data file
 * under AppHost.Folder per test. Dialogs a handler raises are answered ahead of time with
 * Ui.Answer and Ui.AnswerFile, so answers must be queued before the call that raises them, in the
 * order the dialogs appear. Results are read from the written file (gzip or plain XML), the shared
 * KMData tables, the recent-file records in the program's static configuration and the enabled
 * state of toolbar buttons. Tests that make the program write its configuration file delete it
 * afterwards so later tests do not load it.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using ELLADOR.KeepMoney;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Forms;
using ELLADOR.KeepMoney.Util;
using Xunit;

namespace KeepMoney.Tests.App
{
	/// <summary>The 文件 menu, the Save button, login, lock, exit, the tray and the kept layout.</summary>
	public class FileTests
	{
		/// <summary>
		/// Read straight from the program's static configuration, so it shows whatever the last
		/// handler left there; the tests treat index 0 as the most recently opened file.
		/// </summary>
		static System.Collections.Generic.List<AceFileOpenRecord> Recent
		{
			get { return ELLADOR.KeepMoney.Program.AppConfig.App.FileOpenRecords; }
		}

		/// <summary>
		/// Deletes any copy left by an earlier run so the test starts from a missing file, and
		/// returns the path without creating anything; File.Delete does nothing when the file is
		/// absent, so a first run works too.
		/// </summary>
		static string Fresh(string name)
		{
			string file = Path.Combine(AppHost.Folder, name);
			File.Delete(file);
			return file;
		}

		/// <summary>Types the name and password into the login form and clicks OK.</summary>
		static void Fill(Form login, string name, string password)
		{
			// Controls are looked up by name, so a renamed control makes the indexer return null
			// and the assignment throw.
			login.Controls["textBoxName"].Text = name;
			login.Controls["textBoxPassword"].Text = password;
			((Button)login.Controls["buttonOk"]).PerformClick();
		}

		/// <summary>
		/// The default matches the seeded account password that the New test checks.
		/// </summary>
		static void AnswerLogin(string password = "admin")
		{
			Ui.Answer(f => Fill(f, "admin", password));
		}

		/// <summary>An entry added and marked changed, as the entry forms do.</summary>
		static void AddEntry(string name)
		{
			Ui.Run(() =>
			{
				EntryField entry = new EntryField(1, 1, DateTime.Now, 12m, KMDEntryType.Normal);
				entry.columnName = name;
				entry.AddRowToDataTable();
				// Setting the flag is what turns Save on and makes Close and Exit write the file;
				// without it the row would sit in the table unsaved.
				ELLADOR.KeepMoney.Program.SaveKMD = true;
			});
		}

		static string Unzip(string file)
		{
			// Works only on gzip files and throws on plain XML, so it is used only where the
			// default, compressed, configuration is in force.
			using (StreamReader reader = new StreamReader(new GZipStream(File.OpenRead(file), CompressionMode.Decompress)))
				return reader.ReadToEnd();
		}

		static bool CanSave(AppHost app)
		{
			// An enabled Save button is the tests' sign of unsaved changes.
			return Ui.Run(() => app.Field<ToolStripButton>("toolMenuSave").Enabled);
		}

		static bool FileIsOpen(AppHost app)
		{
			// The mode button is the tests' sign that a file is open: it is off after Close and
			// after a failed open.
			return Ui.Run(() => app.Field<ToolStripButton>("toolMenuMode").Enabled);
		}

		[Fact]
		public void NewCreatesSeededPlainFileAndPutsItFirstInRecentList()
		{
			// new1 is opened first so that, after New, it is the second entry in the recent list.
			Fresh("new1.kmd");
			using (AppHost app = new AppHost("new1.kmd"))
			{
				string file = Fresh("new2.kmd");
				Ui.AnswerFile(file);
				Ui.Run(() => app.Handler("OnNewKMD"));
				// A file made by New is plain XML, not gzip.
				Assert.StartsWith("<?xml", File.ReadAllText(file));
				Assert.Equal(new[] { file, app.FilePath("new1.kmd") }, Recent.Select(r => r.FilePath));
				// The seeded file holds an admin account with password admin and two nodes in the
				// group tree.
				Assert.Equal("admin", KMData.DataTableAccounts.Rows[0]["Password"]);
				Assert.Equal(2, Ui.Run(() => app.Field<TreeView>("treeViewExGroup").Nodes.Count));
			}
		}

		[Fact]
		public void OpenReadsOldGzipFileMigratesItLogsInAndPostsDueInstalments()
		{
			Fresh("open1.kmd");
			using (AppHost app = new AppHost("open1.kmd"))
			{
				// A file of an older format: no Interests table, no InterestId, UseCredit or
				// Compound columns and no tags; with a 12-month plan started three months ago.
				DataSet old = new DataSet();
				// The file the host just created serves as a template, trimmed below to the older
				// layout.
				old.ReadXml(app.FilePath("open1.kmd"));
				old.Tables.Remove("Interests");
				DataTable regular = old.Tables["RegularEntrys"];
				foreach (string column in new[] { "InterestId", "UseCredit", "Compound" })
					regular.Columns.Remove(column);
				old.Tables["Tags"].Rows.Clear();
				// Start is the first of the month three months back; 1200 spread over Time 12
				// gives 100 per instalment, which the open must post.
				DateTime start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-3);
				DataRow plan = regular.NewRow();
				plan["Name"] = "loan"; plan["Money"] = 1200m; plan["Day"] = 1; plan["Time"] = 12;
				plan["StartDate"] = start; plan["Finish"] = 0; plan["GroupId"] = 1; plan["BankId"] = 1; plan["Note"] = "";
				regular.Rows.Add(plan);
				string file = Fresh("old.kmd");
				// Written gzip-compressed with its schema, so the open path must read and migrate
				// it.
				using (GZipStream zip = new GZipStream(File.Create(file), CompressionMode.Compress))
					old.WriteXml(zip, XmlWriteMode.WriteSchema);

				Ui.AnswerFile(file);
				// Queued after the file answer because the open asks for the file first and the
				// login second.
				AnswerLogin();
				Ui.Run(() => app.Handler("OnOpenKMD"));

				Assert.True(FileIsOpen(app));
				Assert.Equal(file, Recent[0].FilePath);
				// Migration adds the Interests table with two rows, restores the InterestId column
				// and refills the tags.
				Assert.Equal(2, KMData.DataTableInterest.Rows.Count);
				Assert.True(KMData.DataTableRegular.Columns.Contains("InterestId"));
				Assert.True(KMData.DataTableTags.Rows.Count > 0);
				// Posted entries are tied to their plan by Mark holding the plan's Id.
				DataRow[] posted = KMData.DataTableEntrys.Select("Mark = '" + KMData.DataTableRegular.Rows[0]["Id"] + "'");
				Assert.Equal(3, posted.Length);
				Assert.All(posted, r => Assert.Equal(100m, (decimal)r["Money"]));
				// Three instalments of 100 posted, and Finish records the three.
				Assert.Equal(3, (int)KMData.DataTableRegular.Rows[0]["Finish"]);
				// They show at once: this month's in the list and the day chart, all three in the totals.
				Assert.Equal("1 100 300 300", Ui.Run(() => app.Field<ListView>("listViewEntry").Items.Count + " "
					+ app.Field<System.Windows.Forms.DataVisualization.Charting.Chart>("chartPanel1").Series[LanguageUtil.收入日].Points[0].YValues[0] + " "
					+ app.Field<ToolStripItem>("toolMenuIncome").Text + " " + app.Field<ToolStripItem>("toolMenuBalance").Text));
			}
		}

		[Fact]
		public void OpenRecentFileReopensIt()
		{
			// recent1 is opened at start; New then puts recent2 first, so reopening recent1 from
			// the menu must move it back to index 0.
			Fresh("recent1.kmd");
			using (AppHost app = new AppHost("recent1.kmd"))
			{
				string first = app.FilePath("recent1.kmd");
				Ui.AnswerFile(Fresh("recent2.kmd"));
				Ui.Run(() => app.Handler("OnNewKMD"));
				AnswerLogin();
				Ui.Run(() =>
				{
					ToolStripMenuItem open = app.Field<ToolStripMenuItem>("menuFileOpen");
					// Recent menu items carry the full path as their text, so the item is matched
					// by path.
					app.Handler("FileOpenRecord_Click", open.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == first));
				});
				Assert.Equal(first, Recent[0].FilePath);
				// The window title is the program name and the open file's full path.
				Assert.Equal("KeepMoney - " + first, app.Form.Text);
			}
		}

		[Fact]
		public void SaveWritesGzipAndDisablesTheButton()
		{
			Fresh("save1.kmd");
			using (AppHost app = new AppHost("save1.kmd"))
			{
				AddEntry("lunch");
				Ui.Run(() => app.Handler("OnSaveKMD"));
				Assert.Contains("<Name>lunch</Name>", Unzip(app.FilePath("save1.kmd")));
				// Saving clears the unsaved-changes state, so the button turns off.
				Assert.False(CanSave(app));
			}
		}

		[Fact]
		public void SaveWritesPlainXmlWhenCompressionIsOff()
		{
			Fresh("plain1.kmd");
			AppConfigEx config = new AppConfigEx();
			// With this off the file is written as plain XML that File.ReadAllText can read.
			config.App.EncryptionData = false;
			using (AppHost app = new AppHost("plain1.kmd", config))
			{
				AddEntry("tea");
				Ui.Run(() => app.Handler("OnSaveKMD"));
				Assert.Contains("<Name>tea</Name>", File.ReadAllText(app.FilePath("plain1.kmd")));
			}
		}

		[Fact]
		public void SaveOfRemovedFileAsksThenSavesWhereChosen()
		{
			Fresh("gone1.kmd");
			using (AppHost app = new AppHost("gone1.kmd"))
			{
				AddEntry("milk");
				// Removed under the open app so that Save finds its file missing and asks first.
				File.Delete(app.FilePath("gone1.kmd"));
				// The file dialog cancelled, nothing is written and Save stays on.
				Ui.Answer(DialogResult.Yes, app.FilePath("gone1.kmd"));
				Ui.Answer(DialogResult.Cancel);
				Ui.Run(() => app.Handler("OnSaveKMD"));
				Assert.True(CanSave(app));
				string other = Fresh("found.kmd");
				// Second round: Yes again, and this time the file dialog names another path, where
				// the data is written.
				Ui.Answer(DialogResult.Yes, app.FilePath("gone1.kmd"));
				Ui.AnswerFile(other);
				Ui.Run(() => app.Handler("OnSaveKMD"));
				Assert.Contains("<Name>milk</Name>", Unzip(other));
				Assert.False(CanSave(app));
			}
		}

		[Fact]
		public void SaveAsWritesCopyAndKeepsCurrentFile()
		{
			Fresh("saveas1.kmd");
			using (AppHost app = new AppHost("saveas1.kmd"))
			{
				AddEntry("bus");
				string copy = Fresh("copy.kmd");
				Ui.AnswerFile(copy);
				Ui.Run(() => app.Handler("OnSaveAsKMD"));
				Assert.Contains("<Name>bus</Name>", Unzip(copy));
				// Save As writes the copy but leaves the current file first and the recent list
				// with a single entry.
				Assert.Equal(app.FilePath("saveas1.kmd"), Recent[0].FilePath);
				Assert.Single(Recent);
			}
		}

		[Fact]
		public void CloseSavesChangesAndReturnsToEmptyWindow()
		{
			Fresh("close1.kmd");
			using (AppHost app = new AppHost("close1.kmd"))
			{
				AddEntry("rent");
				// No answer is queued, so Close saves the pending change without asking, then
				// empties the group tree and turns the mode button off.
				Ui.Run(() => app.Handler("OnCloseKMD"));
				Assert.Contains("<Name>rent</Name>", Unzip(app.FilePath("close1.kmd")));
				Assert.False(FileIsOpen(app));
				Assert.Empty(Ui.Run(() => app.Field<TreeView>("treeViewExGroup").Nodes.Cast<TreeNode>().ToArray()));
			}
		}

		[Fact]
		public void ChangePasswordStoresNewPasswordAndMarksChange()
		{
			Fresh("pwd1.kmd");
			using (AppHost app = new AppHost("pwd1.kmd"))
			{
				Ui.Run(() =>
				{
					// The login form is still open when the handler returns, so it is found in
					// OpenForms and filled in directly rather than through a queued answer.
					app.Handler("OnChangePwd");
					Form form = Application.OpenForms.OfType<LoginForm>().Single();
					// New and confirm fields get the same value through a chained assignment.
					form.Controls["textBoxNewPwd"].Text = form.Controls["textBoxConfirm"].Text = "pw2";
					Fill(form, "admin", "admin");
				});
				Assert.Empty(Application.OpenForms.OfType<LoginForm>());
				Assert.Equal("pw2", KMData.DataTableAccounts.Rows[0]["Password"]);
				Assert.True(CanSave(app));
			}
		}

		[Fact]
		public void LockHidesWindowUntilRightPasswordIsGiven()
		{
			Fresh("lock1.kmd");
			using (AppHost app = new AppHost("lock1.kmd"))
			{
				bool hidden = false, refused = false;
				Ui.Answer(f =>
				{
					// The callback runs while the login form is up, so the main window's
					// visibility is sampled during the lock.
					hidden = !app.Form.Visible;
					Fill(f, "admin", "wrong");
					// A wrong password leaves DialogResult at None, so the form stays up and the
					// right password can then be tried.
					refused = f.DialogResult == DialogResult.None;
					Fill(f, "admin", "admin");
				});
				Ui.Run(() => app.Handler("OnLockKMD"));
				Assert.True(hidden);
				Assert.True(refused);
				Assert.True(Ui.Run(() => app.Form.Visible));
			}
		}

		[Fact]
		public void LoginRefusesWrongPasswordAndOpenIsCancelled()
		{
			Fresh("login1.kmd");
			using (AppHost app = new AppHost("login1.kmd"))
			{
				string file = app.FilePath("login1.kmd");
				bool refused = false;
				Ui.AnswerFile(file);
				Ui.Answer(f =>
				{
					Fill(f, "admin", "wrong");
					refused = f.DialogResult == DialogResult.None;
					// Cancelling the form after the refusal abandons the open, leaving no file
					// open.
					f.DialogResult = DialogResult.Cancel;
				});
				Ui.Run(() => app.Handler("OnOpenKMD"));
				Assert.True(refused);
				Assert.False(FileIsOpen(app));
			}
		}

		[Fact]
		public void OpenOfFileThatIsNotADataFileStopsBeforeLogin()
		{
			Fresh("notkmd1.kmd");
			using (AppHost app = new AppHost("notkmd1.kmd"))
			{
				// Closing first turns the mode button off, so the check in the loop shows that
				// each failed open left it off.
				Ui.Run(() => app.Handler("OnCloseKMD"));
				// A text file, then an XML file of another kind: the message, and no login.
				string text = Fresh("x.kmd"), xml = Fresh("other.kmd");
				File.WriteAllText(text, "not a data file");
				File.WriteAllText(xml, "<notes><note>hi</note></notes>");
				foreach (string file in new[] { text, xml })
				{
					Ui.AnswerFile(file);
					// The error message is answered with OK; no login answer is queued, because
					// the open must stop before login.
					Ui.Answer(DialogResult.OK, "无法打开");
					Ui.Run(() => app.Handler("OnOpenKMD"));
					Assert.False(FileIsOpen(app));
				}
			}
		}

		[Fact]
		public void ExitSavesChangesAndClosesWindow()
		{
			Fresh("exit1.kmd");
			// Not in a using block: Exit disposes the window itself, and the test checks that.
			AppHost app = new AppHost("exit1.kmd");
			AddEntry("taxi");
			Ui.Run(() => app.Handler("OnAppExit"));
			Assert.Contains("<Name>taxi</Name>", Unzip(app.FilePath("exit1.kmd")));
			Assert.True(app.Form.IsDisposed);
		}

		[Fact]
		public void ClosingWithUnsavedChangesAsksAndCancelKeepsWindow()
		{
			Fresh("ask1.kmd");
			using (AppHost app = new AppHost("ask1.kmd"))
			{
				// The flag is set as an entry form would, so closing must ask whether to save;
				// Cancel keeps the window open and visible.
				Ui.Run(() => ELLADOR.KeepMoney.Program.SaveKMD = true);
				Ui.Answer(DialogResult.Cancel, "是否保存数据库");
				Ui.Run(() => app.Form.Close());
				Assert.False(app.Form.IsDisposed);
				Assert.True(Ui.Run(() => app.Form.Visible));
			}
		}

		[Fact]
		public void CloseToTrayHidesWindowInsteadOfClosing()
		{
			Fresh("tray1.kmd");
			AppConfigEx config = new AppConfigEx();
			// With these settings a Close only hides the window.
			config.MainForm.CloseToTray = config.MainForm.MinimizeToTray = true;
			config.MainForm.ShowInTaskBarAndTray = false;
			using (AppHost app = new AppHost("tray1.kmd", config))
			{
				Ui.Run(() => app.Form.Close());
				Assert.False(app.Form.IsDisposed);
				Assert.False(Ui.Run(() => app.Form.Visible));
				// Switched off before the host is disposed, because while it is on a Close only
				// hides the window, as this test shows.
				config.MainForm.CloseToTray = false;
			}
		}

		[Fact]
		public void ExitWithCloseToTrayEndsProgramAndSavesSettings()
		{
			Fresh("tray2.kmd");
			AppConfigEx config = new AppConfigEx();
			config.MainForm.CloseToTray = true;
			using (AppHost app = new AppHost("tray2.kmd", config))
			{
				Ui.Run(() => app.Handler("OnAppExit"));
				Assert.True(app.Form.IsDisposed);
				// Exit ends the program even with CloseToTray on, and the configuration saved on
				// exit keeps that setting.
				Assert.True(AppSerializer.LoadConfig().MainForm.CloseToTray);
				// The configuration file written on exit is removed so later tests do not start
				// from it.
				File.Delete(AppDefines.appPath + "KeepMoney.config.xml");
			}
		}

		[Fact]
		public void WindowLayoutIsKeptForNextStart()
		{
			Fresh("layout1.kmd");
			// Exit disposes the first window; the variable is then reused for the restarted host.
			AppHost app = new AppHost("layout1.kmd");
			Ui.Run(() =>
			{
				app.Form.Location = new Point(120, 40);
				app.Form.Size = new Size(900, 640);
				app.Field<SplitContainer>("splitContainerLeft").SplitterDistance = 230;
				app.Handler("OnAppExit");
			});
			AppConfigEx saved = AppSerializer.LoadConfig();
			// The restarted program reopens the last file and asks for login, so the answer is
			// queued before the host is built.
			AnswerLogin();
			// A null file makes the host start from the saved configuration alone.
			using (app = new AppHost(null, saved))
			{
				Assert.Equal(new Rectangle(120, 40, 900, 640), Ui.Run(() => app.Form.Bounds));
				Assert.Equal(230, Ui.Run(() => app.Field<SplitContainer>("splitContainerLeft").SplitterDistance));
				Assert.Equal(app.FilePath("layout1.kmd"), Recent[0].FilePath);
			}
			File.Delete(AppDefines.appPath + "KeepMoney.config.xml");
		}

		[Fact]
		public void RecentListHoldsFiveWithoutDuplicates()
		{
			Fresh("r0.kmd");
			using (AppHost app = new AppHost("r0.kmd"))
			{
				// r0 plus r1 to r5 from five News make six files, one more than the list keeps, so
				// r0 drops out.
				for (int i = 1; i <= 5; i++)
				{
					Ui.AnswerFile(Fresh("r" + i + ".kmd"));
					Ui.Run(() => app.Handler("OnNewKMD"));
				}
				AnswerLogin();
				// A menu item carrying just the path is enough for the handler; reopening r3 moves
				// it to the front without a duplicate.
				Ui.Run(() => app.Handler("FileOpenRecord_Click", new ToolStripMenuItem(app.FilePath("r3.kmd"))));
				Assert.Equal(new[] { "r3", "r5", "r4", "r2", "r1" }, Recent.Select(r => Path.GetFileNameWithoutExtension(r.FilePath)));
				// The open menu holds three items besides the five recent entries.
				Assert.Equal(3 + 5, Ui.Run(() => app.Field<ToolStripMenuItem>("menuFileOpen").DropDownItems.Count));
			}
		}

		[Fact]
		public void StartWithMissingLastFileShowsEmptyWindow()
		{
			AppConfigEx config = new AppConfigEx();
			// The only recent record points at a file that no longer exists.
			config.App.FileOpenRecords.Add(new AceFileOpenRecord { FilePath = Fresh("gone.kmd") });
			// Starting up shows this message, answered with OK, and the window is left with no
			// file open.
			Ui.Answer(DialogResult.OK, LanguageUtil.文件无法访问_可能文件已移除);
			using (AppHost app = new AppHost(null, config))
				Assert.False(FileIsOpen(app));
		}
	}
}

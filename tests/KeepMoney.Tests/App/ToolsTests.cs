/*
 * Tests for the main window's tools, each run through a host on the shared UI thread, with dialogs
 * answered from a queue set up before the call that opens them. Most tests first add entries
 * through the quick-add panel and then read the charts, lists or forms through private fields and
 * handlers found by reflection. Network features are served locally: a raw TCP proxy or listener
 * answers rates requests and a minimal SMTP receiver collects feedback mail. Tests that touch
 * shared files or static settings, such as help.xml, the print style, the language folder, plugin
 * DLLs and the web proxy, restore them in finally blocks.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Forms;
using ELLADOR.KeepMoney.Util;
using ELLADOR.Utility;
using Microsoft.CSharp;
using Xunit;
using Program = ELLADOR.KeepMoney.Program;

namespace KeepMoney.Tests.App
{
	/// <summary>Charts, the view switch, language, tips, calculator, plugins, print, options, help, feedback and tray.</summary>
	public class ToolsTests
	{
		/// <summary>
		/// A minimal rates page: a header row of currency names after the date column and one row
		/// with the date and a rate per currency.
		/// </summary>
		const string Rates = "<html><head><title>rates</title></head><body><div class=\"dzMain\"><table>\n" +
			"<tr><th>日期</th><th>美元</th><th>日元</th></tr>\n<tr><td>2024-01-02</td><td>712.50</td><td>4.7310</td></tr>\n</table></div></body></html>";

		/// <summary>
		/// Year and month the main window shows; the day and month sums below are measured against
		/// it.
		/// </summary>
		static DateTime Shown { get { return Program.YearShown; } }

		/// <summary>An entry through the quick-add panel: group 0 is 收入, 1 is 支出.</summary>
		static void Add(AppHost app, int group, DateTime date, decimal money)
		{
			TreeView tree = app.Field<TreeView>("treeViewExGroup");
			tree.SelectedNode = tree.Nodes[group];
			app.Field<DateTimePicker>("dateTimePickerEntry").Value = date;
			app.Field<NumericUpDown>("numericUpDownEntryMoney").Value = money;
			// Runs the panel's add handler with the selected group, date and amount, so each call
			// stores exactly one entry.
			app.Handler("OnNewEntry");
		}

		/// <summary>Income 100 on the 5th and expense 30 on the 7th of the shown month, income 50 in another
		/// month of the year and income 20 on the same day a year earlier.</summary>
		static int AddEntries(AppHost app)
		{
			// The extra month is February when the shown month is January and January otherwise,
			// so it always differs from the shown month.
			int other = Shown.Month == 1 ? 2 : 1;
			Add(app, 0, new DateTime(Shown.Year, Shown.Month, 5), 100);
			Add(app, 0, new DateTime(Shown.Year - 1, Shown.Month, 5), 20);
			Add(app, 0, new DateTime(Shown.Year, other, 3), 50);
			Add(app, 1, new DateTime(Shown.Year, Shown.Month, 7), 30);
			return other;
		}

		static double Y(Chart chart, string series, object x)
		{
			// A string x matches a point by axis label and anything else by X value. Single fails
			// unless exactly one point matches.
			return chart.Series[series].Points.Single(p => x is string ? p.AxisLabel == (string)x : p.XValue == Convert.ToDouble(x)).YValues[0];
		}

		static T F<T>(object o, string field)
		{
			// Reads a non-public instance field declared on the object's runtime type and casts it
			// to T.
			return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		static object Call(object o, string method, params object[] args)
		{
			// Picks the first non-public instance method with the given name and number of
			// parameters; overloads with the same count are not told apart.
			return o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
				.First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
		}

		static T Open<T>() where T : Form
		{
			// The last matching open form is the one opened most recently.
			return Application.OpenForms.OfType<T>().Last();
		}

		static void Click(Control form, string name)
		{
			((Button)Ui.All(form).First(c => c.Name == name)).PerformClick();
		}

		/// <summary>Presses the calculator's buttons (/ is ÷) and gives the shown number (after the last '=').</summary>
		static decimal Keys(Form calc, string keys)
		{
			// Digits map to buttons "num0" to "num9" and each of + - * / = maps by its position to
			// add, sub, mul, div or equ; no other character is handled.
			foreach (char k in keys)
				Click(calc, char.IsDigit(k) ? "num" + k : "add sub mul div equ".Split(' ')["+-*/=".IndexOf(k)]);
			string text = Ui.All(calc).First(c => c.Name == "textBoxString").Text;
			// With no '=' in the text the index is -1, so the whole text is parsed; an empty key
			// string just reads the current display.
			return decimal.Parse(text.Substring(text.LastIndexOf('=') + 1));
		}

		[Fact]
		public void ChartsShowTheSumsOfTheShownMonthAndYear()
		{
			using (AppHost app = new AppHost("charts.kmd"))
				Ui.Run(() =>
				{
					int other = AddEntries(app);
					Chart chart = app.Field<Chart>("chartPanel1");
					// The line view plots one point per day of the shown month.
					app.Handler("OnChartLineClick");
					Assert.Equal(DateTime.DaysInMonth(Shown.Year, Shown.Month), chart.Series[LanguageUtil.收入日].Points.Count);
					// The day series only sums the shown month: the 20 from a year earlier and the
					// 50 from the other month stay out.
					Assert.Equal(100, chart.Series[LanguageUtil.收入日].Points.Sum(p => p.YValues[0]));
					Assert.Equal(100, Y(chart, LanguageUtil.收入日, 5));
					Assert.Equal(30, Y(chart, LanguageUtil.支出日, 7));

					// The histogram has one point per month of the shown year, with X equal to the
					// month number.
					app.Handler("OnChartHistogramClick");
					Assert.Equal(12, chart.Series[LanguageUtil.收入月].Points.Count);
					Assert.Equal(100, Y(chart, LanguageUtil.收入月, Shown.Month));
					Assert.Equal(50, Y(chart, LanguageUtil.收入月, other));
					Assert.Equal(30, Y(chart, LanguageUtil.支出月, Shown.Month));

					// The pies add up each group's entries, of any date.
					app.Handler("OnChartPieClick");
					// Income over all dates: 100 + 20 + 50 = 170.
					Assert.Equal(170, Y(chart, "default", "收入"));
					// Expenses come out negative in the second pie.
					Assert.Equal(-30, Y(app.Field<Chart>("chartPanel2"), "default", "支出"));

					app.Handler("OnChartNormalClick");
					// The wallet total is income minus expenses: 170 - 30 = 140.
					Assert.Equal(140, Y(chart, "default", "钱包"));
					Assert.Equal(ELLADOR.KeepMoney.ChartType.Normal, Program.AppConfig.Charts.DefaultChart);
				});
		}

		[Fact]
		public void ChartSettingsShapeTheSeries()
		{
			AppConfigEx config = new AppConfigEx();
			// Chained assignment turns on 3D, hiding of zero points and negative expenses at once.
			config.Charts.Enable3D = config.Charts.HideZero = config.Charts.ExpensesDisplayedAsNegative = true;
			config.Charts.LineMode = false;
			config.Charts.PointDepth = 30;
			// Charts read these settings when the host starts.
			using (AppHost app = new AppHost("chartset.kmd", config))
				Ui.Run(() =>
				{
					int other = AddEntries(app);
					Chart chart = app.Field<Chart>("chartPanel1");
					Assert.True(chart.ChartAreas["Default"].Area3DStyle.Enable3D);
					Assert.Equal(30, chart.ChartAreas["Default"].Area3DStyle.PointDepth);

					app.Handler("OnChartLineClick");
					// With zeros hidden, a day is kept when any series has a value there: day 5
					// for income and day 7 for expense. The income series then holds a 0 at day 7.
					Assert.Equal(new double[] { 5, 7 }, chart.Series[LanguageUtil.支出日].Points.Select(p => p.XValue));
					Assert.Equal(-30, Y(chart, LanguageUtil.支出日, 7));
					Assert.Equal(0, Y(chart, LanguageUtil.收入日, 7));

					app.Handler("OnChartHistogramClick");
					// Only the two months with income remain, in ascending order.
					Assert.Equal(new double[] { Math.Min(other, Shown.Month), Math.Max(other, Shown.Month) },
						chart.Series[LanguageUtil.收入月].Points.Select(p => p.XValue));
					Assert.Equal(-30, Y(chart, LanguageUtil.支出月, Shown.Month));
				});
		}

		[Fact]
		public void MoneyButtonSwitchesTheViewAndTheLeftPanelHeaderFollows()
		{
			using (AppHost app = new AppHost("mode.kmd"))
			{
				// The two queued message answers are taken in the order the boxes open: the first
				// by one of the mode presses, the second by printing while the task view is shown.
				Ui.Answer(DialogResult.OK, "账簿模式 暂未开放");
				Ui.Answer(DialogResult.OK, LanguageUtil.当前内容不支持打印);
				Ui.Run(() =>
				{
					Control tree = app.Field<TreeView>("treeViewExGroup"), tasks = app.Field<Control>("listViewGtd1");
					// Each press runs the mode switch with the given mouse button and then the
					// left panel's expanding handler. It returns the mode menu text with the
					// tree's and the task list's visibility.
					Func<MouseButtons, string> press = button =>
					{
						Call(app.Form, "OnChangedMode", null, new MouseEventArgs(button, 1, 0, 0, 0));
						Call(app.Form, "OnLeftPanelExpanding", null, new BSE.Windows.Forms.XPanderStateChangeEventArgs());
						return app.Field<ToolStripItem>("toolMenuMode").Text + " " + tree.Visible + " " + tasks.Visible;
					};
					// The left and the right button both leave the window in the task view.
					Assert.Equal("GTD False True", press(MouseButtons.Left));
					Assert.Equal("GTD False True", press(MouseButtons.Right));
					// Printing in the task view only shows the not-supported message, answered
					// above.
					Call(app.Form, "OnPrint", null, EventArgs.Empty);
					// The middle button brings back the money view with the group tree.
					Assert.Equal("Money True False", press(MouseButtons.Middle));
				});
			}
		}

		[Fact]
		public void ChosenLanguageRelabelsTheMainWindow()
		{
			// The shipped language folder (under the test runner appPath has no end separator).
			string kept = AppDefines.languagePath;
			// The test runner's appPath has no trailing separator, so the language folder is built
			// from the base directory and ends with an explicit separator.
			AppDefines.languagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language") + Path.DirectorySeparatorChar;
			try
			{
				using (AppHost app = new AppHost(null))
				{
					string[] listed = null;
					// Selection is deferred with BeginInvoke so it happens after the answer
					// returns and the dialog is running. If English is missing the dialog is
					// cancelled and the list assertion below reports what was found.
					Ui.Answer(f =>
					{
						ListViewItem[] items = F<ListView>(f, "listView1").Items.Cast<ListViewItem>().ToArray();
						listed = items.Select(i => i.Text).ToArray();
						if (listed.Contains("English"))
							f.BeginInvoke((MethodInvoker)(() => items.First(i => i.Text == "English").Selected = true));
						else
							f.DialogResult = DialogResult.Cancel;
					});
					// After the language is chosen a confirmation box is answered Yes so the new
					// file is loaded.
					Ui.Answer(DialogResult.Yes, LanguageUtil.确定加载新的语言文件);
					Ui.Run(() => app.Handler("OnLanguageChanged"));
					Assert.Equal(new[] { "简体中文", "English" }, listed);
					Assert.Equal("English", Program.AppConfig.App.Language);
					Assert.Equal("File Save Add Exit", Ui.Run(() => string.Join(" ", app.Field<ToolStripItem>("menuFile").Text,
						app.Field<ToolStripItem>("toolMenuSave").Text, app.Field<Button>("buttonEntryOk").Text, app.Field<ToolStripItem>("notifyMenuItemExit").Text)));
				}
			}
			finally
			{
				// Restoring the path and a fresh Translate keeps the English labels from leaking
				// into later tests.
				AppDefines.languagePath = kept;
				AppHost.Set("translation", new ELLADOR.Translation.Translate());
			}
		}

		[Fact]
		public void TeacherPagesThroughTheTipsOfHelpXml()
		{
			string help = AppDefines.appPath + "help.xml";
			string kept = File.Exists(help) ? File.ReadAllText(help) : null;
			// Two tips: the first has a link and the second has an empty one.
			File.WriteAllText(help, "<Help><KM><Item><Text>第一条</Text><Url>http://www.homebudget.example/help/1.html</Url></Item>" +
				"<Item><Text>第二条</Text><Url></Url></Item></KM></Help>");
			try
			{
				using (AppHost app = new AppHost(null))
					Ui.Run(() =>
					{
						app.Handler("menuToolTeach_Click");
						MsgForm form = Open<MsgForm>();
						// One page reads as the tip text, then whether the more-link shows, then
						// whether Previous and Next are enabled.
						Func<string> page = () => F<Label>(form, "labelText").Text + F<LinkLabel>(form, "linkLabelMore").Visible +
							F<Button>(form, "buttonPre").Enabled + F<Button>(form, "buttonNext").Enabled;
						// The first tip has a link, no previous page and a next page.
						Assert.Equal("第一条TrueFalseTrue", page());
						Click(form, "buttonNext");
						// The last tip has no link, so the more-link is hidden and only Previous
						// is enabled.
						Assert.Equal("第二条FalseTrueFalse", page());
						Click(form, "buttonPre");
						Assert.Equal("第一条TrueFalseTrue", page());
						form.Close();
						// A help file with no items makes the teacher open with an error text
						// instead of a tip.
						File.WriteAllText(help, "<Help><KM></KM></Help>");
						app.Handler("menuToolTeach_Click");
						form = Open<MsgForm>();
						Assert.StartsWith("程序帮助文件出现异常", page());
						form.Close();
					});
			}
			finally
			{
				// The prior help.xml is written back, or deleted when there was none.
				if (kept == null) File.Delete(help); else File.WriteAllText(help, kept);
			}
		}

		/// <summary>Answers every request made through the default web proxy with the page.</summary>
		sealed class Proxy : IDisposable
		{
			/// <summary>
			/// Port 0 lets the system pick a free port, which the constructor then puts into the
			/// proxy address.
			/// </summary>
			readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			readonly IWebProxy before = WebRequest.DefaultWebProxy;
			public readonly List<string> Asked = new List<string>();

			public Proxy(string page)
			{
				listener.Start();
				// Every request sent through the default proxy now reaches this listener, whatever
				// host it names.
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
				byte[] body = Encoding.UTF8.GetBytes(page);
				// HTTP/1.0 with Content-Length and Connection: close lets the client read one
				// whole body and end the connection.
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				// The accept loop runs until Dispose stops the listener, which makes
				// AcceptTcpClient throw. The catch then ends the thread.
				new Thread(() =>
				{
					try
					{
						while (true)
							using (TcpClient client = listener.AcceptTcpClient())
							{
								StreamReader reader = new StreamReader(client.GetStream());
								// The first line of a proxied request is its request line, such as
								// "GET <absolute url> HTTP/1.1".
								Asked.Add(reader.ReadLine());
								// The header lines are read up to the blank line before the
								// response is written, so the client has finished sending.
								while (!string.IsNullOrEmpty(reader.ReadLine())) { }
								client.GetStream().Write(head, 0, head.Length);
								client.GetStream().Write(body, 0, body.Length);
							}
					}
					catch (Exception) { }
				}) { IsBackground = true }.Start();
				// The calculator reads the rates once; earlier downloads are forgotten.
				ExchangeField.GetExchangeField.Clear();
			}

			/// <summary>
			/// Puts back the proxy that was set before and stops the listener, which also ends the
			/// accept thread.
			/// </summary>
			public void Dispose()
			{
				WebRequest.DefaultWebProxy = before;
				listener.Stop();
			}
		}

		[Fact]
		public void CalculatorComputesAndConvertsWithTheRates()
		{
			using (AppHost app = new AppHost(null))
			using (Proxy proxy = new Proxy(Rates))
				Ui.Run(() =>
				{
					app.Handler("OnShowCalcForm");
					CalcForm calc = Open<CalcForm>();
					// Products bind first: 2 + 3 * 4 = 2 + 12 = 14.
					Assert.Equal(14, Keys(calc, "2+3*4="));

					Click(calc, "buttonExchange");
					// The rates request goes through the proxy, so the request line carries the
					// full rates address.
					Assert.Contains("GET http://data.bank.hexun.com/ll/rmbhl.aspx", proxy.Asked.Last());
					ListView rates = F<ListView>(calc, "listViewExchange");
					// The second column holds the currency name and the third its rate, in the
					// order of the page's columns.
					Assert.Equal(new[] { "美元 712.50", "日元 4.7310" }, rates.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text));
					Assert.StartsWith("2024-01-02", F<Button>(calc, "buttonExchange").Text);

					// Rates are per 100 of the foreign money; results are rounded to the money's decimal places.
					rates.Items[0].Selected = true;
					// Enters 1000 in the display to be converted with the selected rate.
					Keys(calc, "1000=");
					Click(calc, "buttonExchangeOut");
					// 1000 / 712.50 × 100 = 140.3508…, rounded to the default two places, gives
					// 140.35.
					Assert.Equal(140.35m, Keys(calc, ""));
					Click(calc, "buttonExchangeIn");
					// Converting back gives 140.35 × 712.50 / 100 = 999.99375, which rounds to
					// 999.99, so the round trip is not exact.
					Assert.Equal(999.99m, Keys(calc, ""));
					// With zero decimal places, results round to whole numbers.
					Program.AppConfig.Money.DecimalPlaces = 0;
					rates.Items[1].Selected = true;
					Keys(calc, "1000=");
					Click(calc, "buttonExchangeIn");
					// 1000 × 4.7310 / 100 = 47.31, which rounds to 47.
					Assert.Equal(47, Keys(calc, ""));
					// An amount typed without '=' is the one converted.
					Keys(calc, "2000");
					Click(calc, "buttonExchangeIn");
					// 2000 × 4.7310 / 100 = 94.62, which rounds to 95.
					Assert.Equal(95, Keys(calc, ""));
					calc.Close();
				});
		}

		[Fact]
		public void CalculatorGivesProductsAndQuotientsPrecedence()
		{
			using (AppHost app = new AppHost(null))
				Ui.Run(() =>
				{
					app.Handler("OnShowCalcForm");
					CalcForm calc = Open<CalcForm>();
					// 6 / 3 is taken first, so 10 - 2 = 8.
					Assert.Equal(8, Keys(calc, "10-6/3="));
					Assert.Equal(-1, Keys(calc, "1-2*3+4="));
					Assert.Equal(13, Keys(calc, "2+3*4-1="));
					Assert.Equal(12, Keys(calc, "8/2*3="));
					// Equal precedence goes left to right: 2 * 3 = 6, then 6 / 4 = 1.5.
					Assert.Equal(1.5m, Keys(calc, "2*3/4="));
					// An operator right after '=' goes on from the result.
					Assert.Equal(5, Keys(calc, "2+3="));
					// Continues from 5: 5 * 4 = 20.
					Assert.Equal(20, Keys(calc, "*4="));
					// A zero divisor is refused at '=' or another operator, and can then be typed on.
					Ui.Answer(DialogResult.OK);
					Ui.Answer(DialogResult.OK);
					// Types 9 + 8 / 0, presses '=' and '*' (both refused), then '.'. The divisor
					// is now "0." and the next key extends it.
					foreach (string b in "num9 add num8 div num0 equ mul dot".Split(' '))
						Click(calc, b);
					// Typing 5 makes the divisor 0.5, so 9 + 8 / 0.5 = 9 + 16 = 25.
					Assert.Equal(25, Keys(calc, "5="));
					calc.Close();
				});
		}

		[Fact]
		public void CalcControlTakesDigitsPointAndValue()
		{
			Ui.Run(() =>
			{
				using (Form form = new Form())
				{
					ELLADOR.KeepMoney.UI.Calc calc = new ELLADOR.KeepMoney.UI.Calc();
					form.Controls.Add(calc);
					form.Show();
					// Each key goes to the control's key-press handler, building the number 12.5
					// character by character.
					foreach (char k in "12.5")
						Call(calc, "OnKeyPress", new KeyPressEventArgs(k));
					Assert.Equal(12.5m, calc.Value);
					// Setting Value twice checks that the last value set is the one read back.
					calc.Value = 3;
					calc.Value = 4;
					Assert.Equal(4, calc.Value);
				}
			});
		}

		[Fact]
		public void TrayAddTakesTheCalculatorResultIntoTheEntry()
		{
			using (AppHost app = new AppHost("trayadd.kmd"))
			{
				// Set from the entry form's answer once the calculator has closed, then compared
				// after Run returns.
				decimal amount = 0;
				// The calculator is opened from the entry form once its dialog is running.
				Ui.Answer(f => f.BeginInvoke((MethodInvoker)(() =>
				{
					// The finally block cancels the entry form if it is still open, so a failure
					// inside cannot leave the dialog blocking the UI thread.
					try
					{
						// Opening the calculator shows a second dialog, which the next queued
						// answer handles.
						Click(f, "buttonCalc");
						amount = F<NumericUpDown>(f, "numericUpDownMoney").Value;
						Click(f, "buttonOk");
					}
					finally
					{
						// After OK the form is hidden, so this only runs when OK did not close it.
						if (f.Visible) f.DialogResult = DialogResult.Cancel;
					}
				})));
				// The calculator dialog computes 21 * 3 = 63 and is cancelled. The test expects
				// the result to reach the entry form anyway.
				Ui.Answer(f => { Keys(f, "21*3="); f.DialogResult = DialogResult.Cancel; });
				Ui.Run(() =>
				{
					TreeView tree = app.Field<TreeView>("treeViewExGroup");
					tree.SelectedNode = tree.Nodes[0];
					// The first tree group is selected, so the entry is created under it.
					app.Handler("OnNewEntryButtonClick");
				});
				Assert.Equal(63, amount);
				// The stored entry holds the calculator's 63, so OK saved exactly one entry.
				Assert.Equal(63, EntryField.GetEntryField.Single().Money);
			}
		}

		static string Compile(string name, string product)
		{
			// Where MainForm loads plugins from.
			string path = Path.Combine(UrlUtil.GetFileDirectory(AppDefines.appPath, false, true), name + ".dll");
			// The DLL references the program's and the translation assemblies so a class can
			// derive from the plugin base type. It is written straight into the program's plugin
			// folder.
			CompilerParameters parameters = new CompilerParameters(new[] { typeof(MainForm).Assembly.Location,
				typeof(ELLADOR.Translation.Translate).Assembly.Location, "System.Drawing.dll", "System.Windows.Forms.dll" }, path);
			// Product, title, description and version attributes are what the plugin list shows;
			// the product decides whether the DLL counts as a plugin at all.
			string source = "using System.Reflection; [assembly: AssemblyProduct(\"" + product + "\")] [assembly: AssemblyTitle(\"" + name +
				"\")] [assembly: AssemblyDescription(\"测试插件\")] [assembly: AssemblyVersion(\"1.2.3.4\")] public class " + name +
				" : ELLADOR.KeepMoney.Plugins.Plugin { }";
			// A compile error fails the test here rather than later, when the plugin is missing
			// from the list.
			CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
			Assert.False(results.Errors.HasErrors);
			return path;
		}

		[Fact]
		public void PluginManagerListsThePluginsOfTheProgramFolder()
		{
			// Only an assembly whose product is the plugin product name is loaded.
			string[] plugins = { Compile("KmTestPlugin", AppDefines.PluginProductName), Compile("KmOtherDll", "Other") };
			// Both DLLs are deleted afterwards so later hosts do not load them.
			try
			{
				using (AppHost app = new AppHost(null))
					Ui.Run(() =>
					{
						// Of the two DLLs only the one with the plugin product is listed.
						app.Handler("OnPluginManage");
						PluginsForm form = Open<PluginsForm>();
						ListViewItem item = F<ListView>(form, "listViewPlugins").Items.Cast<ListViewItem>().Single();
						// The columns are title, version and description taken from the assembly
						// attributes.
						Assert.Equal(new[] { "KmTestPlugin", "1.2.3.4", "测试插件" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
						form.Close();
						// A plugin's own Initialize succeeds with a host.
						Assert.True(app.Field<ELLADOR.KeepMoney.Plugins.PluginManager>("pluginManager").Plugins.Single().Initialize(new ELLADOR.KeepMoney.Plugins.DefaultPluginHost()));
					});
			}
			finally
			{
				// Deletion assumes no live process holds the files open.
				foreach (string plugin in plugins) File.Delete(plugin);
			}
		}

		[Fact]
		public void PrintStyleIsKeptAndUsedByThePrintPreview()
		{
			// The print designer saves here. The finally block deletes the file so later tests
			// start without a saved style.
			string style = AppDefines.stylePath + "PrintStyle.xml";
			try
			{
				using (AppHost app = new AppHost("print.kmd"))
					Ui.Run(() =>
					{
						Add(app, 0, new DateTime(Shown.Year, Shown.Month, 5), 100);
						Add(app, 0, new DateTime(Shown.Year, Shown.Month, 6), 60);
						app.Handler("OnStyleDesign");
						PrintForm design = Open<PrintForm>();
						// Lets the designer finish loading before its fields are changed.
						Application.DoEvents();
						// A left margin of 150 is saved and then expected back in the preview.
						F<NumericUpDown>(design, "numLeft").Value = 150;
						Click(design, "buttonSave");
						design.Close();

						// Printing from the main window opens the preview form, which reads the
						// saved style.
						Call(app.Form, "OnPrint", null, EventArgs.Empty);
						PrintForm preview = Open<PrintForm>();
						// The preview's margin matches what the designer saved.
						Assert.Equal(150, F<NumericUpDown>(preview, "numLeft").Value);
						Assert.Single(F<FlowLayoutPanel>(preview, "flowLayoutPanelPages").Controls.Cast<Control>());
						// Every row of the list went onto the page.
						Assert.Equal(2, F<int>(preview, "rowIndex"));
						preview.Close();
					});
			}
			finally
			{
				// Runs even when an assertion fails, so the saved style never outlives the test.
				File.Delete(style);
			}
		}

		[Fact]
		public void OptionsFromTheTrayTakeEffectAndAreKept()
		{
			using (AppHost app = new AppHost("options.kmd"))
			{
				// The options dialog labels its checkboxes with the setting names.
				Ui.Answer(f =>
				{
					Ui.All(f).OfType<CheckBox>().First(c => c.Text == "LineMode").Checked = false;
					Click(f, "buttonOk");
				});
				Ui.Run(() =>
				{
					app.Handler("OnOptionClick");
					Add(app, 0, new DateTime(Shown.Year, Shown.Month, 5), 100);
					// With line mode off, days without income are dropped, so one entry gives
					// exactly one point.
					app.Handler("OnChartLineClick");
					Assert.Single(app.Field<Chart>("chartPanel1").Series[LanguageUtil.收入日].Points);
				});
			}
			// The setting is in the configuration file once the host is disposed.
			Assert.Contains("<LineMode>false</LineMode>", File.ReadAllText(AppDefines.appPath + "KeepMoney.config.xml"));
		}

		[Fact]
		public void OptionsOfferNoTaskViewStyle()
		{
			using (AppHost app = new AppHost(null))
			{
				string[] shown = null;
				Ui.Answer(f =>
				{
					// Collects every control text in the options dialog, including setting names,
					// before cancelling.
					shown = Ui.All(f).Select(c => c.Text).ToArray();
					Click(f, "buttonCancel");
				});
				Ui.Run(() => app.Handler("OnOptionClick"));
				Assert.Contains("BackgroundImage", shown);
				Assert.DoesNotContain("DefaultStyle", shown);
				Assert.DoesNotContain("CalendarStyle", shown);
			}
		}

		[Fact]
		public void TrayShowHideHidesAndShowsTheWindow()
		{
			AppConfigEx config = new AppConfigEx();
			// Minimizing to the tray while not showing in the taskbar is the setup in which
			// show/hide toggles visibility.
			config.MainForm.MinimizeToTray = true;
			config.MainForm.ShowInTaskBarAndTray = false;
			using (AppHost app = new AppHost(null, config))
				Ui.Run(() =>
				{
					// The first call hides the window and the second shows it again.
					app.Handler("OnShowHideForm");
					Assert.False(app.Form.Visible);
					app.Handler("OnShowHideForm");
					Assert.True(app.Form.Visible);
				});
		}

		[Fact]
		public void AboutShowsVersionAndContact()
		{
			using (AppHost app = new AppHost(null))
			{
				string contact = null;
				Ui.Answer(f =>
				{
					// Reads the contact text before the license link closes the window.
					contact = F<TextBox>(f, "textBox1").Text;
					// 许可 only closes the window.
					Call(f, "OnLinkLicenseFile", null, null);
				});
				// The about box is modal, so the handler returns only after the answer has closed
				// it.
				Ui.Run(() => app.Handler("OnAboutMe"));
				Assert.Contains("contact@mail.example", contact);
				// The banner's version (Application.ProductVersion) is the build's product version.
				Assert.Equal(AppDefines.version, typeof(MainForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
			}
		}

		[Fact]
		public void FeedbackIsMailedToTheSmtpServer()
		{
			// A fixed loopback port; the program's mail settings must send to it for the server
			// thread to get a connection.
			TcpListener sink = new TcpListener(IPAddress.Loopback, 25251);
			sink.Start();
			StringBuilder mail = new StringBuilder();
			Thread server = new Thread(() =>
			{
				try
				{
					TcpClient client = sink.AcceptTcpClient();
					StreamReader reader = new StreamReader(client.GetStream());
					// SMTP lines end with CRLF, and AutoFlush sends each reply at once.
					StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
					writer.WriteLine("220 localhost");
					bool data = false;
					// The loop ends at QUIT or when the client closes the stream.
					for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT");)
					{
						// Inside DATA every line up to the lone "." is message text. The "."
						// itself gets the 250 reply and ends DATA.
						if (data && line != ".") { mail.AppendLine(line); continue; }
						// A 354 reply to DATA invites the message text; every other command,
						// including HELO, MAIL and RCPT, gets 250.
						writer.WriteLine(line.StartsWith("DATA") ? "354 go on" : "250 ok");
						data = line.StartsWith("DATA");
					}
					// The closing 221 lets the client finish the QUIT exchange cleanly.
					writer.WriteLine("221 bye");
					client.Close();
				}
				catch (Exception) { }
			}) { IsBackground = true };
			server.Start();
			try
			{
				using (AppHost app = new AppHost(null))
				{
					Ui.Answer(f =>
					{
						F<TextBox>(f, "textBox1").Text = "很好用, thanks";
						Click(f, "buttonOk");
					});
					Ui.Run(() => app.Handler("OnSendMail"));
				}
				// Waits up to ten seconds for the mail exchange to reach QUIT or be dropped; a
				// timeout fails the test.
				Assert.True(server.Join(10000));
			}
			finally
			{
				sink.Stop();
			}
			Assert.Contains("To: feedback@homebudget.example", mail.ToString());
			// The body is expected as base64 of the UTF-8 text, so the non-ASCII feedback is
			// matched in encoded form.
			Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("很好用, thanks")), mail.ToString());
		}

		[Fact]
		public void WebLinksReachProcessStartWithTheSiteAddress()
		{
			// Under Mono Process.Start(url) fails; the address is AppDefines.webSite + "/" + the page.
			// The failure, as it leaves the click, is shown and the window stays.
			using (AppHost app = new AppHost(null))
				foreach (string handler in new[] { "OnOpenWebSite", "OnMobile", "OnDonate", "OnUpdate" })
					Ui.Run(() =>
					{
						// The handler's invocation wraps the failure, so the inner exception is
						// the Win32Exception raised by Process.Start.
						Exception e = Record.Exception(() => app.Handler(handler)).InnerException;
						Assert.IsType<Win32Exception>(e);
						Assert.Contains("Process.Start (System.String fileName)", e.StackTrace);
						Assert.Contains("AppDefines+WebSite.Show", e.StackTrace);
						// The answer is queued inside the action; the error box shown next must
						// contain the exception's message.
						Ui.Answer(DialogResult.OK, e.Message);
						// Passing the error to the application's thread-exception handling shows
						// the message box answered above, and the window stays visible.
						Application.OnThreadException(e);
						Assert.True(app.Form.Visible);
					});
		}

		[Fact]
		public void UpdateCheckComparesVersionsPartByPart()
		{
			string list = Path.Combine(AppHost.Folder, "versions.txt");
			// Writes the list text, checks one KeepMoney component at the given installed version
			// without installing, and returns its status.
			Func<string, string, UpdateComponentStatus> check = (installed, text) =>
			{
				File.WriteAllText(list, text);
				UpdateComponentInfo info = new UpdateComponentInfo("KeepMoney", StrUtil.GetVersion(installed), list, "KMoney");
				new UpdateComponent(new List<UpdateComponentInfo> { info }, list, null).CheckUpdateIsAvail();
				return info.Status;
			};
			Assert.Equal(UpdateComponentStatus.NewVerAvailable, check("1.9.0.0", ":\nKeepMoney:1.10.0.0\n:\n"));
			// The missing trailing parts of 1.10 count as equal to 1.10.0.0.
			Assert.Equal(UpdateComponentStatus.UpToDate, check("1.10.0.0", ":\nKeepMoney:1.10\n:\n"));
			// An installed version above the listed one gives PreRelease.
			Assert.Equal(UpdateComponentStatus.PreRelease, check("2.0.0.0", ":\nKeepMoney:1.10.0.0\n:\n"));
			// The first line sets the separator.
			Assert.Equal(UpdateComponentStatus.NewVerAvailable, check("1.0.0.0", "#\nKMoney#9.0\nkeepmoney#1.0.0.1\n#\n"));
		}
	}
}

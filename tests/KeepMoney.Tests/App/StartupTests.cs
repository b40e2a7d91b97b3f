using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Forms;
using ELLADOR.KeepMoney.Util;
using ELLADOR.Utility;
using Xunit;

namespace KeepMoney.Tests.App
{
	public class StartupTests
	{
		[Fact]
		public void ClosingSavesSettingsAndNextStartReopensTheFile()
		{
			string file = Path.Combine(AppHost.Folder, "reopen.kmd");
			File.Delete(file);
			// Starting and disposing a host with no further steps is enough to write the settings
			// and record the new file.
			using (new AppHost("reopen.kmd")) { }

			AppConfigEx saved = AppSerializer.LoadConfig();
			Assert.Equal(file, saved.App.FileOpenRecords[0].FilePath);
			// Settings from a program with more task view styles still start with the default one.
			saved.Gtd.DefaultStyle = false;

			// The reopened file asks for the seeded login first.
			Ui.Answer(f =>
			{
				Control(f, "textBoxName").Text = "admin";
				Control(f, "textBoxPassword").Text = "admin";
				((Button)Control(f, "buttonOk")).PerformClick();
			});
			// A null file name means the host opens nothing itself, so the reopened file can only
			// come from the saved list of opened files.
			using (AppHost app = new AppHost(null, saved))
			{
				Assert.EndsWith(file, Ui.Run(() => app.Form.Text));
				Assert.Equal(2, Ui.Run(() => app.Field<TreeView>("treeViewExGroup").Nodes.Count));
			}
		}

		[Fact]
		public void UpdateCheckDownloadsANewerVersionOnly()
		{
			string site = Path.Combine(AppHost.Folder, "site");
			Directory.CreateDirectory(site);
			string list = Path.Combine(site, "version.xml");
			// The package for a component is fetched as its name plus ".gz" from the list's folder
			// and copied under the same name into the update folder.
			File.WriteAllBytes(Path.Combine(site, "KeepMoney.gz"), new byte[] { 1, 2, 3 });
			// The program's build makes the update folder beside the program.
			Directory.CreateDirectory(AppDefines.appPath + "update");
			string got = AppDefines.appPath + "update/KeepMoney.gz";
			File.Delete(got);

			// The list format as read here has the separator alone on the first line, then one
			// name, separator and version per line, then the separator alone again to close the
			// list.
			File.WriteAllText(list, ":\nKeepMoney:9.9.0.0\nKMoney:9.9.0.0\n:\n");
			Assert.Equal(UpdateComponentStatus.NewVerAvailable, Check(list, true));
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(got));
			File.Delete(got);

			// Listing exactly the installed version gives UpToDate, so nothing is downloaded and
			// the call returns false.
			string installed = typeof(MainForm).Assembly.GetName().Version.ToString();
			File.WriteAllText(list, ":\nKeepMoney:" + installed + "\n:\n");
			Assert.Equal(UpdateComponentStatus.UpToDate, Check(list, false));

			// Without the closing separator line the list is not valid.
			File.WriteAllText(list, ":\nKeepMoney:9.9.0.0\n");
			Assert.Equal(UpdateComponentStatus.DownloadFailed, Check(list, false));
			Assert.False(File.Exists(got));

			// Each newer component is downloaded, also from an https site.
			File.WriteAllText(list, ":\nKeepMoney:9.9.0.0\nKMoney:9.9.0.0\n:\n");
			File.WriteAllBytes(Path.Combine(site, "KMoney.gz"), new byte[] { 4 });
			// Requests under this prefix are turned by Site into file requests under the site
			// folder, so both components' packages come from the same folder as the list.
			WebRequest.RegisterPrefix("https://km-site.test/", new Site(site));
			string url = "https://km-site.test/version.xml";
			// Both components point at the same list, and each one listed with a newer version
			// gets its own package.
			UpdateComponent uc = new UpdateComponent(new List<UpdateComponentInfo> {
				new UpdateComponentInfo("KeepMoney", 0, url, ""), new UpdateComponentInfo("KMoney", 0, url, "") }, url, null);
			Assert.True(uc.CheckIfUpdateIsAvailThenInstall());
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(got));
			Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(AppDefines.appPath + "update/KMoney.gz"));
			File.Delete(got);
			File.Delete(AppDefines.appPath + "update/KMoney.gz");

			// A package that cannot be downloaded is no update.
			File.Delete(Path.Combine(site, "KeepMoney.gz"));
			Assert.Equal(UpdateComponentStatus.DownloadFailed, Check(list, false));
		}

		/// <summary>Serves the https requests of the update check from a folder.</summary>
		private class Site : IWebRequestCreate
		{
			private readonly string folder;
			public Site(string folder) { this.folder = folder; }
			public WebRequest Create(System.Uri uri) { return WebRequest.Create(new System.Uri(folder + uri.AbsolutePath)); }
		}

		[Fact]
		public void ExchangeRatesAreReadFromThePageAndKeptWhenTheSiteFails()
		{
			string page = "<html><body><div class=\"dzMain\"><table>\n" +
				"<tr><th>日期</th><th>美元</th><th>欧元</th></tr>\n" +
				"<tr><td>2026-01-02</td><td>712.50</td><td>768.20</td></tr>\n</table></div></body></html>";
			// Binding to port 0 makes the system pick a free port. The listener is stopped at once
			// so the HttpListener can take that port.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://+:" + port + "/");
			server.Start();
			List<string> asked = new List<string>();
			// The server handles at most two requests and then ends; closing the listener in the
			// finally block makes a pending GetContext throw, and that is swallowed here.
			new Thread(() =>
			{
				// The first request gets the page, the next one an error.
				try
				{
					for (int i = 0; i < 2; i++)
					{
						HttpListenerContext c = server.GetContext();
						asked.Add(c.Request.RawUrl);
						byte[] data = Encoding.UTF8.GetBytes(page);
						if (i == 0) c.Response.OutputStream.Write(data, 0, data.Length);
						else c.Response.StatusCode = 404;
						c.Response.Close();
					}
				}
				catch (HttpListenerException) { }
			}) { IsBackground = true }.Start();

			IWebProxy before = WebRequest.DefaultWebProxy;
			// With this proxy set, the program's request for the real rates address reaches the
			// local listener, and the raw URL is the full absolute address.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
			try
			{
				List<ExchangeField> rates = new List<ExchangeField>();
				ExchangeUtil.DownloadExchange(rates);
				Assert.Equal("http://data.bank.hexun.com/ll/rmbhl.aspx", asked[0]);
				Assert.Equal("2026-01-02", AppDefines.exchangeDay);
				Assert.Equal(new[] { "美元 712.50", "欧元 768.20" }, rates.ConvertAll(r => r.Name + " " + r.Rate));

				// The second download gets a 404. It is still made, since two requests were asked,
				// but the two rates read the first time remain.
				ExchangeUtil.DownloadExchange(rates);
				Assert.Equal(2, asked.Count);
				Assert.Equal(2, rates.Count);
			}
			finally
			{
				WebRequest.DefaultWebProxy = before;
				server.Close();
			}
		}

		/// <summary>
		/// Checks one component named KeepMoney at the installed version against the list, asserts
		/// whether the check reports an update, and returns the status it set.
		/// </summary>
		private static UpdateComponentStatus Check(string list, bool newer)
		{
			UpdateComponentInfo info = new UpdateComponentInfo("KeepMoney",
				StrUtil.GetVersion(typeof(MainForm).Assembly.GetName().Version.ToString()), list, "KMoney");
			UpdateComponent uc = new UpdateComponent(new List<UpdateComponentInfo> { info }, list, null);
			Assert.Equal(newer, uc.CheckIfUpdateIsAvailThenInstall());
			return info.Status;
		}

		/// <summary>
		/// Reads a private control field of a form by name through reflection; the name must match
		/// a field declared on the form's own type.
		/// </summary>
		private static Control Control(Form form, string name)
		{
			return (Control)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}
	}
}

/*
 * Starts the host on a freshly deleted data file, then checks that the file now exists, heads the
 * list of opened files, and shows two groups in the tree.
 */
using System.IO;
using ELLADOR.KeepMoney.Data;
using Xunit;

namespace KeepMoney.Tests.App
{
	public class StartTests
	{
		[Fact]
		public void FirstStartCreatesAndOpensNewDataFile()
		{
			string file = Path.Combine(AppHost.Folder, "first.kmd");
			File.Delete(file);
			using (AppHost app = new AppHost("first.kmd"))
			{
				Assert.True(File.Exists(file));
				Assert.Equal(file, ELLADOR.KeepMoney.Program.AppConfig.App.FileOpenRecords[0].FilePath);
				Assert.Equal(2, Ui.Run(() => app.Field<System.Windows.Forms.TreeView>("treeViewExGroup").Nodes.Count));
			}
		}
	}
}

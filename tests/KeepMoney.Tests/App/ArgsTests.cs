/*
 * Calls Program.Main on the UI thread through AppHost.Call with command-line switches, then checks
 * the files each switch writes or the message it shows. The constructor builds a small source tree
 * of nested folders, an empty folder, two text files and a binary file. Dispose removes that tree
 * along with every folder and file the switches write into the program folder. The constructor
 * calls Dispose first, so leftovers from an earlier run cannot affect a test. Answers to message
 * boxes are queued with Ui.Answer before the Main call that shows them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.Translation;
using Xunit;

namespace KeepMoney.Tests.App
{
	/// <summary>The command line: Program.Main with arguments runs one task and returns; and the start's update, which uses them.</summary>
	public class ArgsTests : IDisposable
	{
		private readonly string src = Path.Combine(AppHost.Folder, "args-src");
		// compress.gz is written with Path.Combine; under the test runner appPath has no end separator.
		private readonly string gz = Path.Combine(AppDefines.appPath, "compress.gz");
		/// <summary>
		/// Concatenated without a separator, so when appPath has no end separator this names a
		/// sibling of the program folder; the in-process -Decompress reads this path, as the
		/// decompress tests show.
		/// </summary>
		private readonly string update = AppDefines.appPath + "update";
		// The program started as a process has its own folder, with the end separator, as appPath.
		private readonly string pack = Path.Combine(AppDefines.appPath, "update");

		public ArgsTests()
		{
			// Clears whatever an earlier, failed run left behind before the tree is built again.
			Dispose();
			Directory.CreateDirectory(Path.Combine(src, "sub", "deep"));
			Directory.CreateDirectory(Path.Combine(src, "empty"));
			File.WriteAllText(Path.Combine(src, "a.txt"), "hello");
			File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "记账");
			// 3000 bytes of i*7 cut to a byte give binary content, so the gzip round trip is also
			// checked on data that is not text.
			File.WriteAllBytes(Path.Combine(src, "sub", "deep", "c.bin"), Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray());
		}

		public void Dispose()
		{
			// sub, empty and a.txt in the program folder are where the updater test installs the
			// contents of src.
			foreach (string dir in new[] { src, update, pack, AppDefines.languagePath, Path.Combine(AppDefines.appPath, "sub"), Path.Combine(AppDefines.appPath, "empty") })
				if (Directory.Exists(dir)) Directory.Delete(dir, true);
			File.Delete(gz);
			File.Delete(Path.Combine(AppDefines.appPath, "a.txt"));
		}

		/// <summary>
		/// The array is cast to object so that Call's params array holds it as the single argument;
		/// otherwise the string[] itself would become the argument list.
		/// </summary>
		private static void Main(params string[] args)
		{
			Ui.Run(() => AppHost.Call("Main", (object)args));
		}

		private static string[] Tree(string dir)
		{
			// Each entry keeps only its path relative to dir, and files add ':' plus their bytes
			// in Base64. Sorting removes the effect of enumeration order, so two trees are equal
			// only when names, folders and bytes all match.
			return Directory.GetFileSystemEntries(dir, "*", SearchOption.AllDirectories)
				.Select(p => p.Substring(dir.Length) + (File.Exists(p) ? ":" + Convert.ToBase64String(File.ReadAllBytes(p)) : ""))
				.OrderBy(p => p).ToArray();
		}

		[Fact]
		public void HelpShowsUsage()
		{
			// The answer carries the text the usage message is expected to contain.
			Ui.Answer(DialogResult.OK, "-LanToXml 解压语言文件,以 .xml 扩展名结尾");
			Main("-?");
		}

		[Fact]
		public void CompressPacksFolderIntoCompressGzInProgramFolder()
		{
			Main("-Compress", src);
			byte[] data = File.ReadAllBytes(gz);
			// 0x1F 0x8B are the gzip magic bytes.
			Assert.Equal(new byte[] { 0x1F, 0x8B }, data.Take(2).ToArray());
		}

		[Fact]
		public void DecompressUnpacksUpdateArchivesAndDeletesThem_GivingBackCompressedFiles()
		{
			Main("-Compress", src);
			Directory.CreateDirectory(update);
			File.Move(gz, Path.Combine(update, "KeepMoney.gz"));
			// The second argument is not used; the switch works on the update folder.
			Main("-Decompress", "ignored");
			// The empty folder is part of the tree, so it must be restored as well as the files.
			Assert.Equal(Tree(src), Tree(update));
		}

		[Fact]
		public void DecompressKeepsAnArchiveThatFailsToUnpack()
		{
			Directory.CreateDirectory(update);
			File.WriteAllBytes(Path.Combine(update, "bad.gz"), new byte[] { 1, 2, 3 });
			Main("-Decompress");
			// A failed unpack leaves the corrupt archive in place, byte for byte.
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(update, "bad.gz")));
		}

		[Fact]
		public void StartWithAPackageInUpdateInstallsItThroughTheUpdater()
		{
			Main("-Compress", src);
			Directory.CreateDirectory(pack);
			File.Move(gz, Path.Combine(pack, "KeepMoney.gz"));
			// Without a display the program that the updater starts again ends at once.
			ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDefines.appPath, "KeepMoney.exe")) { UseShellExecute = false, RedirectStandardError = true };
			start.EnvironmentVariables.Remove("DISPLAY");
			// This waits only for the started program; the polling loop below then allows about 30
			// seconds (300 × 100 ms) for the update folder to empty.
			Process.Start(start).WaitForExit();
			// update is left empty when the updater has moved the last file.
			for (int i = 0; i < 300 && Directory.GetFileSystemEntries(pack).Length > 0; i++)
				Thread.Sleep(100);
			// Except keeps the source entries that are not found in the program folder with the
			// same bytes, so an empty result means every file and folder of the package was
			// installed.
			Assert.Empty(Tree(src).Except(Tree(AppDefines.appPath)));
			Assert.Empty(Directory.GetFiles(pack, "*.gz"));
		}

		[Fact]
		public void LanToLngPacksLanguageXmlForTranslateAndLanToXmlUnpacksIt()
		{
			string xml = "<Language><Properties><NameNative>English</NameNative></Properties>"
				+ "<Form Name=\"F\"><Control Name=\"buttonOK\">OK</Control></Form></Language>";
			Directory.CreateDirectory(AppDefines.languagePath);
			File.WriteAllText(AppDefines.languagePath + "English.xml", xml);
			// -LanToLng replaces the .xml with a .lng whose first byte is the gzip one, and
			// Translate.LoadFromFile reads the native name back from it.
			Main("-LanToLng");
			Assert.Equal(new[] { "English.lng" }, Directory.GetFiles(AppDefines.languagePath).Select(Path.GetFileName));
			byte[] lng = File.ReadAllBytes(AppDefines.languagePath + "English.lng");
			Assert.Equal(0x1F, lng[0]);
			Assert.Equal("English", Translate.LoadFromFile(AppDefines.languagePath + "English.lng").Properties.NameNative);
			// -LanToXml reverses the packing, and the XML text comes back exactly.
			Main("-LanToXml");
			Assert.Equal(new[] { "English.xml" }, Directory.GetFiles(AppDefines.languagePath).Select(Path.GetFileName));
			Assert.Equal(xml, File.ReadAllText(AppDefines.languagePath + "English.xml"));
		}

		[Fact]
		public void WrongArgumentShowsError()
		{
			// An unknown switch is answered with the error message.
			Ui.Answer(DialogResult.OK, "参数错误");
			Main("-Foo");
		}

		[Fact]
		public void OneLeadingDashIsOptional()
		{
			// "?" with no dash acts as "-?", while "--?" with two dashes counts as an unknown
			// switch.
			Ui.Answer(DialogResult.OK, "keepmoney [ -Compress ]");
			Main("?");
			Ui.Answer(DialogResult.OK, "参数错误");
			Main("--?");
		}
	}
}

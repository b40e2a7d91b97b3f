using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ELLADOR.KeepMoney;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Forms;

namespace KeepMoney.Tests.App
{
	/// <summary>
	/// Starts the program's main window as Program.Main does (the handler of exceptions that leave
	/// a UI event, image list, settings, data formats, then MainForm), on the UI thread, with settings of its own. Dispose closes it.
	/// </summary>
	public class AppHost : IDisposable
	{
		private static readonly Type program = typeof(MainForm).Assembly.GetType("ELLADOR.KeepMoney.Program");
		public static readonly string Folder = Path.Combine(Path.GetTempPath(), "km-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
		public MainForm Form;

		/// <summary>The main window with no data file open (the first-run question answered No).</summary>
		public AppHost() : this(null) { }

		/// <summary>
		/// With a file name, the first-run question is answered Yes and a new data file of that
		/// name is created and opened in the test folder.
		/// </summary>
		public AppHost(string newFile, AppConfigEx config = null)
		{
			Directory.CreateDirectory(Folder);
			Ui.Run(() =>
			{
				Set("appConfig", config ?? new AppConfigEx());
				if (Get("imagesList") == null)
				{
					Application.ThreadException += (System.Threading.ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(System.Threading.ThreadExceptionEventHandler),
						program.GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic));
					Call("InitImagesList");
				}
				if (Program.KMDataFormat.Count == 0) Call("LoadKMDataFormat");
				if (Program.AppConfig.App.FileOpenRecords.Count == 0)
				{
					Call("LoadedConfigurationFileForTheFirstTime");
					if (newFile == null)
						Ui.Answer(DialogResult.No);
					else
					{
						Ui.Answer(DialogResult.Yes);
						Ui.AnswerFile(Path.Combine(Folder, newFile));
					}
				}
				Form = new MainForm();
				Set("mainform", Form);
				Form.Show();
			});
		}

		public string FilePath(string name)
		{
			return Path.Combine(Folder, name);
		}

		/// <summary>Calls one of the main window's handlers, as its menu item or button does.</summary>
		public object Handler(string name, object sender = null)
		{
			MethodInfo method = typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			object[] args = method.GetParameters().Length == 2 ? new object[] { sender, EventArgs.Empty } : new object[0];
			return method.Invoke(Form, args);
		}

		/// <summary>Calls a handler with the event arguments its control would pass.</summary>
		public object Handler(string name, object sender, EventArgs e)
		{
			return typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, new object[] { sender, e });
		}

		public T Field<T>(string name)
		{
			return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
		}

		public static object Get(string name)
		{
			return program.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		}

		public static void Set(string name, object value)
		{
			program.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
		}

		public static object Call(string name, params object[] args)
		{
			return program.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, args);
		}

		public void Dispose()
		{
			Ui.Run(() =>
			{
				ELLADOR.KeepMoney.Program.SaveKMD = false;
				Form.Close();
				Form.Dispose();
				// The data lists are static and only 关闭数据库 empties them; they are emptied here
				// as it does, so the next test reads its own file. Arrays are fixed tables (such as
				// the task colours) and are kept.
				foreach (Type type in new[] { typeof(GroupField), typeof(EntryField), typeof(BankField), typeof(RegularEntryField), typeof(InterestField), typeof(TagField), typeof(GtdGroupField) })
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
						if (field.GetValue(null) is System.Collections.IList && !field.FieldType.IsArray)
							((System.Collections.IList)field.GetValue(null)).Clear();
			});
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ELLADOR.KeepMoney;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Forms;

namespace KeepMoney.Tests.App
{
	/// <summary>
	/// Runs test code on one long-lived UI thread, and answers the dialogs that the code opens
	/// there: each expected dialog is handed to the next queued answer; a dialog that no answer
	/// expects is cancelled and reported, so a test never blocks on it.
	/// </summary>
	public static class Ui
	{
		private static Control invoker;
		private static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
		private static readonly HashSet<Form> seen = new HashSet<Form>();
		private static readonly List<string> unexpected = new List<string>();

		private static void Start()
		{
			if (invoker != null) return;
			ManualResetEvent ready = new ManualResetEvent(false);
			Thread thread = new Thread(() =>
			{
				Application.EnableVisualStyles();
				invoker = new Control();
				invoker.CreateControl();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += delegate { AnswerDialogs(); };
				timer.Start();
				ready.Set();
				Application.Run();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.WaitOne();
		}

		/// <summary>Runs the action on the UI thread; a dialog left unanswered fails the test.</summary>
		public static void Run(Action action)
		{
			Start();
			Exception error = null;
			invoker.Invoke((MethodInvoker)delegate
			{
				try { action(); }
				catch (Exception ex) { error = ex; }
			});
			string[] left = unexpected.ToArray();
			unexpected.Clear();
			int pending = answers.Count;
			answers.Clear();
			if (error != null) throw new Exception("UI code failed", error);
			if (left.Length > 0) throw new Exception("Unexpected dialog: " + string.Join(" | ", left));
			if (pending > 0) throw new Exception(pending + " expected dialog(s) never opened");
		}

		public static T Run<T>(Func<T> func)
		{
			T result = default(T);
			Run(() => { result = func(); });
			return result;
		}

		/// <summary>Queues an answer for the next dialog that opens.</summary>
		public static void Answer(Action<Form> answer)
		{
			answers.Enqueue(answer);
		}

		/// <summary>Queues a click on a message box's button; the text must contain the given part.</summary>
		public static void Answer(DialogResult result, string textPart = null)
		{
			Answer(f =>
			{
				if (textPart != null && !Text(f).Contains(textPart))
					unexpected.Add("wanted '" + textPart + "', got '" + Text(f) + "'");
				f.DialogResult = result;
			});
		}

		/// <summary>Queues an answer for a file dialog: the file name typed, then OK.</summary>
		public static void AnswerFile(string path)
		{
			Answer(f =>
			{
				Control name = All(f).First(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
				name.Text = path;
				((Button)All(f).First(c => c is Button && (c.Text == "Save" || c.Text == "Open" || c.Text == "OK"))).PerformClick();
			});
		}

		/// <summary>The text of a form: for a message box, its message.</summary>
		public static string Text(Form form)
		{
			FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return field != null ? (string)field.GetValue(form) : form.Text;
		}

		public static IEnumerable<Control> All(Control control)
		{
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (Control inner in All(child))
					yield return inner;
			}
		}

		private static void AnswerDialogs()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (!form.Modal || !form.Visible || seen.Contains(form)) continue;
				seen.Add(form);
				if (answers.Count > 0)
					answers.Dequeue()(form);
				else
				{
					unexpected.Add(form.GetType().Name + ": " + Text(form));
					form.DialogResult = DialogResult.Cancel;
				}
			}
		}
	}
}

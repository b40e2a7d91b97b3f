/*
 * Exercises the task view reached through the mode button by calling the view's and main window's
 * private handlers by reflection, with mouse coordinates standing for the painted parts of each
 * row. Start builds a fresh data file and switches to the view; tasks are then typed through the
 * new-task bar at y 22 or added straight to the data table with NewTask. Results are read from the
 * view's Tasks list, the category list, GtdGroupField.GetGtdGroupField and
 * KMData.DataTableGtdEntrys. Answers for the date, text and yes/no dialogs are queued before the
 * handler that opens them, and some tests reopen the file to check what was saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELLADOR.KeepMoney;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.UI;
using Xunit;

namespace KeepMoney.Tests.App
{
	/// <summary>
	/// The task view reached with the toolbar's mode button: its categories and tasks, driven
	/// through the view's own mouse and key handlers and the main window's menu handlers.
	/// </summary>
	public class GtdTests
	{
		/// <summary>
		/// Covers private members, which the handlers and fields reached below all are.
		/// </summary>
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		private static object Call(object target, string name, params object[] args)
		{
			// The method is looked up by name only, so an overloaded name makes GetMethod throw
			// and a renamed one yields null; exceptions thrown inside arrive wrapped in
			// TargetInvocationException.
			return target.GetType().GetMethod(name, All).Invoke(target, args);
		}

		private static object Get(object target, string name)
		{
			// Fields only; a property of that name is not found.
			return target.GetType().GetField(name, All).GetValue(target);
		}

		/// <summary>A new data file, switched to the task view by a left click on the mode button.</summary>
		private static AppHost Start(string file)
		{
			File.Delete(Path.Combine(AppHost.Folder, file));
			AppHost app = new AppHost(file);
			// A left click on the mode button switches the main window to the task view; the
			// sender is not needed.
			Ui.Run(() => Call(app.Form, "OnChangedMode", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
			return app;
		}

		private static GtdViewDefault View(AppHost app) { return app.Field<GtdViewDefault>("gtdView"); }

		private static ListViewGtd Groups(AppHost app) { return app.Field<ListViewGtd>("listViewGtd1"); }

		/// <summary>
		/// Y of task row i: rows are 35 pixels apart from 85, so row 0 is at 85 and row 2 at 155.
		/// </summary>
		private static int Row(int i) { return 85 + 35 * i; }

		/// <summary>The mouse moves to the point (setting the hand cursor), then the handler runs.</summary>
		private static void Mouse(GtdViewDefault v, string handler, int x, int y, int clicks = 1)
		{
			Call(v, "GtdViewDefault_MouseMove", v, new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
			Call(v, handler, v, new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0));
		}

		private static void Click(GtdViewDefault v, int x, int y) { Mouse(v, "GtdViewDefault_MouseClick", x, y); }

		private static void DoubleClick(GtdViewDefault v, int x, int y)
		{
			// A single click comes first, as Windows sends one before a double-click.
			Click(v, x, y);
			Mouse(v, "GtdViewDefault_MouseDoubleClick", x, y, 2);
		}

		/// <summary>Double-click on the new-task bar or a title, type, Enter.</summary>
		private static void Type(GtdViewDefault v, int y, string text)
		{
			// X 200 falls on the title part of a row or of the new-task bar.
			DoubleClick(v, 200, y);
			TextBox box = (TextBox)Get(v, "textBox1");
			box.Text = text;
			// Enter commits the typed text, adding a task from the bar or renaming an existing
			// one.
			Call(v, "textBox1_KeyDown", box, new KeyEventArgs(Keys.Enter));
		}

		/// <summary>Picks the day in the next DateForm, as a click on the calendar does.</summary>
		private static void AnswerDate(DateTime day)
		{
			Ui.Answer(f =>
			{
				MonthCalendar c = Ui.All(f).OfType<MonthCalendar>().First();
				c.SetSelectionRange(day, day);
				// The form's own handler is called with the chosen day, which commits the choice.
				Call(f, "OnDateChanged", c, new DateRangeEventArgs(day, day));
			});
		}

		/// <summary>Answers the next TextForm: text, optionally a colour, then OK.</summary>
		private static void AnswerText(string text, GtdColor? color = null)
		{
			Ui.Answer(f =>
			{
				Ui.All(f).OfType<TextBox>().First().Text = text;
				// The colour index is the enum value cast to int, so GtdColor's order must match
				// the combo box items.
				if (color != null) Ui.All(f).OfType<ComboBox>().First().SelectedIndex = (int)color;
				Ui.All(f).OfType<Button>().First().PerformClick();
			});
		}

		/// <summary>A mouse press on category row i of the list; x below 23 is the tick column.</summary>
		private static void PressGroup(AppHost app, int i, int x, int clicks = 1)
		{
			object content = Get(Groups(app), "Content1");
			// Y is 5 pixels inside row i, using the list's own row height; with height 20, row 1
			// is pressed at y 25.
			int h = (int)content.GetType().GetProperty("HeightItem").GetValue(content);
			Call(content, "Content_MouseDown", content, new MouseEventArgs(MouseButtons.Left, clicks, x, i * h + 5, 0));
		}

		private static GtdEntryField Task(GtdViewDefault v, string title)
		{
			// Returns null when no title matches, so a caller then fails on the null.
			return v.Tasks.Find(t => t.Title == title);
		}

		/// <summary>
		/// Added straight to the data table, past the view; the view shows such tasks only after
		/// UpdateGtdView(true). Days count from today, so -2 is two days overdue.
		/// </summary>
		private static GtdEntryField NewTask(int group, string title, int days, int level = 0, bool finish = false)
		{
			GtdEntryField t = new GtdEntryField(group);
			t.Title = title;
			t.EndTime = DateTime.Today.AddDays(days);
			t.Level = level;
			t.Finish = finish;
			t.AddRowToDataTable();
			return t;
		}

		/// <summary>文件>打开 on the same file: the file chosen, then the login form filled in.</summary>
		private static void Reopen(AppHost app, string file)
		{
			Ui.AnswerFile(file);
			Ui.Answer(f =>
			{
				// Name and password both get admin through a chained assignment.
				f.Controls["textBoxName"].Text = f.Controls["textBoxPassword"].Text = "admin";
				((Button)f.Controls["buttonOk"]).PerformClick();
			});
			Ui.Run(() => app.Handler("OnOpenKMD"));
		}

		private static void AddGroup(AppHost app, string name, GtdColor color)
		{
			AnswerText(name, color);
			// The text answer is queued first because OnNewGroup opens a TextForm.
			app.Handler("OnNewGroup");
		}

		[Fact]
		public void AddTaskWithDueDate_KeptAfterSaveAndReopen()
		{
			string file = Path.Combine(AppHost.Folder, "gtd-add.kmd");
			using (AppHost app = Start("gtd-add.kmd"))
			{
				DateTime due = DateTime.Today.AddDays(5);
				AnswerDate(due);
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					// The clock icon opens the DateForm, answered with the queued due day, before
					// the title is typed.
					Click(v, 20, 22);   // clock icon of the new-task bar
					Type(v, 22, "Write report");
					GtdEntryField t = Task(v, "Write report");
					Assert.Equal(due, t.EndTime);
					Assert.True(t.StartTime <= DateTime.Now);
					Assert.Equal(1, KMData.DataTableGtdEntrys.Rows.Count);
				});
				// Reopening proves the due date and the category colour were saved.
				Reopen(app, file);
				Ui.Run(() =>
				{
					ListViewItemGtd item = (ListViewItemGtd)Groups(app).Items[0];
					Assert.Equal(item.GroupField.ColorBorder, item.Color);
					Assert.Equal(due, Task(View(app), "Write report").EndTime);
				});
			}
		}

		[Fact]
		public void EditTitleAndDueDateOfTask()
		{
			using (AppHost app = Start("gtd-edit.kmd"))
			{
				DateTime due = DateTime.Today.AddDays(3);
				AnswerDate(due);
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					Type(v, 22, "Old");
					// Typing at row 0 edits the first task's title instead of adding a task.
					Type(v, Row(0), "New");
					Assert.Equal("New", v.Tasks[0].Title);
					// Width - 55 is the due-date part of a row, which opens the queued DateForm.
					Click(v, v.Width - 55, Row(0));   // the due date
					Assert.Equal(due, v.Tasks[0].EndTime);
				});
			}
		}

		[Fact]
		public void FinishTaskMovesItAfterUnfinished()
		{
			using (AppHost app = Start("gtd-finish.kmd"))
			{
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					Type(v, 22, "A");
					Type(v, 22, "B");
					// The circle at x 20 finishes the task, which then sorts after the unfinished
					// one.
					Click(v, 20, Row(v.Tasks.IndexOf(Task(v, "A"))));   // its circle
					Assert.Equal(new[] { "B", "A" }, v.Tasks.Select(t => t.Title));
					Assert.True(v.Tasks[1].Finish);
				});
			}
		}

		[Fact]
		public void StarsSetPriorityAndOrder()
		{
			using (AppHost app = Start("gtd-stars.kmd"))
			{
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					Type(v, 22, "Low");
					Type(v, 22, "High");
					// X 75 lies on the third star; level 3 puts High ahead of Low under the
					// default priority sort.
					Click(v, 75, Row(v.Tasks.IndexOf(Task(v, "High"))));   // its third star
					Assert.Equal(new[] { "High", "Low" }, v.Tasks.Select(t => t.Title));
					Assert.Equal(3, v.Tasks[0].Level);
					// Clicking the star equal to the current level clears the level to 0.
					Click(v, 75, Row(0));   // the same star again
					Assert.Equal(0, Task(v, "High").Level);
				});
			}
		}

		[Fact]
		public void RightPartOfEachStarGivesItsLevel()
		{
			using (AppHost app = Start("gtd-level.kmd"))
			{
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					Type(v, 22, "Task");
					for (int n = 1; n <= 5; n++)
					{
						// Stars are 17 pixels wide: star 1's right edge is at 51, star 5's at 119.
						Click(v, 34 + 17 * n, Row(0));   // the right edge of star n
						Assert.Equal(n, v.Tasks[0].Level);
					}
				});
			}
		}

		[Fact]
		public void SortItemsOfViewMenuSortAndTickTheSortInForce()
		{
			using (AppHost app = Start("gtd-sort.kmd"))
			{
				Ui.Run(() =>
				{
					NewTask(0, "Soon", 1);
					// Soon is due in one day at level 0, Urgent in five days at level 5, so the
					// two sorts give opposite orders.
					NewTask(0, "Urgent", 5, 5);
					GtdViewDefault v = View(app);
					v.UpdateGtdView(true);
					ToolStripItemCollection items = app.Field<ToolStripMenuItem>("menuViewGtd").DropDownItems;
					Assert.Equal(new[] { "按优先级排序", "按日期排序" }, items.Cast<ToolStripItem>().Select(i => i.Text));
					Assert.True(((ToolStripMenuItem)items[0]).Checked);
					items[1].PerformClick();
					Assert.Equal(new[] { "Soon", "Urgent" }, v.Tasks.Select(t => t.Title));
					Assert.Equal(new[] { false, true }, items.Cast<ToolStripMenuItem>().Select(i => i.Checked));
					items[0].PerformClick();
					Assert.Equal(new[] { "Urgent", "Soon" }, v.Tasks.Select(t => t.Title));
				});
			}
		}

		[Fact]
		public void DeleteTaskWithCloseIconAfterAsking()
		{
			using (AppHost app = Start("gtd-close.kmd"))
			{
				// Answers are used in order: No to the first close click, Yes to the second.
				Ui.Answer(DialogResult.No);
				Ui.Answer(DialogResult.Yes);
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					Type(v, 22, "Gone");
					// Width - 20 is the close icon of a row.
					Click(v, v.Width - 20, Row(0));
					Assert.Single(v.Tasks);
					Click(v, v.Width - 20, Row(0));
					Assert.Empty(v.Tasks);
					Assert.Equal(0, KMData.DataTableGtdEntrys.Rows.Count);
				});
			}
		}

		[Fact]
		public void EditNoteOfTask()
		{
			using (AppHost app = Start("gtd-note.kmd"))
			{
				AnswerText("line 1\r\nline 2");
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					Type(v, 22, "Noted");
					// Width - 40 is the note icon, which opens the queued TextForm.
					Click(v, v.Width - 40, Row(0));
					Assert.Equal("line 1\r\nline 2", v.Tasks[0].Note);
				});
			}
		}

		[Fact]
		public void DeleteRecordFromEditMenuRemovesClickedTask()
		{
			using (AppHost app = Start("gtd-menu.kmd"))
			{
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					Type(v, 22, "Keep");
					Type(v, 22, "Drop");
					// The click selects the task; saving then turns Save off, so Save turning back
					// on shows the delete marked a change.
					Click(v, 200, Row(v.Tasks.IndexOf(Task(v, "Drop"))));   // selects it
					app.Handler("OnSaveKMD");
					// The edit menu's opening handler enables item 2, Delete, for the selection.
					Call(app.Form, "OnMenuEditOpening", null, EventArgs.Empty);
					ToolStripItem delete = app.Field<ToolStripItemCollection>("TheEntryMenu")[2];
					Assert.True(delete.Enabled);
					delete.PerformClick();
					Assert.Equal(new[] { "Keep" }, v.Tasks.Select(t => t.Title));
					Assert.Equal(1, KMData.DataTableGtdEntrys.Rows.Count);
					Assert.True(app.Field<ToolStripButton>("toolMenuSave").Enabled);
					// Once the task is gone nothing is selected, so refreshing the menu turns
					// Delete off.
					Call(app.Form, "UpdateUI_ConfigEditMenu");
					Assert.False(delete.Enabled);
				});
			}
		}

		[Fact]
		public void TickHidesCategoryTasksAndRenameInPlace()
		{
			using (AppHost app = Start("gtd-tick.kmd"))
			{
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					Type(v, 22, "Hidden");
					// X 10 is in the tick column: the first press unticks the category and hides
					// its tasks, the second brings them back.
					PressGroup(app, 0, 10);
					Assert.Empty(v.Tasks);
					Assert.False(GtdGroupField.GetGtdGroupField[0].Checked);
					PressGroup(app, 0, 10);
					Assert.Single(v.Tasks);

					// A double press on the name opens the rename box.
					PressGroup(app, 0, 50, 2);
					object content = Get(Groups(app), "Content1");
					TextBox box = (TextBox)Get(content, "textBox1");
					box.Text = "Renamed";
					Call(content, "textBox1_KeyDown", box, new KeyEventArgs(Keys.Enter));
					// Both key events are sent, as a real Enter produces both.
					Call(content, "textBox1_KeyPress", box, new KeyPressEventArgs('\r'));
					Assert.Equal("Renamed", GtdGroupField.GetGtdGroupField[0].Name);
				});
			}
		}

		[Fact]
		public void NewCategoryShowsItsTasks()
		{
			using (AppHost app = Start("gtd-newgroup.kmd"))
			{
				Ui.Run(() =>
				{
					AddGroup(app, "Home", GtdColor.橙色);
					GtdGroupField home = GtdGroupField.GetGtdGroupField.Last();
					Assert.Equal("Home", home.Name);
					Assert.Equal(GtdColor.橙色, home.Color);
					// The new category is appended as list row 1; pressing it selects it, so the
					// task typed next goes there.
					PressGroup(app, 1, 50);
					GtdViewDefault v = View(app);
					Assert.Same(home, v.SelectedGtdData);
					Type(v, 22, "Chore");
					v.UpdateGtdView(true);
					Assert.Same(home, Task(v, "Chore").GtdGroup);
				});
			}
		}

		[Fact]
		public void EditCategoryNameAndColourRepaintsTasks()
		{
			using (AppHost app = Start("gtd-editgroup.kmd"))
			{
				AnswerText("Office", GtdColor.大花绿);
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					Type(v, 22, "Task");
					app.Handler("OnEditGroup");
					GtdGroupField g = GtdGroupField.GetGtdGroupField[0];
					Assert.Equal("Office", g.Name);
					Assert.Equal(GtdColor.大花绿, g.Color);
					Assert.Equal("Office", Groups(app).Selected.Text);
					// Row 0's pixel at (200, 85) in the view's off-screen bitmap must take the
					// edited category's border colour.
					Assert.Equal(g.ColorBorder.ToArgb(), ((Bitmap)Get(v, "offBmp")).GetPixel(200, 85).ToArgb());
				});
			}
		}

		[Fact]
		public void DeleteCategoryWithItsTasks()
		{
			using (AppHost app = Start("gtd-delgroup.kmd"))
			{
				Ui.Run(() =>
				{
					AddGroup(app, "Spare", GtdColor.紫罗兰);
					PressGroup(app, 1, 50);
					GtdViewDefault v = View(app);
					Type(v, 22, "Spare task");
					// Queued inside the run, before the handler that asks; Yes removes the
					// category with its tasks.
					Ui.Answer(DialogResult.Yes);
					app.Handler("OnDeleteGroup");
					Assert.Single(Groups(app).Items);
					Assert.DoesNotContain(GtdGroupField.GetGtdGroupField, g => g.Name == "Spare");
					Assert.Empty(v.Tasks);
					Assert.Equal(0, KMData.DataTableGtdEntrys.Rows.Count);
				});
			}
		}

		[Fact]
		public void ShowOverdueDataShowsFinishedTasks()
		{
			using (AppHost app = Start("gtd-finished.kmd"))
			{
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					NewTask(0, "Done", 0, 0, true);
					v.UpdateGtdView(true);
					// A finished task stays hidden until OnShowOverdueData turns on showing
					// finished tasks.
					Assert.Empty(v.Tasks);
					app.Handler("OnShowOverdueData");
					Assert.Equal("Done", v.Tasks.Single().Title);
				});
			}
		}

		[Fact]
		public void OverdueNoticeFiltersAndReloads()
		{
			using (AppHost app = Start("gtd-overdue.kmd"))
			{
				Ui.Run(() =>
				{
					GtdViewDefault v = View(app);
					NewTask(0, "Late", -2);
					NewTask(0, "Later", 4);
					v.UpdateGtdView(true);
					// Only Late counts as overdue, so the notice at y 55 shows 1.
					Assert.Equal(1, (int)Get(v, "expired"));
					Click(v, v.Width / 2 + 60, 55);   // right part: only overdue tasks
					Assert.Equal(new[] { "Late" }, v.Tasks.Select(t => t.Title));
					Click(v, v.Width / 2, 55);        // left part: all tasks again
					Assert.Equal(2, v.Tasks.Count);
				});
			}
		}

		[Fact]
		public void DragTaskToOtherCategoryIsSaved()
		{
			string file = Path.Combine(AppHost.Folder, "gtd-drag.kmd");
			using (AppHost app = Start("gtd-drag.kmd"))
			{
				Ui.Run(() =>
				{
					AddGroup(app, "Other", GtdColor.珊瑚红);
					Type(View(app), 22, "Moved");
					app.Handler("OnSaveKMD");
					GtdEntryField t = Task(View(app), "Moved");
					ListViewGtd list = Groups(app);
					// A screen y from the list's top, title height and font height, aimed at the
					// row AddGroup added.
					int y = list.PointToScreen(Point.Empty).Y + list.TitleHeight + list.Font.Height + 10 + 5;
					// A file dropped there moves nothing.
					Call(app.Form, "OnGtdGroup_DragDrop", list, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, app.Form.Left + 30, y, DragDropEffects.Copy, DragDropEffects.Copy));
					Assert.NotEqual("Other", t.GtdGroup.Name);
					Call(app.Form, "OnGtdGroup_DragDrop", list, new DragEventArgs(new DataObject(t), 0, app.Form.Left + 30, y, DragDropEffects.Copy, DragDropEffects.Copy));
					Assert.Equal("Other", Task(View(app), "Moved").GtdGroup.Name);
				});
				Reopen(app, file);
				Ui.Run(() => Assert.Equal("Other", Task(View(app), "Moved").GtdGroup.Name));
			}
		}

		[Fact]
		public void UnfinishedFirstByPriorityOrDueDate_FinishedNewestLast()
		{
			using (AppHost app = Start("gtd-order.kmd"))
			{
				Ui.Run(() =>
				{
					for (int i = 0; i < 24; i++)
						NewTask(0, "T" + i, (i * 11) % 13 - 6, (i * 7) % 6, i % 5 == 0);
					// Finished tasks are hidden unless this is on.
					ELLADOR.KeepMoney.Program.AppConfig.App.ShowOverdueData = true;
					GtdViewDefault v = View(app);
					v.UpdateGtdView(true);
					List<GtdEntryField> open = v.Tasks.Where(t => !t.Finish).ToList();
					Assert.Equal(open, v.Tasks.Take(open.Count));
					// Compared as level/due strings, so tasks that tie on both may come in any
					// order.
					Assert.Equal(open.OrderByDescending(t => t.Level).ThenBy(t => t.EndTime).Select(t => t.Level + "/" + t.EndTime),
						open.Select(t => t.Level + "/" + t.EndTime));
					// Finished tasks follow, newest due date first.
					Assert.Equal(v.Tasks.Skip(open.Count).Select(t => t.EndTime).OrderByDescending(d => d), v.Tasks.Skip(open.Count).Select(t => t.EndTime));

					// With date sort on, unfinished tasks are ordered by due date ascending.
					ELLADOR.KeepMoney.Program.AppConfig.Gtd.SortByDate = true;
					v.UpdateGtdView(true);
					Assert.Equal(open.OrderBy(t => t.EndTime).Select(t => t.EndTime), v.Tasks.Take(open.Count).Select(t => t.EndTime));
				});
			}
		}

		[Fact]
		public void OverdueCountsUnfinishedTasksDueBeforeToday()
		{
			using (AppHost app = Start("gtd-count.kmd"))
			{
				Ui.Run(() =>
				{
					NewTask(0, "Yesterday", -1);
					// A task due today is not yet overdue, and a finished late task does not
					// count, so expired is 1 while all three show.
					NewTask(0, "Today", 0);
					NewTask(0, "Finished late", -3, 0, true);
					ELLADOR.KeepMoney.Program.AppConfig.App.ShowOverdueData = true;
					GtdViewDefault v = View(app);
					v.UpdateGtdView(true);
					Assert.Equal(3, v.Tasks.Count);
					Assert.Equal(1, (int)Get(v, "expired"));
				});
			}
		}
	}
}

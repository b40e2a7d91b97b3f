using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using ELLADOR.KeepMoney;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;
using Xunit;

namespace KeepMoney.Tests.App
{
	/// <summary>The ledger jobs of the main window, through MainForm's handlers.</summary>
	public class LedgerTests
	{
		/// <summary>Settings as on a first run (six list columns), without the login dialog.</summary>
		static AppConfigEx Config()
		{
			AppConfigEx config = new AppConfigEx();
			for (int i = 0; i < 6; i++)
				config.MainForm.ListViewEntryColumns.Add(new AceColumn((AceColumnType)i, string.Empty, 80));
			config.App.DisplayTheLoginForm = false;
			return config;
		}

		static T C<T>(Control form, string name) where T : Control { return (T)Ui.All(form).First(c => c.Name == name); }

		/// <summary>An entry stored as the data class stores it (setup, not the job tested).</summary>
		static EntryField Add(int group, DateTime date, decimal money, string name, int bank = 1)
		{
			EntryField field = new EntryField(group, bank, date, money, KMDEntryType.Normal);
			field.AddRowToDataTable();
			field.columnName = name;
			return field;
		}

		static string Listed(ObjectListView list)
		{
			return string.Join(",", list.Items.Cast<OLVListItem>().Select(i => ((EntryField)i.RowObject).columnName).OrderBy(n => n));
		}

		static string Bar(AppHost app)
		{
			return app.Field<ToolStripLabel>("toolMenuIncome").Text + " " + app.Field<ToolStripLabel>("toolMenuExpense").Text + " " + app.Field<ToolStripLabel>("toolMenuBalance").Text;
		}

		static bool Changed(AppHost app) { return app.Field<ToolStripButton>("toolMenuSave").Enabled; }

		static void SelectEntry(ObjectListView list, string name) { list.SelectedItem = list.Items.Cast<OLVListItem>().First(i => ((EntryField)i.RowObject).columnName == name); }

		static Action<Form> EntryDialog(decimal money, string name, string tags = "", DateTime? alert = null)
		{
			return f =>
			{
				C<NumericUpDown>(f, "numericUpDownMoney").Value = money;
				C<TextBox>(f, "textBoxName").Text = name;
				C<TextBox>(f, "textBoxTag").Text = tags;
				C<CheckBox>(f, "checkBoxAlert").Checked = alert.HasValue;
				if (alert.HasValue) C<DateTimePicker>(f, "dateTimePickerAlert").Value = alert.Value;
				C<Button>(f, "buttonOk").PerformClick();
			};
		}

		static string Tags()
		{
			return string.Join(",", KMData.DataTableTags.Rows.Cast<System.Data.DataRow>().Select(r => r["Name"] + ":" + r["Amout"]));
		}

		// J25, J26: a new group is a child of the selected one, of its kind, listed once; after
		// GroupForm renames it the tree shows it once, and the next new group shows in the tree.
		[Fact]
		public void AddAndEditGroup()
		{
			using (AppHost app = new AppHost("ledger-group.kmd", Config()))
			{
				TreeView tree = app.Field<TreeView>("treeViewExGroup");
				Ui.Answer(f => { C<TextBox>(f, "textBoxName").Text = "餐饮"; C<Button>(f, "buttonOk").PerformClick(); });
				Ui.Run(() =>
				{
					tree.SelectedNode = tree.Nodes[1];
					app.Handler("OnNewGroup");
					GroupField added = (GroupField)tree.Nodes[1].Nodes[0].Tag;
					Assert.Equal(new object[] { 2, false, 3 }, new object[] { added.ParentGroupId, added.IorE, GroupField.GetGroupField.Count });
					tree.SelectedNode = tree.Nodes[1].Nodes[0];
					app.Handler("OnEditGroup");
					Assert.Equal("餐饮", string.Join(",", tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text)));
					app.Handler("OnNewGroup");
					Assert.Equal(4, tree.GetNodeCount(true));
				});
			}
		}

		// J27: deleting a group takes its subgroups and their entries, puts the purse balance back
		// and shows the parent group.
		[Fact]
		public void DeleteGroupWithSubgroupsAndEntries()
		{
			using (AppHost app = new AppHost("ledger-delgroup.kmd", Config()))
			{
				TreeView tree = app.Field<TreeView>("treeViewExGroup");
				Ui.Answer(DialogResult.Yes, LanguageUtil.此操作将移除其所属的所有账务记录_是否继续);
				Ui.Run(() =>
				{
					tree.SelectedNode = tree.Nodes[1];
					app.Handler("OnNewGroup");
					tree.SelectedNode = tree.Nodes[1].Nodes[0];
					app.Handler("OnNewGroup");
					Add(1, DateTime.Now, 100, "pay");
					Add(3, DateTime.Now, 30, "food");
					Add(4, DateTime.Now, 20, "snack");
					tree.SelectedNode = tree.Nodes[1].Nodes[0];
					app.Handler("ShowEntryData");
					app.Handler("OnDeleteGroup");
					Assert.Equal(100, BankField.GetBankField[0].Balance);
					Assert.Equal(0, tree.Nodes[1].Nodes.Count);
					Assert.Same(tree.Nodes[1], tree.SelectedNode);
					Assert.Equal("", Listed(app.Field<ObjectListView>("listViewEntry")));
					Assert.Equal(new[] { "pay" }, EntryField.GetEntryField.Select(e => e.columnName));
					Assert.Equal(2, KMData.DataTableGroups.Rows.Count);
				});
			}
		}

		// J28: dropping one group on another moves its entries and its subgroups' there and removes
		// it with its subgroups.
		[Fact]
		public void MergeGroupsByDrag()
		{
			using (AppHost app = new AppHost("ledger-merge.kmd", Config()))
			{
				TreeView tree = app.Field<TreeView>("treeViewExGroup");
				Ui.Answer(DialogResult.Yes, LanguageUtil.确定要合并群组记录吗);
				Ui.Run(() =>
				{
					tree.SelectedNode = tree.Nodes[1];
					app.Handler("OnNewGroup");
					app.Handler("OnNewGroup");
					tree.SelectedNode = tree.Nodes[1].Nodes[0];
					app.Handler("OnNewGroup");
					Add(1, DateTime.Now, 100, "pay");
					EntryField food = Add(3, DateTime.Now, 30, "food");
					EntryField snack = Add(5, DateTime.Now, 20, "snack");
					TreeNode target = tree.Nodes[1].Nodes[1];
					Point p = tree.PointToScreen(new Point(target.Bounds.X + 5, target.Bounds.Y + 3));
					app.Handler("treeViewExGroup_DragDrop", tree, new DragEventArgs(new DataObject(tree.Nodes[1].Nodes[0]), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
					Assert.Equal(4, food.GroupId);
					Assert.Equal(4, snack.GroupId);
					Assert.Equal(new[] { 1, 2, 4 }, GroupField.GetGroupField.Select(g => g.Id));
					Assert.Same(target, tree.Nodes[1].Nodes.Cast<TreeNode>().Single());
					Assert.True(Changed(app));
					// A group dropped on its own subgroup stays as it is, without asking.
					tree.SelectedNode = target;
					app.Handler("OnNewGroup");
					TreeNode child = target.Nodes[0];
					p = tree.PointToScreen(new Point(child.Bounds.X + 5, child.Bounds.Y + 3));
					app.Handler("treeViewExGroup_DragDrop", tree, new DragEventArgs(new DataObject(target), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
					Assert.Equal(4, GroupField.GetGroupField.Count);
					Assert.Same(child, target.Nodes.Cast<TreeNode>().Single());
				});
			}
		}

		// J29, J51, J53, J48: a group lists its entries of the shown month (that year), with its
		// subgroups' when that view is on, every month when 显示已过期数据 is on, and none of a
		// hidden purse.
		[Fact]
		public void GroupEntriesFollowMonthSubgroupsAndPurses()
		{
			using (AppHost app = new AppHost("ledger-show.kmd", Config()))
			{
				TreeView tree = app.Field<TreeView>("treeViewExGroup");
				ObjectListView list = app.Field<ObjectListView>("listViewEntry");
				Ui.Run(() =>
				{
					tree.SelectedNode = tree.Nodes[0];
					app.Handler("OnNewGroup");
					BankField card = new BankField(null);
					card.AddNewRowToDataTable();
					app.Form.UpdateUI(UIState.ConfigBankMenu);
					DateTime shown = Program.YearShown;
					Add(1, shown, 1, "now");
					Add(1, shown.AddYears(-1), 2, "lastyear");
					Add(1, shown.AddMonths(-1), 3, "lastmonth");
					Add(3, shown, 4, "sub");
					Add(1, shown, 5, "card", card.Id);
					app.Handler("ShowEntryData");
					Assert.Equal("card,now,sub", Listed(list));
					app.Field<ToolStripMenuItem>("menuViewDisplaySubGroupEntry").PerformClick();
					Assert.Equal("card,now", Listed(list));
					app.Field<ToolStripMenuItem>("menuViewShowOverdueData").PerformClick();
					Assert.Equal("card,lastmonth,lastyear,now", Listed(list));
					app.Field<ToolStripMenuItem>("menuViewPurseColumn").DropDownItems[1].PerformClick();
					Assert.Equal("lastmonth,lastyear,now", Listed(list));
					Assert.False(card.Visible);
					Assert.True(Changed(app));
				});
			}
		}

		// J30, J73: 新增 opens EntryForm for the selected group; the entry is listed, the purse and
		// the totals bar take it, its typed tags are counted, and Save is on.
		[Fact]
		public void AddEntryThroughEntryForm()
		{
			using (AppHost app = new AppHost("ledger-new.kmd", Config()))
			{
				ObjectListView list = app.Field<ObjectListView>("listViewEntry");
				Ui.Answer(EntryDialog(250, "pay", "work, 借款"));
				Ui.Run(() =>
				{
					app.Field<ToolStripButton>("toolMenuNewEntry").PerformClick();
					Assert.Equal("pay", Listed(list));
					Assert.Equal("250 0 250", Bar(app));
					Assert.Equal(250, BankField.GetBankField[0].Balance);
					Assert.Equal("work,借款", EntryField.GetEntryField[0].columnTag);
					Assert.Equal("借款:1,贷款:0,work:1", Tags());
					Assert.True(Changed(app));
				});
			}
		}

		// J30 from 编辑: after the tree's right-click menu was used, 编辑 holds the group and entry
		// items again (Mono leaves them in the right-click menu), and its 添加记录 opens EntryForm.
		[Fact]
		public void EditMenuAddsEntryAfterRightClickMenu()
		{
			using (AppHost app = new AppHost("ledger-editmenu.kmd", Config()))
			{
				TreeView tree = app.Field<TreeView>("treeViewExGroup");
				ToolStripMenuItem edit = app.Field<ToolStripMenuItem>("menuEdit");
				Ui.Answer(EntryDialog(40, "gift"));
				Ui.Run(() =>
				{
					app.Handler("OnMenuEditOpening", edit, EventArgs.Empty);
					app.Handler("OnGroupNodeClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Right, 1, 5, 5));
					app.Handler("OnMenuEditOpening", edit, EventArgs.Empty);
					edit.HideDropDown();
					Assert.Empty(app.Field<ContextMenuStrip>("contextMenuStripGroup").Items);
					Assert.All(app.Form.TheGroupMenu.Cast<ToolStripItem>(), i => Assert.Same(edit.DropDown, i.Owner));
					edit.DropDownItems["NewEntry"].PerformClick();
					Assert.Equal("gift", EntryField.GetEntryField.Single().columnName);
				});
			}
		}

		// J31, J73: editing an entry in EntryForm changes it, its purse and the totals by the
		// difference.
		[Fact]
		public void EditEntryThroughEntryForm()
		{
			using (AppHost app = new AppHost("ledger-edit.kmd", Config()))
			{
				ObjectListView list = app.Field<ObjectListView>("listViewEntry");
				Ui.Answer(EntryDialog(80, "pay", "work"));
				Ui.Run(() =>
				{
					Add(1, DateTime.Now, 100, "pay");
					app.Handler("ReLoadEntry");
					SelectEntry(list, "pay");
					app.Handler("OnEditEntry");
					Assert.Equal("80 0 80", Bar(app));
					Assert.Equal(80, BankField.GetBankField[0].Balance);
					Assert.Equal("借款:0,贷款:0,work:1", Tags());
				});
			}
		}

		// J32, J73: deleting an entry gives its amount back to the purse and the totals, and marks
		// the data changed; a transfer takes its partner along and leaves the totals as they are.
		[Fact]
		public void DeleteEntryAndTransfer()
		{
			using (AppHost app = new AppHost("ledger-delete.kmd", Config()))
			{
				ObjectListView list = app.Field<ObjectListView>("listViewEntry");
				Ui.Run(() =>
				{
					Add(1, DateTime.Now, 100, "pay");
					Add(1, DateTime.Now, 40, "gift");
					EntryField outOf = new EntryField(2), into = new EntryField(1);
					foreach (EntryField half in new[] { outOf, into })
					{
						half.Money = 10; half.Date = DateTime.Now; half.BankId = 1;
						half.EntryType = KMDEntryType.Transfer; half.columnName = "move";
					}
					outOf.Mark = into.Id.ToString();
					into.Mark = outOf.Id.ToString();
					outOf.AddRowToDataTable();
					into.AddRowToDataTable();
					app.Handler("ReLoadEntry");
					app.Handler("OnSaveKMD");
					SelectEntry(list, "gift");
					app.Handler("OnDeleteEntry");
					Assert.Equal("move,pay", Listed(list));
					Assert.Equal("100 0 100", Bar(app));
					Assert.True(Changed(app));
					SelectEntry(list, "move");
					app.Handler("OnDeleteEntry");
					Assert.Equal(new[] { "pay" }, EntryField.GetEntryField.Select(e => e.columnName));
					Assert.Equal("100 0 100", Bar(app));
					Assert.Equal(100, BankField.GetBankField[0].Balance);
				});
			}
		}

		// J33, J34, J35: 标记 lists the tags; an existing or a new tag is added to the selected entry
		// and counted; a tag is removed and counted down, also one the Tags table never listed (as
		// an import leaves it); a tag filters the list.
		[Fact]
		public void TagsAddRemoveAndFilter()
		{
			using (AppHost app = new AppHost("ledger-tags.kmd", Config()))
			{
				ObjectListView list = app.Field<ObjectListView>("listViewEntry");
				ToolStripMenuItem tags = app.Field<ToolStripMenuItem>("menuTags");
				Func<int, string, ToolStripItem> item = (menu, text) =>
				{
					app.Handler("Tags_DropDownOpening", tags, EventArgs.Empty);
					ToolStripItemCollection items = menu < 0 ? tags.DropDownItems : ((ToolStripMenuItem)tags.DropDownItems[menu]).DropDownItems;
					return items.Cast<ToolStripItem>().First(i => i.Text == text || i.Name == text);
				};
				Ui.Answer(f => { C<TextBox>(f, "textBox1").Text = "trip, 借款"; C<Button>(f, "buttonOk").PerformClick(); });
				Ui.Run(() =>
				{
					Add(1, DateTime.Now, 100, "pay");
					Add(1, DateTime.Now, 40, "gift");
					app.Handler("ReLoadEntry");
					SelectEntry(list, "pay");
					item(0, "贷款").PerformClick();
					item(0, "NewTag").PerformClick();
					EntryField pay = (EntryField)list.SelectedObject;
					Assert.Equal("贷款,trip,借款", pay.columnTag);
					Assert.Equal("借款:1,贷款:1,trip:1", Tags());
					item(1, "贷款").PerformClick();
					Assert.Equal("trip,借款", pay.columnTag);
					Assert.Equal("借款:1,trip:1", Tags());
					EntryField gift = EntryField.GetEntryField.First(e => e.columnName == "gift");
					gift.columnTag = "roadtrip";
					item(-1, "trip").PerformClick();
					Assert.Equal("pay", Listed(list));
					gift.columnTag = "imported";
					app.Handler("ReLoadEntry");
					SelectEntry(list, "gift");
					item(1, "imported").PerformClick();
					Assert.Equal("", gift.columnTag);
				});
			}
		}

		// J36, J74: a reminder set in EntryForm that has come shows the bell when the file opens;
		// the bell lists it in MsgForm; 移除提醒 clears it. With reminders off the bell stays hidden.
		[Fact]
		public void RemindersDueShowTheBell()
		{
			using (AppHost app = new AppHost("ledger-alert.kmd", Config()))
			{
				ObjectListView list = app.Field<ObjectListView>("listViewEntry");
				ToolStripButton bell = app.Field<ToolStripButton>("toolMenuAlert");
				Ui.Answer(EntryDialog(100, "rent", "", DateTime.Today));
				Ui.Answer(EntryDialog(50, "later", "", DateTime.Today.AddDays(3)));
				string shown = null;
				Ui.Answer(f => { shown = C<Label>(f, "labelText").Text + C<Button>(f, "buttonNext").Enabled; f.Close(); });
				Ui.Run(() =>
				{
					app.Field<ToolStripButton>("toolMenuNewEntry").PerformClick();
					app.Field<ToolStripButton>("toolMenuNewEntry").PerformClick();
					app.Handler("OnSaveKMD");
					app.Handler("FileOpenRecord_Click", new ToolStripMenuItem(app.FilePath("ledger-alert.kmd")), EventArgs.Empty);
					Assert.True(bell.Visible);
					Assert.Equal("rent", ((List<EntryField>)bell.Tag).Single().columnName);
					bell.PerformClick();
					Assert.StartsWith("rent", shown);
					Assert.EndsWith("False", shown);
					SelectEntry(list, "rent");
					app.Handler("OnRemoveAlertDate");
					Assert.Null(((EntryField)list.SelectedObject).AlertDate);
					Program.AppConfig.App.EnablAlertMessage = false;
					app.Handler("ConfigureAlertMessage");
					Assert.False(bell.Visible);
				});
			}
		}

		// J47, J49, J50, J68: 账务列设置 hides and shows a column; 显示记录统计窗体 turns on the hover
		// details, which draw the entry; 显示分组 groups the rows; the toolbar filter, laid out at
		// its 200 px, keeps and highlights the matches.
		[Fact]
		public void ListColumnsHoverAndGroups()
		{
			using (AppHost app = new AppHost("ledger-view.kmd", Config()))
			{
				ObjectListView list = app.Field<ObjectListView>("listViewEntry");
				Ui.Run(() =>
				{
					Add(1, DateTime.Now, 100, "pay");
					Add(1, DateTime.Now.AddDays(-40), 40, "gift");
					app.Field<ToolStripMenuItem>("menuViewShowOverdueData").PerformClick();
					ToolStripItem note = app.Field<ToolStripMenuItem>("menuViewEntryColumn").DropDownItems["columnNote"];
					note.PerformClick();
					Assert.Null(list.Columns["columnNote"]);
					note.PerformClick();
					Assert.NotNull(list.Columns["columnNote"]);
					app.Field<ToolStripMenuItem>("menuViewDisplayMiniForm").PerformClick();
					Assert.True(list.UseHotItem && Program.AppConfig.MainForm.DisplayMiniForm);
					using (Bitmap bitmap = new Bitmap(260, 150))
					using (Graphics g = Graphics.FromImage(bitmap))
						list.HotItemStyle.Overlay.Draw(list, list.GetItem(0), g, new Rectangle(0, 0, 260, 150));
					app.Field<ToolStripMenuItem>("menuViewDisplayGroups").PerformClick();
					Assert.True(list.ShowGroups);
					Assert.Equal(2, list.Groups.Count);
					Assert.Equal(200, app.Field<ToolStripTextBox>("toolMenuFilter").TextBox.Width);
					app.Field<ToolStripTextBox>("toolMenuFilter").Text = "gi";
					Assert.Equal("gift", Listed(list));
					Assert.IsType<HighlightTextRenderer>(list.DefaultRenderer);
					app.Field<ToolStripTextBox>("toolMenuFilter").Text = "";
					Assert.Equal("gift,pay", Listed(list));
				});
			}
		}

		// 编辑 and 删除 refuse an entry of a disabled purse; its stored type stays.
		[Fact]
		public void DisabledPurseEntryRefused()
		{
			using (AppHost app = new AppHost("ledger-disabled.kmd", Config()))
			{
				ObjectListView list = app.Field<ObjectListView>("listViewEntry");
				Ui.Answer(DialogResult.OK, LanguageUtil.所属钱袋已禁用_请在钱袋配置中更改);
				Ui.Answer(DialogResult.OK, LanguageUtil.所属钱袋已禁用_请在钱袋配置中更改);
				Ui.Run(() =>
				{
					BankField card = new BankField(null);
					card.AddNewRowToDataTable();
					Add(1, DateTime.Now, 40, "gift", card.Id);
					card.Enable = false;
					app.Handler("ReLoadEntry");
					SelectEntry(list, "gift");
					app.Handler("OnEditEntry");
					app.Handler("OnDeleteEntry");
					Assert.Equal(KMDEntryType.Normal, EntryField.GetEntryField.Single().EntryType);
				});
			}
		}

		// J69: quick add goes to the purse picked in the list of enabled purses and shows its sign;
		// a zero amount and an expense the purse cannot pay are refused.
		[Fact]
		public void QuickAddPicksPurseAndRefuses()
		{
			using (AppHost app = new AppHost("ledger-quick.kmd", Config()))
			{
				TreeView tree = app.Field<TreeView>("treeViewExGroup");
				NumericUpDown money = app.Field<NumericUpDown>("numericUpDownEntryMoney");
				Button add = app.Field<Button>("buttonEntryOk");
				Ui.Answer(DialogResult.OK, LanguageUtil.钱袋余额不足或金额为零);
				Ui.Answer(DialogResult.OK, LanguageUtil.钱袋余额不足或金额为零);
				Ui.Run(() =>
				{
					BankField off = new BankField(null), card = new BankField(null);
					off.AddNewRowToDataTable();
					card.AddNewRowToDataTable();
					off.Enable = false;
					app.Form.UpdateUI(UIState.ConfigBankMenu);
					app.Field<ComboBox>("comboBoxPurse").SelectedIndex = 1;
					money.Value = 40;
					app.Field<TextBox>("textBoxEntryName").Text = "gift";
					add.PerformClick();
					Assert.Equal(new decimal[] { 0, 0, 40 }, BankField.GetBankField.Select(b => b.Balance));
					Assert.Equal("gift", EntryField.GetEntryField.Single().columnName);
					Assert.Equal("+40.00", EntryField.GetEntryField.Single().columnMoney);
					Assert.Equal("40 0 40", Bar(app));
					add.PerformClick();
					tree.SelectedNode = tree.Nodes[1];
					money.Value = 50;
					add.PerformClick();
					Assert.Single(EntryField.GetEntryField);
				});
			}
		}

		// J70: the search presets and 筛选 list whole days (the week holding today, the month and
		// the last day of a date range included); 筛选 keeps income or expense, and amounts by their
		// size, expenses too; its results are the program's own entries, so one can be deleted.
		[Fact]
		public void SearchPanel()
		{
			using (AppHost app = new AppHost("ledger-search.kmd", Config()))
			{
				ObjectListView list = app.Field<ObjectListView>("listViewEntry");
				ComboBox presets = app.Field<ComboBox>("comboBoxSearch");
				Ui.Run(() =>
				{
					DateTime today = DateTime.Today;
					int back = ((int)today.DayOfWeek + 6) % 7;
					DateTime monthEnd = new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month));
					Add(1, today.AddDays(-back).AddMinutes(1), 100, "weekstart");
					Add(1, today.AddHours(23), 10, "today");
					Add(2, today.AddDays(-back - 1).AddHours(12), 90, "lastweek");
					Add(1, monthEnd.AddHours(12), 5, "monthend");
					presets.SelectedIndex = 2;
					Assert.Contains("today", Listed(list));
					Assert.Contains("weekstart", Listed(list));
					Assert.DoesNotContain("lastweek", Listed(list));
					presets.SelectedIndex = 1;
					Assert.Contains("monthend", Listed(list));
					CheckBox income = app.Field<CheckBox>("checkBoxDetailIncome"), expense = app.Field<CheckBox>("checkBoxDetailExpenses");
					Button filter = app.Field<Button>("buttonDetailFilter");
					app.Field<DateTimePicker>("dateTimePickerDetailStart").Value = today.AddDays(-back - 1);
					app.Field<DateTimePicker>("dateTimePickerDetailEnd").Value = today;
					income.Checked = true;
					filter.PerformClick();
					Assert.Equal("today,weekstart", Listed(list).Replace("monthend,", ""));
					income.Checked = false;
					expense.Checked = true;
					filter.PerformClick();
					Assert.Equal("lastweek", Listed(list));
					expense.Checked = false;
					app.Field<NumericUpDown>("numericUpDownDetailStart").Value = 50;
					app.Field<NumericUpDown>("numericUpDownDetailEnd").Value = 200;
					filter.PerformClick();
					Assert.Equal("lastweek,weekstart", Listed(list));
					SelectEntry(list, "weekstart");
					app.Handler("OnDeleteEntry");
					Assert.DoesNotContain("weekstart", EntryField.GetEntryField.Select(e => e.columnName));
				});
			}
		}

		// J78, J79: the hotkey ids reaching WndProc open the new-entry dialog and show the window.
		[Fact]
		public void HotkeysReachWndProc()
		{
			using (AppHost app = new AppHost("ledger-hotkey.kmd", Config()))
			{
				Form opened = null;
				Ui.Answer(f => { opened = f; f.DialogResult = DialogResult.Cancel; });
				Ui.Run(() =>
				{
					var wndProc = typeof(Form).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
					wndProc.Invoke(app.Form, new object[] { Message.Create(app.Form.Handle, 0x0312, (IntPtr)0x151808, IntPtr.Zero) });
					app.Form.Hide();
					wndProc.Invoke(app.Form, new object[] { Message.Create(app.Form.Handle, 0x0312, (IntPtr)0x151809, IntPtr.Zero) });
					Assert.IsType<ELLADOR.KeepMoney.Forms.EntryForm>(opened);
					Assert.True(app.Form.Visible);
				});
			}
		}
	}
}

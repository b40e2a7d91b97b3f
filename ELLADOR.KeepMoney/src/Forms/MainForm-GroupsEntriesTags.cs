/*
 * Event handlers of the main form for the group tree, the entry list, the tag menus and a few
 * toolbar items. Splitter and column-width changes are written back into configMainForm. Group and
 * entry handlers branch on configMainForm.UItype: Gtd mode works on listViewGtd1 and gtdView, and
 * Money mode works on treeViewExGroup, whose nodes carry a GroupField in Tag, and on
 * listViewEntry, whose rows are EntryField objects from the shared entryField list. Edits change
 * the data objects first and then refresh the list, the chart or the bottom toolbar totals. Most
 * edits end with UpdateUI(UIState.DataHasBeenChanged) or set Program.SaveKMD. Each entry keeps its
 * tags as one comma-separated columnTag string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using BrightIdeasSoftware;

using ELLADOR.KeepMoney.UI;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// 代表 KeepMoney 程序的 主窗体
    /// </summary>
    public partial class MainForm : ParentForm
    {
        /// <summary>
        /// 代表 右键点击群组时弹出的菜
        /// </summary>
        public delegate void SetToolMenu(ToolStripMenuItem item);

        private void splitContainerLeft_SplitterMoved(object sender, SplitterEventArgs e)
        {
            configMainForm.LeftPanelWidth = splitContainerLeft.SplitterDistance;
        }

        /// <summary>
        /// Saves the distance of splitContainerCenter as the chart height.
        /// </summary>
        private void splitContainerCenter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            configMainForm.ChartHeight = splitContainerCenter.SplitterDistance;
        }

        /// <summary>
        /// 将保存列头被改变后的排列样式和顺序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewEntryColumnIndexChange(object sender, ColumnReorderedEventArgs e)
        {
            // Only raises the flag; no column position is copied into configMainForm by this
            // handler.
            saveListViewEntryColumnPosition = true;
        }

        private void OnListViewEntryColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Copies the width by position, so configMainForm.ListViewEntryColumns must have an
            // entry at the same index as each column in listViewEntry.Columns.
            configMainForm.ListViewEntryColumns[e.ColumnIndex].Width = listViewEntry.Columns[e.ColumnIndex].Width;
        }

        /// <summary>
        /// 处理列标题单击
        /// </summary>
        private void OnListViewEntryColumnClick(object sender, ColumnClickEventArgs e)
        {
            // First clears Sort on every configured column, then sets it on the columns whose
            // ColumnIndex equals the clicked one, so only those stay marked; this handler does not
            // re-sort the rows.
            foreach (AceColumn c in configMainForm.ListViewEntryColumns)
            {
                if (c.Sort) //不能这样判断，因为那样的话，原来正序，现在变为倒序的话，就无法监测到了
                    c.Sort = false;

                if (c.ColumnIndex == e.Column)
                    c.Sort = true;
            }

            
        }


        private void listViewEntry_CellRightClick(object sender, CellRightClickEventArgs e)
        {
            // The menu is cleared first because it is rebuilt on every right-click and AddRange
            // would otherwise append a second copy. A ToolStripItem has a single owner, so adding
            // TheAdditionMenu here moves those items out of the group menu.
            contextMenuStripEntry.Items.Clear();
            contextMenuStripEntry.Items.AddRange(TheEntryMenu);
            contextMenuStripEntry.Items.AddRange(TheAdditionMenu);
            
            UpdateUI(UIState.ConfigEditMenu);
        }


        /// <summary>
        /// Selection changes made from code, such as setting SelectedNode in OnGroupNodeClick or
        /// OnDeleteGroup, arrive with Unknown and do not reload the entries.
        /// </summary>
        private void treeViewExGroup_AfterSelect(object sender, TreeViewEventArgs e)
        {
            
            if (e.Action != TreeViewAction.Unknown)
            //当添加新群组时，不用显示群组记录
                ShowEntryData();
        }


        /// <summary>
        /// A left click reloads the entries only when the list is empty, since AfterSelect already
        /// reloads for a user-changed selection. A right click does not select a TreeView node by
        /// itself, so the node under the mouse is selected first and the menu actions then act on
        /// it.
        /// </summary>
        private void OnGroupNodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (listViewEntry.GetItemCount() == 0)
                    ShowEntryData();
            }
            else if (e.Button == MouseButtons.Right)
            {
                treeViewExGroup.SelectedNode = e.Node;
                // The same TheAdditionMenu items are added to the entry menu. Adding them here
                // takes them away from that menu, because a ToolStripItem has one owner.
                contextMenuStripGroup.Items.AddRange(TheGroupMenu);
                contextMenuStripGroup.Items.AddRange(TheAdditionMenu);
                
                UpdateUI(UIState.ConfigEditMenu);
            }
        }

        /// <summary>
        /// Gtd mode asks for a name and a colour in TextForm and, on OK, adds a checked
        /// GtdGroupField and a matching ListViewItemGtd that points to it. Money mode shows no
        /// dialog and adds a node with the default new-group text. With no selection the group gets
        /// 0 and true; otherwise it takes the selected group's Id and IorE.
        /// UpdateUI(DataHasBeenChanged) runs in both modes, even after the Gtd dialog is cancelled.
        /// </summary>
        private void OnNewGroup(object sender, EventArgs e)
        {
            switch (configMainForm.UItype)
            {
                case UiType.Gtd:
                    TextForm tf = new TextForm();
                    tf.Init(LanguageUtil.时间管理, LanguageUtil.请输入类别名称, "");
                    tf.UsedByGtd(null);
                    if (tf.ShowDialog() == DialogResult.OK)
                    {
                        GtdGroupField gf = new GtdGroupField(tf.GetColor);
                        gf.Name = tf.GetText;
                        gf.Checked = true;
                        gf.AddRowToDataTable();
                        gtdView.ModifiGtdGroups(gf, true);

                        ListViewItemGtd item = new ListViewItemGtd();
                        item.Text = tf.GetText;
                        item.Checked = true;
                        item.GroupField = gf;
                        // The list item's colour is taken from the group's border colour, which
                        // comes from the colour picked in the dialog.
                        item.Color = gf.ColorBorder;
                        listViewGtd1.Items.Add(item);
                        listViewGtd1.UpdateList();
                    }
                    break;
                case UiType.Money:
                    TreeNode node = new TreeNode(LanguageUtil.新群组);

                    GroupField newGroup;
                    if (treeViewExGroup.SelectedNode == null)//依据是否选择了某子节点来处理插入新群组的位置
                    {
                        newGroup = new GroupField(0, node.Text, true);
                        treeViewExGroup.Nodes.Add(node);
                    }
                    else
                    {
                        GroupField selected = (GroupField)(treeViewExGroup.SelectedNode.Tag);
                        newGroup = new GroupField(selected.Id, node.Text, selected.IorE);
                        treeViewExGroup.SelectedNode.Nodes.Add(node);
                        // ExpandAll makes the new child node visible under its parent.
                        treeViewExGroup.ExpandAll();
                    }
                    newGroup.AddNewRowToDataTable();


                    // Other handlers cast a node's Tag back to GroupField, so every group node
                    // must get its Tag set.
                    node.Tag = newGroup;

                    break;
            }

            UpdateUI(UIState.DataHasBeenChanged);
        }

        /// <summary>
        /// In Gtd mode the dialog result is not checked, so OnGtdGroupEdit and UpdateUI run however
        /// the dialog closes. Money mode expects a selected node and calls ShowGroupField only on
        /// OK.
        /// </summary>
        private void OnEditGroup(object sender, EventArgs e)
        {
            switch (configMainForm.UItype)
            {
                case UiType.Gtd:
                    TextForm tf = new TextForm();
                    tf.Init("时间管理", "请输入类别名称", "");
                    tf.UsedByGtd(listViewGtd1.Selected);
                    tf.ShowDialog();
                    OnGtdGroupEdit(listViewGtd1.Selected);
                    UpdateUI(UIState.DataHasBeenChanged);
                    break;
                case UiType.Money:
                    GroupForm form = new GroupForm();
                    form.Init((GroupField)(treeViewExGroup.SelectedNode.Tag));
                    if (form.ShowDialog() == DialogResult.OK)
                        ShowGroupField();

                    break;
            }
        }

        /// <summary>
        /// Asks for confirmation before either branch runs; answering No leaves everything
        /// unchanged. Gtd mode acts on listViewGtd1.Selected and Money mode on
        /// treeViewExGroup.SelectedNode, so each needs a current selection.
        /// </summary>
        private void OnDeleteGroup(object sender, EventArgs e)
        {
            //处理下面群组及下面的账务记录
            if (MessageBox.Show(LanguageUtil.此操作将移除其所属的所有账务记录_是否继续, "", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            switch (configMainForm.UItype)
            {
                case UiType.Gtd:
                    listViewGtd1.Selected.GroupField.Remove();
                    listViewGtd1.Items.Remove(listViewGtd1.Selected);
                    gtdView.UpdateGtdView(true);
                    break;
                case UiType.Money:
                    ((GroupField)(treeViewExGroup.SelectedNode.Tag)).Remove(true);
                    // The node itself is removed (the root collection holds only root nodes), and
                    // its parent or a sibling is selected first, since Mono may leave none selected.
                    TreeNode removed = treeViewExGroup.SelectedNode;
                    treeViewExGroup.SelectedNode = removed.Parent ?? removed.PrevNode ?? removed.NextNode;
                    removed.Remove();
                    ReLoadEntry();
                    break;
            }
            UpdateUI(UIState.DataHasBeenChanged);
        }




        /// <summary>
        /// Starts a move drag with the TreeNode itself as the data; DragEnter and DragDrop read it
        /// back by the TreeNode type.
        /// </summary>
        private void treeViewExGroup_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }


        private void treeViewExGroup_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode DraggedNode, DropNode;
            DraggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // e.X and e.Y are screen coordinates, so they are converted to tree client coordinates
            // before the node lookup.
            DropNode = treeViewExGroup.GetNodeAt(treeViewExGroup.PointToClient(new Point(e.X, e.Y)));

            // Dropping on empty space, onto the node itself or onto one of its subgroups does
            // nothing.
            if (DropNode == null || DraggedNode == DropNode
                || GroupField.GetAllSubGroupIds(((GroupField)DraggedNode.Tag).Id).Contains(((GroupField)DropNode.Tag).Id))
                return;

            // Reached only for a valid target. For example, if group 5 owns subgroups 7 and 9,
            // dropping 5 onto 7 or 9 returned above, while dropping it onto group 3 asks here.
            if (MessageBox.Show(LanguageUtil.确定要合并群组记录吗, "", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            // Takes the group from the node before the node is detached, then moves every record
            // of that group and of its subgroups to the drop target's id.
            GroupField group = (GroupField)(DraggedNode.Tag);
            // Removing the node also removes its child nodes from the tree.
            DraggedNode.Remove();

            int id = ((GroupField)(DropNode.Tag)).Id;
            List<int> ids = GroupField.GetAllSubGroupIds(group.Id);
            foreach (EntryField field in entryField.FindAll(delegate(EntryField ef) { return ef.GroupId == group.Id || ids.Contains(ef.GroupId); }))
            {
                // In the example above, entries with GroupId 5, 7 or 9 all get GroupId 3.
                field.GroupId = id;
            }

            group.Remove(false);
            // Only the save flag is set here; unlike OnDeleteGroup, no UpdateUI or entry reload
            // runs after the merge.
            Program.SaveKMD = true;
        }

        /// <summary>
        /// 判断是否确是有效的 TreeNode，如果是的话，则接收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewExGroup_DragEnter(object sender, DragEventArgs e)
        {
            object o = e.Data.GetData(typeof(TreeNode));
            if (o == null)
                e.Effect = DragDropEffects.None;
            else
                e.Effect = DragDropEffects.Move;
        }

        private void treeViewExGroup_DragOver(object sender, DragEventArgs e)
        {

        }


        /// <summary>
        /// Gtd mode ignores this menu item; Money mode forwards to the toolbar button handler with
        /// the same arguments.
        /// </summary>
        private void OnNewEntryInMenu(object sender, EventArgs e)
        {
            switch (configMainForm.UItype)
            {
                case UiType.Gtd:
                    break;
                case UiType.Money:
                    OnNewEntryButtonClick(sender, e);
                    break;
            }
        }



        private void OnEditEntry(object sender, EventArgs e)
        {
            EntryField field = GetSelectedEntry();
            if (field == null)
                return;

            // The old amount is kept so the bottom toolbar can take it out of its total and add
            // the new amount to its own, which differs when the sign changes.
            decimal oldMoney = field.Money;
            EntryForm form = new EntryForm();
            form.Init(field);

            if (DialogResult.OK == form.ShowDialog())
            {
                // For example, editing an amount of -30 to 45 calls (false, 30) and then (true,
                // 45). An amount of 0 counts as not greater than 0.
                UpdateToolBarBottom(oldMoney > 0, -oldMoney);
                UpdateToolBarBottom(form.GetField.Money > 0, form.GetField.Money);
                // Refreshes every object of the shared list, not just the edited row, and then
                // redraws the default chart.
                listViewEntry.RefreshObjects(entryField);
                UpdateChart(configChart.DefaultChart);
            }
        }

        /// <summary>
        /// 移除选中的记录
        /// </summary>
        private void OnDeleteEntry(object sender, EventArgs e)
        {
            switch (configMainForm.UItype)
            {
                case UiType.Gtd:
                    // Gtd mode removes gtdView's selected task without a confirmation prompt and
                    // without setting the save flag.
                    gtdView.RemoveTask(gtdView.SelectedTask);
                    break;
                case UiType.Money:
                    EntryField field = GetSelectedEntry();
                    if (field == null)
                        return;
                    // Subtracts the deleted amount from the bottom totals; the sign of the amount
                    // picks which total it counts toward. Transfers are not in the totals.
                    if (field.EntryType != KMDEntryType.Transfer)
                        UpdateToolBarBottom(field.Money > 0, -field.Money);

                    EntryField fieldRelation = null;
                    if (field.EntryType == KMDEntryType.Transfer)
                    {
                        //找出.Mark与.Id相等的Entry
                        fieldRelation = entryField.Find(delegate(EntryField f) { return f.Id.ToString() == field.Mark; });
                    }

                    // The partner is found before this entry is removed. For example, a transfer
                    // whose Mark is "12" also removes the entry with Id 12, if one exists.
                    field.Remove();
                    if (fieldRelation != null)
                        fieldRelation.Remove();

                    ShowEntryData();
                    Program.SaveKMD = true;

                    break;
            }//switch
        }

        /// <summary>
        /// Rebuilds the tag menu each time it opens. The first three items stay fixed: the add
        /// submenu at 0 and the delete submenu at 1. Every known tag is then appended after them.
        /// For example, with known tags food, travel and work and a selected entry tagged
        /// "food,work", the add submenu offers travel and the delete submenu offers food and work.
        /// </summary>
        private void Tags_DropDownOpening(object sender, EventArgs e)
        {
            List<string> tags = TagField.GetTagField;
            while (menuTags.DropDownItems.Count > 3)
                menuTags.DropDownItems.RemoveAt(3);

            foreach (string tagString in tags)
            {
                menuTags.DropDownItems.Add(tagString);
            }

            EntryField field = (EntryField)listViewEntry.SelectedObject;
            ToolStripMenuItem tsmAdd = (ToolStripMenuItem)menuTags.DropDownItems[0];
            ToolStripMenuItem tsmDelete = (ToolStripMenuItem)menuTags.DropDownItems[1];

            if (field == null)
            {
                tsmAdd.Enabled = false;
                tsmDelete.Enabled = false;
                // With no selection both submenus are disabled, and their old contents are left as
                // they were.
                return;
            }

            tsmAdd.Enabled = true;
            tsmDelete.Enabled = true;

            // RemoveEmptyEntries makes an empty columnTag give an empty list, so no blank tag is
            // listed.
            List<string> entryTags = new List<string>(field.columnTag.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            // The add submenu keeps its first two items, which AddTag_DropDownItemClicked treats
            // as the new-tag item and a separator.
            while (tsmAdd.DropDownItems.Count > 2)
                tsmAdd.DropDownItems.RemoveAt(2);

            foreach (string tagString in tags)
            {
                if (!entryTags.Contains(tagString))
                    tsmAdd.DropDownItems.Add(tagString);
            }
            tsmDelete.DropDownItems.Clear();
            foreach (string tagString in entryTags)
            {
                tsmDelete.DropDownItems.Add(tagString);
            }
        }

        private void Tags_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Clicks on the three fixed items are ignored; a tag item filters the list to entries
            // that carry that tag.
            if (menuTags.DropDownItems.IndexOf(e.ClickedItem) < 3)
                return;

            // Matches the clicked text exactly against the comma-split pieces with no trimming.
            // For example, "food,work" matches "work" but "food, work" does not. The list keeps
            // this filtered set until SetObjects is called again.
            listViewEntry.SetObjects(entryField.FindAll(delegate(EntryField ef) { return Array.IndexOf(ef.columnTag.Split(','), e.ClickedItem.Text) >= 0; }));
        }


        /// <summary>
        /// Runs from the add submenu, which Tags_DropDownOpening disables when no entry is
        /// selected, so a selected entry is assumed.
        /// </summary>
        private void AddTag_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem is ToolStripSeparator)
                return;

            EntryField field = (EntryField)listViewEntry.SelectedObject;

            // Split here keeps empty pieces, so an empty columnTag yields one empty string. That
            // empty string is why a leading comma can appear below.
            List<string> entryTags = new List<string>(field.columnTag.Split(','));
            List<string> newTags = new List<string>();

            if (e.ClickedItem.Name == "NewTag")
            {//新建标签
                TextForm form = new TextForm();
                form.Init(LanguageUtil.新增标记, LanguageUtil.支持多标记输入_请用逗号分隔, "");
                if (form.ShowDialog() != DialogResult.OK) return;
                if (form.GetText.Length == 0) return;

                List<string> knownTags = TagField.GetTagField;
                foreach (string part in form.GetText.Split(new Char[] { ',' }))
                {
                    // A space after a comma is not part of the tag.
                    string tag = part.Trim();
                    if (tag.Length == 0)
                        continue;//防止有两个逗号连在一次，或有一个逗号后面只有一个空格的问题

                    if (!knownTags.Contains(tag))//如果不存在，则表示不能和已有的匹配，否则先看field中是否有这个tag，不存在才能添加
                    {
                        newTags.Add(tag);
                        TagField.NewTag(tag);
                    }
                    else if (!entryTags.Contains(tag))
                        newTags.Add(tag);
                }
            }
            else
            {//添加已有的标签
                // Choosing a tag the entry already has changes nothing and skips the refresh.
                if (entryTags.Contains(e.ClickedItem.Text))
                    return;
                newTags.Add(e.ClickedItem.Text);
            }


            entryTags.AddRange(newTags);
            TagField.AddTag(newTags);

            //进行“，”的清除操作
            string joined = String.Join(",", entryTags.ToArray());
            // For example, an empty columnTag plus "food" joins to ",food" and is stored as
            // "food".
            field.columnTag = joined.StartsWith(",") ? joined.Remove(0, 1) : joined;




            listViewEntry.RefreshObject(listViewEntry.SelectedObject);
            // Only the Normal chart uses tags here, so other chart types are not redrawn.
            if (configChart.DefaultChart == ChartType.Normal)
                UpdateChart(ChartType.Normal);

            UpdateUI(UIState.DataHasBeenChanged);
        }


        private void DeleteTag_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Like AddTag, this relies on the submenu being disabled when nothing is selected.
            EntryField field = (EntryField)listViewEntry.SelectedObject;
            TagField.RemoveTag(e.ClickedItem.Text);
            // entryTags.Remove removes only the first match, so a tag that appears twice on the
            // entry keeps one copy.
            List<string> entryTags = new List<string>(field.columnTag.Split(new Char[] { ',' }));

            entryTags.Remove(e.ClickedItem.Text);
            field.columnTag = string.Join(",", entryTags.ToArray());

            listViewEntry.RefreshObject(listViewEntry.SelectedObject);
            if (configChart.DefaultChart == ChartType.Normal)
                UpdateChart(ChartType.Normal);

            UpdateUI(UIState.DataHasBeenChanged);
        }


        /// <summary>
        /// 移除提醒日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRemoveAlertDate(object sender, EventArgs e)
        {
            // Assumes a selected entry; setting AlertDate to null clears the reminder date.
            EntryField field = (EntryField)listViewEntry.SelectedObject;
            field.AlertDate = null;
            listViewEntry.RefreshObject(listViewEntry.SelectedObject);
            UpdateUI(UIState.DataHasBeenChanged);
        }


        private void OnShowHideForm(object sender, EventArgs e)
        {
            ChangeMainFormStatus();
        }


        private void adsenseTimer_Tick(object sender, EventArgs e)
        {
            // With fewer than two items there is nothing to rotate, and the caption is left
            // unchanged.
            if (toolMenuAdsense.DropDownItems.Count < 2)
                return;

            ToolStripItem item = toolMenuAdsense.DropDownItems[toolMenuAdsense.DropDownItems.Count - 1];
            toolMenuAdsense.DropDownItems.Insert(0, item);

            // The menu's caption and Tag are taken from the item just moved to the front.
            toolMenuAdsense.Text = toolMenuAdsense.DropDownItems[0].Text;
            toolMenuAdsense.Tag = item.Tag;
        }


        private void radioButtonMode_Click(object sender, EventArgs e)
        {

        }

        private void radioButtonDate_Click(object sender, EventArgs e)
        {

        }
    }
}

// Stand-in for the ObjectListView library (BrightIdeasSoftware): a ListView that shows a list of
// model objects, one row each, with sorting, grouping, filtering, cell editing and a hot item
// overlay. Only what KeepMoney uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour
        {
            None,
            Submenu
        }

        public enum CellEditActivateMode
        {
            None,
            DoubleClick
        }

        IEnumerable objects;
        IModelFilter modelFilter;
        bool useHotItem;
        OLVListItem hotItem;
        Control overlayBox;
        TextBox editor;
        OLVListItem editItem;
        OLVColumn editColumn;
        Font linkFont;

        public ObjectListView()
        {
            AllColumns = new List<OLVColumn>();
            OwnerDraw = true;
        }

        public event CellEditEventHandler CellEditStarting;
        public event CellEditEventHandler CellEditFinishing;
        public event EventHandler<CellClickEventArgs> CellClick;
        public event EventHandler<CellRightClickEventArgs> CellRightClick;
        public event EventHandler<SubItemCheckingEventArgs> SubItemChecking;
        public event EventHandler<IsHyperlinkEventArgs> IsHyperlink;
        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;

        // Kept as set; only their names matter to the program.
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowFilterMenuOnRightClick { get; set; }
        public bool UseCellFormatEvents { get; set; }
        public bool UseFiltering { get; set; }
        public bool UseTranslucentHotItem { get; set; }
        public bool UseTranslucentSelection { get; set; }

        /// <summary>
        /// AllColumns is never read here: rows are filled from Columns alone, and no column-choice
        /// menu is built from it as the library does.
        /// </summary>
        public List<OLVColumn> AllColumns { get; private set; }
        public CellEditActivateMode CellEditActivation { get; set; }
        public bool UseAlternatingBackColors { get; set; }
        public Color AlternateRowBackColor { get; set; }
        /// <summary>Renderer of the columns that have none of their own.</summary>
        public BaseRenderer DefaultRenderer { get; set; }
        public HotItemStyle HotItemStyle { get; set; }
        /// <summary>Rows are sorted by this column's value when BuildList runs.</summary>
        public OLVColumn PrimarySortColumn { get; set; }

        /// <summary>
        /// Order of the sort by PrimarySortColumn (None means ascending). It hides the ListView's
        /// own Sorting, which would sort the rows by their first cell text.
        /// </summary>
        public new SortOrder Sorting { get; set; }

        /// <summary>The collection last given to SetObjects (null after ClearObjects).</summary>
        public IEnumerable Objects
        {
            get { return objects; }
            set { SetObjects(value); }
        }

        public IModelFilter ModelFilter
        {
            get { return modelFilter; }
            set
            {
                modelFilter = value;
                BuildList();
            }
        }

        public bool UseHotItem
        {
            get { return useHotItem; }
            set
            {
                useHotItem = value;
                if (!value)
                    SetHotItem(null, Point.Empty);
            }
        }

        public OLVListItem SelectedItem
        {
            get { return SelectedItems.Count == 0 ? null : SelectedItems[0] as OLVListItem; }
            set
            {
                SelectedItems.Clear();
                if (value == null)
                    return;
                value.Selected = true;
                value.Focused = true;
            }
        }

        public object SelectedObject
        {
            get { return SelectedItem == null ? null : SelectedItem.RowObject; }
        }

        public void SetObjects(IEnumerable collection)
        {
            objects = collection;
            BuildList();
        }

        public void ClearObjects()
        {
            SetObjects(null);
        }

        public int GetItemCount()
        {
            return Items.Count;
        }

        public OLVListItem GetItem(int index)
        {
            return (OLVListItem)Items[index];
        }

        public OLVColumn GetColumn(int index)
        {
            return (OLVColumn)Columns[index];
        }

        /// <summary>
        /// Rebuilds the rows from Objects: filtered by ModelFilter, sorted by PrimarySortColumn
        /// (stable) and, with ShowGroups, grouped by that column's text.
        /// </summary>
        public void BuildList()
        {
            FinishEdit(false);
            SetHotItem(null, Point.Empty);
            object selected = SelectedObject;
            IEnumerable<object> rows = objects == null ? new object[0] : objects.Cast<object>();
            if (modelFilter != null)
                rows = rows.Where(modelFilter.Filter);
            OLVColumn sortColumn = PrimarySortColumn != null && Columns.Contains(PrimarySortColumn) ? PrimarySortColumn : null;
            if (sortColumn != null)
            {
                Comparer<object> comparer = Comparer<object>.Create(CompareValues);
                rows = Sorting == SortOrder.Descending ? rows.OrderByDescending(sortColumn.GetValue, comparer) : rows.OrderBy(sortColumn.GetValue, comparer);
            }

            BeginUpdate();
            Items.Clear();
            Groups.Clear();
            Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (object row in rows)
            {
                OLVListItem item = new OLVListItem(row);
                FillItem(item);
                if (ShowGroups && sortColumn != null)
                {
                    string key = sortColumn.GetStringValue(row);
                    ListViewGroup group;
                    if (!groups.TryGetValue(key, out group))
                    {
                        groups[key] = group = new ListViewGroup(key, key);
                        Groups.Add(group);
                    }
                    item.Group = group;
                }
                items.Add(item);
            }
            Items.AddRange(items.ToArray());
            foreach (OLVListItem item in items)
                if (selected != null && item.RowObject == selected)
                    item.Selected = true;
            EndUpdate();
            Invalidate(true);
        }

        static int CompareValues(object x, object y)
        {
            if (x == null || y == null)
                return x == null ? (y == null ? 0 : -1) : 1;
            if (x.GetType() == y.GetType() && x is IComparable)
                return ((IComparable)x).CompareTo(y);
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }

        void FillItem(OLVListItem item)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                OLVColumn column = Columns[i] as OLVColumn;
                string text = column == null ? string.Empty : column.GetStringValue(item.RowObject);
                if (i == 0)
                    item.Text = text;
                else if (i < item.SubItems.Count)
                    item.SubItems[i].Text = text;
                else
                    item.SubItems.Add(text);
                // As in the library, each hyperlink cell asks whether it is a link when it is filled.
                if (column != null && column.Hyperlink && IsHyperlink != null)
                    IsHyperlink(this, new IsHyperlinkEventArgs(text));
            }
        }

        /// <summary>Shows again the current values of the rows of the given objects.</summary>
        public void RefreshObjects(IList modelObjects)
        {
            HashSet<object> set = new HashSet<object>(modelObjects.Cast<object>());
            foreach (OLVListItem item in Items)
                if (set.Contains(item.RowObject))
                    FillItem(item);
            Invalidate(true);
        }

        public void RefreshObject(object modelObject)
        {
            RefreshObjects(new object[] { modelObject });
        }

        /// <summary>Sorts by the clicked column; a second click on it reverses the order.</summary>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            OLVColumn column = Columns[e.Column] as OLVColumn;
            if (column == null)
                return;
            // A click on a column other than PrimarySortColumn keeps the current order, so
            // Descending stays Descending, unlike the library, which sorts a newly clicked column
            // ascending.
            if (column == PrimarySortColumn)
                Sorting = Sorting == SortOrder.Descending ? SortOrder.Ascending : SortOrder.Descending;
            else if (Sorting == SortOrder.None)
                Sorting = SortOrder.Ascending;
            PrimarySortColumn = column;
            BuildList();
        }

        /// <summary>The row and column under p, with the cell's bounds.</summary>
        OLVListItem HitCell(Point p, out OLVColumn column, out Rectangle cell)
        {
            column = null;
            cell = Rectangle.Empty;
            OLVListItem item = GetItemAt(p.X, p.Y) as OLVListItem;
            if (item == null)
                return null;
            Rectangle row = item.GetBounds(ItemBoundsPortion.Entire);
            int x = row.X;
            foreach (ColumnHeader ch in Columns.Cast<ColumnHeader>().OrderBy(c => c.DisplayIndex))
            {
                if (p.X >= x && p.X < x + ch.Width)
                {
                    column = ch as OLVColumn;
                    cell = new Rectangle(x, row.Y, ch.Width, row.Height);
                    break;
                }
                x += ch.Width;
            }
            return item;
        }

        static Rectangle CheckBoxBounds(Rectangle cell)
        {
            int size = Math.Min(13, cell.Height - 2);
            return new Rectangle(cell.X + (cell.Width - size) / 2, cell.Y + (cell.Height - size) / 2, size, size);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            FinishEdit(true);
            base.OnMouseDown(e);
            OLVColumn column;
            Rectangle cell;
            OLVListItem item = HitCell(e.Location, out column, out cell);
            if (e.Button == MouseButtons.Right)
            {
                // CellRightClick gets arguments with no row, column or model, and nothing set on
                // them is read afterwards, so a menu placed in them is not shown, unlike the
                // library, whose arguments name the clicked cell and whose menu it shows.
                if (CellRightClick != null)
                    CellRightClick(this, new CellRightClickEventArgs());
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;
            if (CellClick != null)
                CellClick(this, new CellClickEventArgs(item));
            if (item == null || column == null || e.Clicks > 1)
                return;
            if (column.CheckBoxes && CheckBoxBounds(cell).Contains(e.Location))
                ToggleCheckBox(item, column);
            else if (column.Hyperlink && HyperlinkClicked != null)
            {
                // Raised after the click is done, as the handler may open a window.
                HyperlinkClickedEventArgs args = new HyperlinkClickedEventArgs(column.GetStringValue(item.RowObject));
                // Nothing is opened after the handler returns, unlike the library, which opens the
                // link itself unless the handler marks the click handled.
                BeginInvoke((MethodInvoker)delegate { HyperlinkClicked(this, args); });
            }
        }

        void ToggleCheckBox(OLVListItem item, OLVColumn column)
        {
            object row = item.RowObject;
            bool isChecked = true.Equals(column.GetValue(row));
            SubItemCheckingEventArgs args = new SubItemCheckingEventArgs(row, isChecked ? CheckState.Unchecked : CheckState.Checked);
            if (SubItemChecking != null)
                SubItemChecking(this, args);
            if (args.Canceled)
                return;
            column.PutValue(row, args.NewValue == CheckState.Checked);
            RefreshObject(row);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (CellEditActivation != CellEditActivateMode.DoubleClick || e.Button != MouseButtons.Left)
                return;
            OLVColumn column;
            Rectangle cell;
            OLVListItem item = HitCell(e.Location, out column, out cell);
            if (item != null && column != null && !column.CheckBoxes)
                StartEdit(item, column, cell);
        }

        /// <summary>Opens a text box over the cell unless CellEditStarting cancels.</summary>
        void StartEdit(OLVListItem item, OLVColumn column, Rectangle cell)
        {
            FinishEdit(true);
            if (Parent == null)
                return;
            CellEditEventArgs args = new CellEditEventArgs(column, item.RowObject, column.GetValue(item.RowObject));
            if (CellEditStarting != null)
                CellEditStarting(this, args);
            if (args.Cancel)
                return;
            SetHotItem(null, Point.Empty);
            editItem = item;
            editColumn = column;
            // Every column is edited in a plain TextBox, unlike the library, which picks an editor
            // by the value's type, for example a date picker for dates.
            TextBox box = editor = new TextBox();
            box.BorderStyle = BorderStyle.FixedSingle;
            box.Font = Font;
            box.TextAlign = column.TextAlign;
            box.Text = column.GetStringValue(item.RowObject);
            box.KeyDown += delegate(object s, KeyEventArgs k)
            {
                if (k.KeyCode == Keys.Enter || k.KeyCode == Keys.Escape)
                {
                    k.SuppressKeyPress = true;
                    FinishEdit(k.KeyCode == Keys.Enter);
                }
            };
            box.Leave += delegate { FinishEdit(true); };
            ShowOver(box, cell);
            box.Focus();
            box.SelectAll();
        }

        /// <summary>
        /// Closes the editor. On commit CellEditFinishing gets the entered value and, unless it
        /// cancels, the value is written to the row object's property.
        /// </summary>
        void FinishEdit(bool commit)
        {
            TextBox box = editor;
            if (box == null)
                return;
            editor = null;
            // A cancelled edit (Escape, a rebuild or hiding the list) raises no CellEditFinishing
            // here, unlike the library, which raises it with Cancel set.
            if (commit)
            {
                object row = editItem.RowObject;
                CellEditEventArgs args = new CellEditEventArgs(editColumn, row, editColumn.GetValue(row));
                args.NewValue = box.Text;
                System.Reflection.PropertyInfo pi = editColumn.GetProperty(row);
                try
                {
                    if (pi != null)
                        args.NewValue = OLVColumn.ConvertTo(box.Text, pi.PropertyType);
                }
                catch (Exception)
                {
                    // Left as the text typed; the handler decides.
                }
                if (CellEditFinishing != null)
                    CellEditFinishing(this, args);
                if (!args.Cancel)
                {
                    editColumn.PutValue(row, args.NewValue);
                    RefreshObject(row);
                }
            }
            if (box.Focused)
                Focus();
            box.Visible = false;
            BeginInvoke((MethodInvoker)box.Dispose);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (useHotItem && editor == null && HotItemStyle != null && HotItemStyle.Overlay != null)
                SetHotItem(GetItemAt(e.X, e.Y) as OLVListItem, e.Location);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
            {
                FinishEdit(false);
                SetHotItem(null, Point.Empty);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (overlayBox == null || !overlayBox.RectangleToScreen(overlayBox.ClientRectangle).Contains(Control.MousePosition))
                SetHotItem(null, Point.Empty);
        }

        /// <summary>
        /// Shows the hot item overlay for item in a box below its row (above it near the
        /// bottom), beside the mouse; null hides it.
        /// </summary>
        void SetHotItem(OLVListItem item, Point mouse)
        {
            if (item == hotItem)
                return;
            hotItem = item;
            if (item == null || HotItemStyle == null || HotItemStyle.Overlay == null)
            {
                if (overlayBox != null)
                    overlayBox.Visible = false;
                return;
            }
            if (overlayBox == null)
                overlayBox = new OverlayBox(this);
            Size size = HotItemStyle.Overlay.Size;
            Rectangle row = item.GetBounds(ItemBoundsPortion.Entire);
            int x = Math.Max(0, Math.Min(mouse.X + 16, ClientSize.Width - size.Width));
            int y = row.Bottom + 2;
            if (y + size.Height > ClientSize.Height)
                y = Math.Max(0, row.Top - size.Height - 2);
            ShowOver(overlayBox, new Rectangle(x, y, size.Width, size.Height));
            overlayBox.Visible = true;
            overlayBox.Invalidate();
        }

        /// <summary>
        /// Places c over the list at bounds (list coordinates). It goes into the list's parent, as
        /// Mono hides some children of a ListView behind its rows.
        /// </summary>
        void ShowOver(Control c, Rectangle bounds)
        {
            if (Parent == null)
                return;
            if (c.Parent != Parent)
                Parent.Controls.Add(c);
            c.Bounds = Parent.RectangleToClient(RectangleToScreen(bounds));
            c.BringToFront();
        }

        /// <summary>The box the hot item overlay draws in.</summary>
        class OverlayBox : Control
        {
            readonly ObjectListView olv;

            public OverlayBox(ObjectListView olv)
            {
                this.olv = olv;
                DoubleBuffered = true;
                TabStop = false;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                if (olv.hotItem != null && olv.HotItemStyle != null && olv.HotItemStyle.Overlay != null)
                    olv.HotItemStyle.Overlay.Draw(olv, olv.hotItem, e.Graphics, ClientRectangle);
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                if (!olv.ClientRectangle.Contains(olv.PointToClient(Control.MousePosition)))
                    olv.SetHotItem(null, Point.Empty);
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            OLVColumn column = e.Header as OLVColumn;
            HorizontalAlignment align = column == null ? e.Header.TextAlign : column.HeaderTextAlign;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis |
                (align == HorizontalAlignment.Right ? TextFormatFlags.Right : align == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, e.Bounds, ForeColor, flags);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Details rows are drawn cell by cell in OnDrawSubItem.
            e.DrawDefault = View != View.Details;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            OLVListItem item = e.Item as OLVListItem;
            OLVColumn column = e.Header as OLVColumn;
            Rectangle r = e.Bounds;
            bool selected = e.Item.Selected;
            Color back = selected ? SystemColors.Highlight :
                UseAlternatingBackColors && e.ItemIndex % 2 == 1 ? AlternateRowBackColor : e.Item.BackColor;
            Color fore = selected ? SystemColors.HighlightText : e.Item.ForeColor;
            using (SolidBrush brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, r);
            if (item == null || column == null)
                TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, r, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            else if (column.CheckBoxes)
                ControlPaint.DrawCheckBox(e.Graphics, CheckBoxBounds(r),
                    true.Equals(column.GetValue(item.RowObject)) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
            else if (column.Hyperlink)
            {
                // Every cell of a Hyperlink column is drawn as a link, whatever the IsHyperlink
                // handler set on its arguments, unlike the library, which draws a cell as a link
                // only when the handler leaves it a URL.
                if (linkFont == null || !linkFont.FontFamily.Equals(Font.FontFamily) || linkFont.Size != Font.Size)
                    linkFont = new Font(Font, FontStyle.Underline);
                new BaseRenderer().DrawText(e.Graphics, r, e.SubItem.Text, linkFont, selected ? fore : Color.Blue, column.TextAlign);
            }
            else
                (column.Renderer ?? DefaultRenderer ?? new BaseRenderer()).DrawText(e.Graphics, r, e.SubItem.Text, Font, fore, column.TextAlign);

            // The decoration goes over the whole row, after its last cell.
            if (item != null && item.Decoration != null && e.ColumnIndex == Columns.Count - 1)
                item.Decoration.Draw(this, e.Graphics, item.GetBounds(ItemBoundsPortion.Entire));
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// An ObjectListView whose rows come from DataSource (any IEnumerable).
    /// </summary>
    public class DataListView : ObjectListView
    {
        object dataSource;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                // A source that is not an IEnumerable, such as a DataTable, gives an empty list
                // here, and no columns are made from it, unlike the library, which lists a table's
                // rows and can generate its columns.
                SetObjects(value as IEnumerable);
            }
        }
    }
}

// Stand-in for the ObjectListView library (BrightIdeasSoftware): columns, list items, row
// decoration, filter, renderers, hot item overlay and event arguments. Only what KeepMoney uses.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A column that shows the property (or field) named by AspectName of each row object.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        HorizontalAlignment? headerTextAlign;

        public OLVColumn()
        {
            Searchable = true;
        }

        public OLVColumn(string title, string aspectName) : this()
        {
            Text = title;
            AspectName = aspectName;
        }

        public string AspectName { get; set; }
        public bool Hyperlink { get; set; }
        public bool IsTileViewColumn { get; set; }
        public bool CheckBoxes { get; set; }
        public bool Searchable { get; set; }
        public BaseRenderer Renderer { get; set; }

        /// <summary>Header alignment; follows TextAlign until set.</summary>
        public HorizontalAlignment HeaderTextAlign
        {
            get { return headerTextAlign ?? TextAlign; }
            set { headerTextAlign = value; }
        }

        public PropertyInfo GetProperty(object row)
        {
            return row == null || string.IsNullOrEmpty(AspectName) ? null : row.GetType().GetProperty(AspectName);
        }

        public object GetValue(object row)
        {
            PropertyInfo pi = GetProperty(row);
            if (pi != null)
                return pi.GetValue(row, null);
            FieldInfo fi = row == null || string.IsNullOrEmpty(AspectName) ? null : row.GetType().GetField(AspectName);
            return fi == null ? null : fi.GetValue(row);
        }

        public string GetStringValue(object row)
        {
            object value = GetValue(row);
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>Writes a value to the aspect property, converted to its type; false if it cannot.</summary>
        public bool PutValue(object row, object value)
        {
            PropertyInfo pi = GetProperty(row);
            if (pi == null || !pi.CanWrite)
                return false;
            try
            {
                pi.SetValue(row, ConvertTo(value, pi.PropertyType), null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static object ConvertTo(object value, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || t.IsInstanceOfType(value))
                return value;
            return Convert.ChangeType(value, t);
        }
    }

    /// <summary>
    /// A row of the list; RowObject is the model shown.
    /// </summary>
    public class OLVListItem : ListViewItem
    {
        TextDecoration decoration;

        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }

        /// <summary>Text drawn over the row.</summary>
        public TextDecoration Decoration
        {
            get { return decoration; }
            set
            {
                decoration = value;
                if (ListView != null)
                    ListView.Invalidate(true);
            }
        }
    }

    /// <summary>
    /// A text drawn over a row, placed by Alignment and turned by Rotation degrees.
    /// </summary>
    public class TextDecoration
    {
        public TextDecoration(string text, int transparency)
        {
            Text = text;
            Transparency = transparency;
            Alignment = ContentAlignment.MiddleCenter;
            TextColor = Color.Black;
        }

        public string Text { get; set; }
        /// <summary>Alpha of the text, 0 (invisible) to 255 (opaque).</summary>
        public int Transparency { get; set; }
        public ContentAlignment Alignment { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public int Rotation { get; set; }

        public virtual void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
            Font font = Font ?? olv.Font;
            SizeF size = g.MeasureString(Text, font);
            int a = (int)Alignment;
            // ContentAlignment: bits 0,4,8 are left, 1,5,9 centre, 2,6,10 right; each group of 4 bits is a row.
            float x = (a & 0x111) != 0 ? r.Left + size.Width / 2 : (a & 0x444) != 0 ? r.Right - size.Width / 2 : r.Left + r.Width / 2f;
            float y = a < 0x10 ? r.Top + size.Height / 2 : a >= 0x100 ? r.Bottom - size.Height / 2 : r.Top + r.Height / 2f;
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(x, y);
            g.RotateTransform(Rotation);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(Math.Max(0, Math.Min(255, Transparency)), TextColor)))
                g.DrawString(Text, font, brush, -size.Width / 2, -size.Height / 2);
            g.Restore(state);
        }
    }

    /// <summary>Decides which row objects the list shows.</summary>
    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    /// <summary>
    /// Keeps the rows where a searchable column's text contains Text (case ignored).
    /// </summary>
    public class TextMatchFilter : IModelFilter
    {
        public TextMatchFilter(ObjectListView olv, string text)
        {
            ListView = olv;
            Text = text;
        }

        public ObjectListView ListView { get; private set; }
        public string Text { get; private set; }

        public static TextMatchFilter Contains(ObjectListView olv, string text)
        {
            return new TextMatchFilter(olv, text);
        }

        public int IndexOf(string s)
        {
            return string.IsNullOrEmpty(Text) || s == null ? -1 : s.IndexOf(Text, StringComparison.CurrentCultureIgnoreCase);
        }

        public bool Filter(object modelObject)
        {
            foreach (ColumnHeader ch in ListView.Columns)
            {
                OLVColumn column = ch as OLVColumn;
                if (column != null && column.Searchable && IndexOf(column.GetStringValue(modelObject)) >= 0)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Draws a cell's text.
    /// </summary>
    public class BaseRenderer
    {
        protected const TextFormatFlags BaseFlags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine |
            TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis;

        protected static TextFormatFlags AlignFlags(HorizontalAlignment align)
        {
            return align == HorizontalAlignment.Right ? TextFormatFlags.Right :
                align == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
        }

        public virtual void DrawText(Graphics g, Rectangle r, string text, Font font, Color color, HorizontalAlignment align)
        {
            r.Inflate(-3, 0);
            TextRenderer.DrawText(g, text, font, r, color, BaseFlags | AlignFlags(align));
        }
    }

    /// <summary>
    /// Draws a cell's text with the part matching Filter marked.
    /// </summary>
    public class HighlightTextRenderer : BaseRenderer
    {
        public HighlightTextRenderer(TextMatchFilter filter)
        {
            Filter = filter;
        }

        public TextMatchFilter Filter { get; set; }

        public override void DrawText(Graphics g, Rectangle r, string text, Font font, Color color, HorizontalAlignment align)
        {
            int index = Filter == null ? -1 : Filter.IndexOf(text);
            if (index >= 0)
            {
                Rectangle inner = Rectangle.Inflate(r, -3, 0);
                int whole = TextRenderer.MeasureText(g, text, font, inner.Size, BaseFlags).Width;
                int left = align == HorizontalAlignment.Right ? inner.Right - whole :
                    align == HorizontalAlignment.Center ? inner.Left + (inner.Width - whole) / 2 : inner.Left;
                int before = index == 0 ? 0 : TextRenderer.MeasureText(g, text.Substring(0, index), font, inner.Size, BaseFlags).Width;
                int width = TextRenderer.MeasureText(g, text.Substring(index, Filter.Text.Length), font, inner.Size, BaseFlags).Width;
                Rectangle mark = Rectangle.Intersect(new Rectangle(left + before, r.Top + 1, width, r.Height - 2), inner);
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.Gold)))
                    g.FillRectangle(brush, mark);
            }
            base.DrawText(g, r, text, font, color, align);
        }
    }

    /// <summary>
    /// What the list shows for the row under the mouse.
    /// </summary>
    public class HotItemStyle
    {
        public AbstractOverlay Overlay { get; set; }
    }

    /// <summary>
    /// Drawn in a box of Size next to the row under the mouse. Draw gets the list, that row
    /// (item.RowObject is its model), the graphics and the box.
    /// </summary>
    public abstract class AbstractOverlay
    {
        protected AbstractOverlay()
        {
            Size = new Size(260, 120);
        }

        public Size Size { get; set; }

        public abstract void Draw(ObjectListView olv, OLVListItem item, Graphics g, Rectangle r);
    }

    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public class CellEditEventArgs : EventArgs
    {
        public CellEditEventArgs(OLVColumn column, object rowObject, object value)
        {
            Column = column;
            RowObject = rowObject;
            Value = value;
            NewValue = value;
        }

        public bool Cancel { get; set; }
        public OLVColumn Column { get; private set; }
        public object RowObject { get; private set; }
        /// <summary>The value before editing.</summary>
        public object Value { get; private set; }
        /// <summary>The value entered, converted to the property's type when possible.</summary>
        public object NewValue { get; set; }
    }

    /// <summary>A left click on the list; Item is null outside the rows.</summary>
    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(OLVListItem item)
        {
            Item = item;
        }

        public OLVListItem Item { get; private set; }
    }

    public class CellRightClickEventArgs : EventArgs
    {
    }

    public class SubItemCheckingEventArgs : EventArgs
    {
        public SubItemCheckingEventArgs(object rowObject, CheckState newValue)
        {
            RowObject = rowObject;
            NewValue = newValue;
        }

        public bool Canceled { get; set; }
        public object RowObject { get; private set; }
        public CheckState NewValue { get; set; }
    }

    /// <summary>Raised when a hyperlink cell is filled; Url starts as the cell text.</summary>
    public class IsHyperlinkEventArgs : EventArgs
    {
        public IsHyperlinkEventArgs(string text)
        {
            Text = text;
            Url = text;
        }

        public string Text { get; private set; }
        public string Url { get; set; }
    }

    /// <summary>Raised when a hyperlink cell is clicked; Url is the cell text.</summary>
    public class HyperlinkClickedEventArgs : EventArgs
    {
        public HyperlinkClickedEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; set; }
    }
}

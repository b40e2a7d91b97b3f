/*
 * Draws a scrollable list of checkable, coloured items into an off-screen bitmap, copies it to the
 * control, and offers an inline text box for renaming an item. Repaint2 sizes and clears the
 * bitmap and calls PaintWidget, which draws the rows and measures the row height and the total
 * list height. Paint2 then copies the bitmap shifted up by ScrollValue rows. Mouse clicks hit-test
 * those same rows to toggle a check box or change the selection, and a double click opens
 * EditLabel. CommitEdit closes any open edit before a resize, a scroll or a click, and changes are
 * reported through three events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.IO;
using ELLADOR.KeepMoney.Data;

namespace ELLADOR.KeepMoney.UI
{
    /// <summary>
    /// ListView显示的内容
    /// </summary>
    internal class Detail : System.Windows.Forms.Control
    {
        /// <summary>
        /// Off-screen image of the whole list, at least as tall as the control; it is rebuilt
        /// whenever its size no longer matches Height2 or the client width.
        /// </summary>
        private Bitmap _offBmp = null;
        private ListViewItemGtd selected = null;
        /// <summary>
        /// Scroll position counted in rows, not pixels; every drawing and hit-test offset
        /// multiplies it by heightItem.
        /// </summary>
        private int scrollValue = 0;
        /// <summary>
        /// Chooses between the blue and the grey style for the selected row.
        /// </summary>
        private bool isFocused = true;
        private System.EventHandler selectedChangedHandler;
        private ItemHandler afterLabelEditHandler;
        private ItemHandler checkedChangedHandler;
        /// <summary>
        /// The pen and brush are created once and have their colour reassigned before each use
        /// during painting.
        /// </summary>
        private Pen pen1;
        private SolidBrush sb1;
        private Image imgcheck;
        private Image imguncheck;
        private ArrayList items;
        /// <summary>
        /// Reused two ways. Inside PaintWidget's row loop it holds the top of the current row;
        /// after PaintWidget it holds the total list height, which Height2 reads.
        /// </summary>
        private int heightList;
        /// <summary>
        /// Row height in pixels, set by PaintWidget from the font height; it stays zero until the
        /// first paint, so until then no click can hit a row.
        /// </summary>
        private int heightItem;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Last key seen by KeyDown; KeyPress reads it because its own arguments carry only the
        /// character.
        /// </summary>
        private Keys keyPressed;
        private System.ComponentModel.IContainer components = null;

        internal Detail()
        {
            // The control paints every pixel itself, so Opaque skips background erasing;
            // ResizeRedraw is off because Content_Resize repaints through Repaint2 instead.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserMouse, true);
            this.SetStyle(ControlStyles.ResizeRedraw, false);
            this.SetStyle(ControlStyles.Opaque, true);
            InitializeComponent();
            // The position and size set here are replaced by EditLabel each time an edit opens.
            textBox1.AutoSize = false;
            textBox1.Location = new Point(40, 48);
            textBox1.Size = new Size(80, 64);
            pen1 = new Pen(Color.Empty);
            sb1 = new SolidBrush(Color.Empty);
            // The list starts empty, and the Items setter never replaces it with null.
            items = new ArrayList();
            imgcheck = Properties.Resources._checked;
            imguncheck = Properties.Resources._unchecked;
        }

        //控件大小变化重绘
        private void Content_Resize(object sender, System.EventArgs e)
        {
            // The edit is committed first so that the text box is not left over a row that moves
            // after the resize.
            CommitEdit();
            Repaint2();
        }

        //鼠标左击选择节点
        private void Content_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            CommitEdit();
            int row = 0;
            foreach (ListViewItemGtd item in items)
            {
                // The click's Y is converted to list coordinates by adding the scrolled-off
                // pixels, e.g. heightItem 23, scrollValue 2 and Y 10 give 56, which falls in row 2
                // (46 to 68).
                int top = heightItem * row;
                if (e.Y + scrollValue * heightItem >= top && e.Y + scrollValue * heightItem < top + heightItem)
                {
                    // The leftmost 23 pixels are the check-box column, matching the column width
                    // used in PaintWidget.
                    if (e.X < 23)
                    {
                        item.Checked = !item.Checked;
                        CheckedChanged(item);
                    }
                    else
                    {
                        selected = item;
                        SelectedChanged(this, null);
                        // A double click selects the row first, so EditLabel opens on the clicked
                        // item.
                        if (e.Clicks == 2)
                        {
                            EditLabel();
                        }
                    }
                    Repaint2();
                }
                // The loop goes on past a hit, but rows do not overlap, so at most one row
                // matches.
                row++;
            }
        }

        //重绘
        private void Content_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The bitmap is drawn shifted up by the scrolled-off pixels; any strip left below its
            // bottom edge is filled white.
            e.Graphics.DrawImage(_offBmp, 0, -(this.scrollValue * heightItem));
            if (-(this.scrollValue * heightItem) + _offBmp.Height < this.ClientRectangle.Height)
            {
                sb1.Color = Color.FromArgb(255, 255, 255, 255);
                e.Graphics.FillRectangle(sb1, new Rectangle(0, -(this.scrollValue * heightItem) + _offBmp.Height, ClientRectangle.Width,
                    ClientRectangle.Height - (-(this.scrollValue * heightItem) + _offBmp.Height)));
            }
        }

        private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            keyPressed = e.KeyCode;
        }

        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Escape restores the old text so CommitEdit finds no change and raises no
            // AfterLabelEdit. Enter commits. Handled stops the multiline box from taking the key;
            // other keys pass through as typing.
            switch (keyPressed)
            {
                case Keys.Escape:
                    textBox1.Text = Selected.Text;
                    CommitEdit();
                    e.Handled = true;
                    return;
                case Keys.Enter:
                    break;
                default:
                    return; 
            }
            CommitEdit();
            e.Handled = true;
        }

        private void textBox1_Leave(object sender, System.EventArgs e)
        {
            CommitEdit();
        }

        private Image GetResourceImage(string name)
        {
            Assembly assembly = Assembly.GetCallingAssembly();
            Stream stream = assembly.GetManifestResourceStream("ELLADOR.Controls.ListView." + name);
            return Image.FromStream(stream);
        }

        //双缓冲呈现区域控件的高度
        private int Height2()
        {
            if (ClientRectangle.Height > heightList) return ClientRectangle.Height;
            else return heightList;
        }

        //重新整理双缓冲绘制区域
        private void Repaint2()
        {
            // A zero-sized control would produce a zero-sized bitmap, so painting is skipped.
            if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1) return;
            if (_offBmp ==null || _offBmp.Height != Height2() || _offBmp.Width != ClientRectangle.Width)
            {
                if (_offBmp != null) _offBmp.Dispose();
                _offBmp = new Bitmap(ClientRectangle.Width, Height2());
            }
            Graphics g = Graphics.FromImage(_offBmp);
            g.Clear(Color.White);
            // PaintWidget updates heightList, so the bitmap may now have the wrong height; Paint2
            // detects this and calls Repaint2 again, which reallocates it to the new height.
            PaintWidget(g);
            g.Dispose();
            Paint2();
        }

        //呈现双缓冲区域的全部
        private void Paint2()
        {
            if (_offBmp == null ||_offBmp.Height != Height2() || _offBmp.Width != ClientRectangle.Width)
            {
                Repaint2();
            }
            else
            {
                if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1) return;
                {
                    // Draws straight onto the window handle, so the control updates immediately,
                    // outside any Paint event.
                    Graphics g = Graphics.FromHwnd(this.Handle);
                    g.DrawImage(_offBmp, 0, -(scrollValue * heightItem));
                    if (-(this.scrollValue * heightItem) + _offBmp.Height < this.ClientRectangle.Height)
                    {
                        sb1.Color = Color.FromArgb(255, 255, 255, 255);
                        g.FillRectangle(sb1, new Rectangle(0, -(this.scrollValue * heightItem) + _offBmp.Height, ClientRectangle.Width,
                            ClientRectangle.Height - (-(this.scrollValue * heightItem) + _offBmp.Height)));
                    }
                    g.Dispose();
                }
            }
        }

        /// <summary>
        /// Fills rect1 one horizontal line at a time, interpolating each ARGB channel from color1
        /// on the top line to color2 on the bottom line with integer arithmetic; e.g. height 3 with
        /// alpha 183 to 80 gives 183, 131, 80.
        /// </summary>
        private void DrawFillVGradient(Graphics g_, Rectangle rect1, Color color1, Color color2)
        {
            int aa, rr, gg, bb;
            for (int i = 0; i < rect1.Height; i++)
            {
                aa = color2.A + (rect1.Height - 1 - i) * (color1.A - color2.A) / (rect1.Height - 1);
                rr = color2.R + (rect1.Height - 1 - i) * (color1.R - color2.R) / (rect1.Height - 1);
                gg = color2.G + (rect1.Height - 1 - i) * (color1.G - color2.G) / (rect1.Height - 1);
                bb = color2.B + (rect1.Height - 1 - i) * (color1.B - color2.B) / (rect1.Height - 1);
                pen1.Color = Color.FromArgb(aa, rr, gg, bb);
                g_.DrawLine(pen1, rect1.Left, rect1.Top + i, rect1.Right - 1, rect1.Top + i); 
            }
        }

        //绘制内容
        private void PaintWidget(Graphics g)
        {
            Font ft = new Font("Tahoma", 8);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            int row = 0;
            bool selectedShown = false;
            // Row height is the font height plus 10 pixels of padding, recomputed on every paint.
            heightItem = ft.Height + 10;
            SolidBrush brush = new SolidBrush(Color.FromArgb(0, 101, 202));
            foreach (ListViewItemGtd item in items)
            {
                // heightList holds this row's top edge during the loop.
                heightList = heightItem * row;
                if (item == selected)
                {
                    selectedShown = true;
                    Rectangle rect = new Rectangle(0, heightList + 1, ClientRectangle.Width, heightItem - 1);
                    if (isFocused)
                    {
                        pen1.Color = Color.FromArgb(255, 61, 123, 218);
                        g.DrawLine(pen1, 0, heightList,ClientRectangle.Width, heightList);
                        this.DrawFillVGradient(g, rect, Color.FromArgb(255, 89, 153, 229), Color.FromArgb(255, 31, 92, 207));
                        brush.Color = Color.FromArgb(0, 101, 202);
                        // The ellipse is drawn 25 pixels in from the right edge, inside the
                        // selected row only.
                        g.FillEllipse(brush, Width - 25, heightList + 2, 20, 18);
                    }
                    else
                    {
                        pen1.Color = Color.FromArgb(255, 139, 139, 139);
                        g.DrawLine(pen1, 0, heightList,ClientRectangle.Width, heightList);
                        this.DrawFillVGradient(g, rect, Color.FromArgb(255, 159, 159, 159), Color.FromArgb(255, 119, 119, 119));
                        brush.Color = Color.FromArgb(117, 117, 117);
                        g.FillEllipse(brush, Width - 25, heightList + 2, 20, 18);
                    }
                }

                // The item's colour fills the check-box area inset by one pixel, centred in the
                // 23-pixel column; e.g. an image 13 wide starts at x 5.
                Rectangle r = new Rectangle(1 + (23 - this.imguncheck.Width) / 2, 1 + heightList + (heightItem - this.imguncheck.Height) / 2, 
                    imguncheck.Width - 2, imguncheck.Height - 2);
                sb1.Color = item.Color;
                g.FillRectangle(sb1, r);
                
                Rectangle r1, rroof, rfloor;
                r1 = new Rectangle((23 - this.imguncheck.Width) / 2, heightList + (heightItem - this.imguncheck.Height) / 2,
                    imguncheck.Width, imguncheck.Height);
                rroof = r1;
                rroof.Y = r1.Y + 1;
                rroof.Height = r1.Height / 2 - 2;
                // Two translucent white gradients over the upper and lower halves of the box give
                // it a glossy look before the check image is drawn on top.
                DrawFillVGradient(g, rroof, Color.FromArgb(183,255, 255, 255), Color.FromArgb(80,255, 255, 255));
                rfloor = rroof;
                rfloor.Y = rroof.Bottom + 1;
                rfloor.Height = r1.Height - rroof.Height - 3;
                DrawFillVGradient(g, rfloor, Color.FromArgb(80, 255, 255, 255), Color.FromArgb(177,255, 255, 255));
                pen1.Color = item.Color;
                // The four border lines stop one pixel short of each corner, which leaves the
                // corners rounded.
                g.DrawLine(pen1, r1.Left + 1, r1.Top, r1.Right - 2, r1.Top);
                g.DrawLine(pen1, r1.Left + 1, r1.Bottom - 1, r1.Right - 2, r1.Bottom - 1);
                g.DrawLine(pen1, r1.Left, r1.Top + 1, r1.Left, r1.Bottom - 2);
                g.DrawLine(pen1, r1.Right - 1, r1.Top + 1, r1.Right - 1, r1.Bottom - 2);

                ImageAttributes ImgAtt = new ImageAttributes();
                ImgAtt.SetWrapMode(WrapMode.Tile);
                r = new Rectangle((23 - imgcheck.Width) / 2, heightList + (heightItem - this.imgcheck.Height) / 2, imgcheck.Width, imgcheck.Height);
                if (item.Checked)
                {
                    g.DrawImage(imgcheck, r, 0, 0, imgcheck.Width,
                        imgcheck.Height, GraphicsUnit.Pixel, ImgAtt);
                }
                else
                {
                    g.DrawImage(imguncheck, r, 0, 0, imguncheck.Width,
                        imguncheck.Height, GraphicsUnit.Pixel, ImgAtt);
                }
                ImgAtt.Dispose();
                if (item == selected) sb1.Color = Color.FromArgb(255, 255, 255, 255);
                else sb1.Color = Color.FromArgb(255, 0, 0, 0);
                // Text starts at x 21, just right of the check-box column, white on the
                // highlighted row and black elsewhere.
                g.DrawString(item.Text, ft, sb1, 21, heightList + 5, sf);
                row++;
            }
            // After the loop, heightList becomes the full list height, which Height2 reads.
            heightList = items.Count * heightItem;
            ft.Dispose();
            brush.Dispose();
            sf.Dispose();
            // If the selected item is not in the list, the first item is selected; the Selected
            // setter re-enters Repaint2 and raises SelectedChanged.
            if (!selectedShown && items.Count>0)
            {
                Selected = (ListViewItemGtd)items[0];
            }
        }

        /// <summary>
        /// 节点列表显示的长度
        /// </summary>
        public int HeightList
        {
            set { heightList = value; }
            get { return heightList; }
        }

        /// <summary>
        /// 节点高
        /// </summary>
        public int HeightItem
        {
            set { heightItem = value; }
            get { return heightItem; }
        }

        //所有节点的数组
        public ArrayList Items
        {
            // Assigning null clears the current list instead of replacing it, so items is never
            // null.
            set { if (value == null) items.Clear(); else items = value; }
            get { return items; }
        }

        /// <summary>
        /// 滚动条滚动的位置
        /// </summary>
        public int ScrollValue
        {
            get { return scrollValue; }
            set
            {
                // The edit is committed before the scroll because the text box was placed using
                // the old scroll offset.
                CommitEdit();
                scrollValue = value;
                Repaint2();
            }
        }

        /// <summary>
        /// 选择节点
        /// </summary>
        public ListViewItemGtd Selected
        {
            get { return selected; }
            set
            {
                // Repainting and the event happen only when the selection actually changes.
                if (selected != value)
                {
                    selected = value;
                    Repaint2();
                    SelectedChanged(this, null);
                }
            }
        }

        /// <summary>
        /// 选择节点
        /// </summary>
        /// <param name="item">节点</param>
        public void SelectItem(ListViewItemGtd item)
        {
            selected = item;;
        }

        /// <summary>
        /// 更新节点列表
        /// </summary>
        public void UpdateList()
        {
            Repaint2();
        }

        /// <summary>
        /// 是否获取焦点
        /// </summary>
        public bool IsFocused
        {
            set { isFocused = value; Repaint2(); }
            get { return isFocused; }
        }

        // 选择的节点发生变化时发生
        public event System.EventHandler OnSelectedChanged
        {
            // The events store their handlers in private delegate fields, which the public raise
            // methods below invoke only when a handler is attached.
            add { selectedChangedHandler = (System.EventHandler)System.Delegate.Combine(this.selectedChangedHandler, value); }
            remove { selectedChangedHandler = (System.EventHandler)System.Delegate.Remove(this.selectedChangedHandler, value); }
        }

        // 节点编辑完成后发生
        public event ItemHandler OnAfterLabelEdit
        {
            add { afterLabelEditHandler = (ItemHandler)System.Delegate.Combine(this.afterLabelEditHandler, value); }
            remove { afterLabelEditHandler = (ItemHandler)System.Delegate.Remove(this.afterLabelEditHandler, value); }
        }

        // 节点勾选状态发生变化时发生
        public event ItemHandler OnCheckedChanged
        {
            add { checkedChangedHandler = (ItemHandler)System.Delegate.Combine(this.checkedChangedHandler, value); }
            remove { checkedChangedHandler = (ItemHandler)System.Delegate.Remove(this.checkedChangedHandler, value); }
        }

        // 节点的勾选状态发生变化
        public void CheckedChanged(ListViewItemGtd item)
        {
            if(checkedChangedHandler != null) checkedChangedHandler(item);
        }

        // 节点编辑完成
        public void AfterLabelEdit(ListViewItemGtd item)
        {
            if (afterLabelEditHandler != null) afterLabelEditHandler(item);
        }

        //选择改变
        public void SelectedChanged(object o, EventArgs e)
        {
            if (selectedChangedHandler != null) selectedChangedHandler(o, e);
        }

        /// <summary>
        /// Runs only while the text box is visible. The item's text is written back, and
        /// AfterLabelEdit is raised, only when the text differs, so an Escape that restored the old
        /// text raises nothing.
        /// </summary>
        private void CommitEdit()
        {
            if (textBox1.Visible)
            {
                if (Selected.Text != textBox1.Text)
                {
                    Selected.Text = textBox1.Text;
                    AfterLabelEdit(selected);                    
                }
                textBox1.Visible = false;
                Repaint2();
            }
        }
        // 编辑选择的节点
        public void EditLabel()
        {
            // Finds the selected item's row index; if the item is not in the list, row ends up
            // equal to the item count.
            int row = 0;
            foreach (ListViewItemGtd item in items)
            {
                if (item == selected)
                {
                    break;
                }
                row++;
            }
            textBox1.Left = 23;
            // The text box is placed over the row's visible position, e.g. row 4 at scroll 1 with
            // heightItem 23 gives top 70.
            textBox1.Top = row * heightItem - scrollValue * heightItem + 1;
            textBox1.Height = heightItem - 2;
            textBox1.Width = ClientRectangle.Width - 24;
            textBox1.Visible = true;
            textBox1.Text = selected.Text;
            // Selecting all the text lets typing replace the whole label at once.
            textBox1.SelectAll();
            textBox1.Focus();
        }

        /// <summary>
        /// 释放正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Disposes the drawing objects created in the constructor and the off-screen
                // bitmap along with the container.
                pen1.Dispose();
                sb1.Dispose();
                imgcheck.Dispose();
                imguncheck.Dispose();
                if (_offBmp != null)
                    _offBmp.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(3, 3);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 21);
            this.textBox1.TabIndex = 0;
            this.textBox1.Visible = false;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // Detail
            // 
            this.Controls.Add(this.textBox1);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Content_Paint);
            this.Size = new System.Drawing.Size(107, 29);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Content_MouseDown);
            this.Resize += new System.EventHandler(this.Content_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

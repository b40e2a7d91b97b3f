/*
 * A composite control that puts a 16-pixel Title strip above a Detail list area, with a vertical
 * scroll bar on the right when the list is taller than the room below the title. The constructor
 * adds the three children and re-raises Detail's check, label-edit, selection and key events as
 * this control's own, so callers subscribe here rather than to the inner parts. LayoutParts sizes
 * the children and sets the scroll range; it runs on every resize and after UpdateList. The scroll
 * bar's value is passed to Detail.ScrollValue, and its range is measured in items.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELLADOR.KeepMoney.UI
{
    public class ListViewGtd : Control
    {
        Detail Content1;
        VScrollBar vScrollBar1;
        Title Title1;
        public ListViewGtd()
        {
            SuspendLayout();
            Content1 = new Detail();
            Title1 = new Title();
            vScrollBar1 = new VScrollBar();

            this.Controls.Add(vScrollBar1);
            this.Controls.Add(Content1);
            this.Controls.Add(Title1);

            ResumeLayout(false);

            Content1.OnCheckedChanged +=new ItemHandler(CheckedChanged);
            Content1.OnAfterLabelEdit +=new ItemHandler(AfterLabelEdit);
            Content1.OnSelectedChanged +=new EventHandler(SelectedChanged);

            Content1.KeyDown+=new  KeyEventHandler(ContentKeyDown);
            // Focus belongs to the outer control, so Detail learns of it through IsFocused, set on
            // Enter and cleared on Leave.
            Enter+=new EventHandler(ListViewEnter);
            Leave+=new EventHandler(ListViewLeave);
            this.Resize += new EventHandler(ListViewResize);
            vScrollBar1.ValueChanged += new EventHandler(VScrollBar1ValueChanged);
        }
        private void ListViewLeave(object sender, EventArgs e)
        {
            Content1.IsFocused = false;
        }
        private void ListViewEnter(object sender, EventArgs e)
        {
            Content1.IsFocused = true;
        }
        private void ContentKeyDown(object sender, KeyEventArgs e)
        {
           // Key presses in the list area are raised as this control's KeyDown, so handlers on the
           // outer control see them.
           OnKeyDown(e);
        }
        private void ListViewResize(object sender, EventArgs e)
        {
            LayoutParts();
        }
        private void LayoutParts()
        {
            // Layout is skipped while the client area is empty, for example when minimized.
            if (this.ClientRectangle.Height<1||this.ClientRectangle.Width<1) return;
            vScrollBar1.SuspendLayout();
            Content1.SuspendLayout();
            Title1.SuspendLayout();
            
            Title1.SetBounds(0,0,ClientRectangle.Width,16);
            vScrollBar1.Height = ClientRectangle.Height-Title1.Height;
            if(vScrollBar1.Height<1) vScrollBar1.Height=1;
            
            // The scroll bar is shown only when the list's full height, HeightList, is greater
            // than the space under the title. Otherwise the list takes the full width.
            if (ClientRectangle.Height - Title1.Height < Content1.HeightList)
            {
                vScrollBar1.Visible = true;
                vScrollBar1.Left = ClientRectangle.Width - vScrollBar1.Width;
                vScrollBar1.Top = Title1.Height;
                Content1.SetBounds(0, Title1.Height, ClientRectangle.Width - vScrollBar1.Width, vScrollBar1.Height);


            }
            else
            {
                vScrollBar1.Visible = false;
                Content1.SetBounds(0, Title1.Height, ClientRectangle.Width, vScrollBar1.Height);
            }
            
            // The range is the number of items that don't fit. With 50 items, a 200-pixel list and
            // 20-pixel rows, 10 rows show and Maximum is 40. LargeChange 1 lets Value reach
            // Maximum, because a WinForms scroll bar stops at Maximum minus LargeChange plus one.
            int maxScroll = Content1.Items.Count - Content1.Height / Content1.HeightItem;
            if (maxScroll < 0) maxScroll = 0;
            vScrollBar1.LargeChange = 1;
            vScrollBar1.Maximum = maxScroll;
            Title1.ResumeLayout(true);
            Content1.ResumeLayout(true);
            vScrollBar1.ResumeLayout(true);
        }
        private void VScrollBar1ValueChanged(object sender, EventArgs e)
        {
            Content1.ScrollValue = vScrollBar1.Value;
        }
        public void UpdateList()
        {
            Content1.UpdateList() ;
            LayoutParts();
        }
        public void EditLabel()
        {
            Content1.EditLabel();
        }

        /// <summary>
        /// This is a hit test that uses rows Font.Height + 10 pixels tall, counted from the top of
        /// this control. With a 12-pixel font the rows are 22 pixels: Y=10 gives Items[0], Y=22
        /// (row 1, remainder 0) gives Items[0], and Y=30 gives Items[1]. Points within a pixel of
        /// any edge return null.
        /// </summary>
        public ListViewItemGtd GetItem(int X, int Y)
        {
            if (Items.Count == 0) return null;
            if (X > this.Width - 2 || Y > this.Height - 2||X<1||Y<1) return null;
            int remainder = 0;
            int row = Math.DivRem(Y, Font.Height + 10, out remainder);
            if (row > Items.Count) return null;
            if (row == 0)
            {
                if (remainder == 0) return null;
                return (ListViewItemGtd)Items[0] ;
            }
            if (remainder == 0) return (ListViewItemGtd)Items[row-1] ;
            if (row == Items.Count) return null;
            return (ListViewItemGtd)Items[row];
        }
        public int TitleHeight
        {
            get
            {
                return Title1.Height;
            }
        }
    
        private void CheckedChanged(ListViewItemGtd item)
        {
            // The event is raised only when someone has subscribed.
            if (OnCheckedChanged != null) OnCheckedChanged(item );
        }
        private void AfterLabelEdit(ListViewItemGtd item)
        {
            if (OnAfterLabelEdit != null) OnAfterLabelEdit(item );
        }
        private void SelectedChanged(object o, EventArgs e)
        {
            if (OnSelectedChanged != null)
            {
                OnSelectedChanged(this, e);
            }
        }
        [Category("ELLADOR"), Description("在 Checked 属性改变时发生")]
        public event ItemHandler OnCheckedChanged;


        [Category("ELLADOR"), Description("在文本更改后发生")]
        public event ItemHandler OnAfterLabelEdit;

        [Category("ELLADOR"), Description("在选择索引值改变后发生")]
        public event EventHandler OnSelectedChanged;
        
        [Category("ELLADOR"), Description("标题文本")]
        public string Title
        {
            get
            {
                return Title1.NameTitle;
            }
            set
            {
                Title1.NameTitle = value;
            }
        }
        [Category("ELLADOR"), Description("已选择的 ListViewItem 栏目")]
        public ListViewItemGtd Selected
        {
            get
            {
                return Content1.Selected;
            }
            set
            {
                // Assigning the current item does nothing. A new item refreshes and re-lays out
                // the list, then raises OnSelectedChanged with null event args.
                if (Content1.Selected != value)
                {
                    Content1.Selected = value;
                    UpdateList();
                    this.SelectedChanged(this,null);
                }
            }
        }
        [Category("ELLADOR"), Description("项集合")]
        public ArrayList Items
        {
            get { return Content1.Items; }
            set
            {
                // Replacing the collection doesn't lay out again; call UpdateList afterwards so
                // the scroll range matches the new item count.
                Content1.Items = value;
            }
        }
    }
}

/*
 * A custom-drawn control lists GTD task entries from a chosen set of groups. Every frame is drawn
 * into an off-screen bitmap and then copied to the window. InitTasks loads entries from
 * GtdEntryField.GetGtdEntryField and keeps those whose group was registered through
 * ModifiGtdGroups; TaskSort then orders them and counts overdue ones. RePaint works out the scroll
 * state, draws the background, the new-task bar and the visible rows into offBmp, and Paint2
 * copies the result to the screen. Mouse handlers hit-test fixed pixel bands (new-task bar above y
 * 45, notice band 45 to 70, 35 px rows from 70), change tasks, set Program.SaveKMD and repaint,
 * while a hidden text box handles inline title entry.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using ELLADOR.KeepMoney.Util;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Forms;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Properties;
using System.IO;

#endregion

namespace ELLADOR.KeepMoney.UI
{
    public class GtdViewDefault : System.Windows.Forms.Control, IGtdView
    {
        #region 界面布局
        /// <summary>
        /// Releases the designer component container only when called through Dispose(), not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the hidden inline editor and the scroll bar and wires all mouse, paint and
        /// resize handlers; LargeChange 1 lets the scroll value reach Maximum, so one scroll step
        /// is one row.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 14);
            this.textBox1.TabIndex = 0;
            this.textBox1.Visible = false;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Location = new System.Drawing.Point(0, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(16, 80);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // GtdViewDefault
            // 
            this.Controls.Add(this.textBox1);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GtdViewTask_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GtdViewDefault_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GtdViewDefault_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GtdViewDefault_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GtdViewDefault_MouseMove);
            this.Resize += new System.EventHandler(this.GtdViewTask_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Inline title editor, shown either over the new-task bar (Top 17) or over a task row (Top
        /// 78 or more); textBox1_KeyDown tells the two apart by Top &lt; 50.
        /// </summary>
        private TextBox textBox1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 字段
        /// <summary>
        /// Off-screen buffer matching the client area; RePaint recreates it on size change, and the
        /// Paint handler only copies it.
        /// </summary>
        private Bitmap offBmp = null;
        /// <summary>
        /// Filtered, sorted tasks; the task drawn on visible row r is tasks[vScrollBar1.Value + r].
        /// </summary>
        private List<GtdEntryField> tasks = new List<GtdEntryField>();
        /// <summary>
        /// Date bounds passed to GetGtdEntryField in InitTasks.
        /// </summary>
        private DateTime? firstDate = null;
        private DateTime? lastDate = null;
        /// <summary>
        /// Group Id to group; InitTasks keeps only tasks whose group Id is a key here.
        /// </summary>
        private Hashtable gtdGroups = new Hashtable();
        /// <summary>
        /// Task the current click acts on; RePaint sets it back to null before drawing.
        /// </summary>
        private GtdEntryField selectedTask = null;
        /// <summary>
        /// 15 while the scroll bar shows, else 0; subtracted from right-hand x positions so drawing
        /// and hit tests shift left together.
        /// </summary>
        private int scrollwidth = 0;
        /// <summary>
        /// Number of rows drawn, (Height - 70) / 35 capped at tasks.Count.
        /// </summary>
        private int taskRow = 0;
        /// <summary>
        /// Due date for the task being created, formatted with configApp.DateFormat and parsed back
        /// with the same format on Enter.
        /// </summary>
        private string newTaskDate = string.Empty;
        private Image unFinish;
        private Image finish;
        private Image levelNull;
        private Image level;
        private Image note;
        private Image close;
        private Image clock;
        private VScrollBar vScrollBar1;
        /// <summary>
        /// Unfinished tasks due before today, counted in TaskSort; when nonzero the notice is drawn
        /// and its band becomes clickable.
        /// </summary>
        private int expired = 0;
        AceApplication configApp = Program.AppConfig.App;
        AceGtd configGtd = Program.AppConfig.Gtd;
        /// <summary>
        /// Group that new tasks are created in; header clicks do nothing while it is null.
        /// </summary>
        private GtdGroupField selectedData = null;
        #endregion

        #region 构造和析构
        public GtdViewDefault()
        {
            InitializeComponent();
            // Together with Opaque, these flags leave all painting to offBmp; ResizeRedraw is off
            // because the Resize handler repaints itself.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserMouse, true);
            SetStyle(ControlStyles.ResizeRedraw, false);
            SetStyle(ControlStyles.Opaque, true);

            unFinish = Resources.circle_16;
            finish = Resources.right_16;
            levelNull = Resources.star_black__16;
            level = Resources.star_yellow_16;
            note = Resources.note_16;
            close = Resources.close_16;
            clock = Resources.clock_16;

            // The scroll bar is docked here; its width of 15 matches the value scrollwidth takes
            // when it is shown.
            vScrollBar1.Parent = this;
            vScrollBar1.Width = 15;
            vScrollBar1.Dock = DockStyle.Right;

            // The wheel handler is wired here because the designer list does not include it.
            MouseWheel += new MouseEventHandler(GtdViewDefault_MouseWheel);
        }

        #endregion

        #region 属性
        /// <summary>
        /// 当前选择的GtdGroup
        /// </summary>
        public GtdGroupField SelectedGtdData
        {
            get { return selectedData; }
            set { selectedData = value; }
        }
        #endregion

        #region 体制界面
        // DOUBLEBUFFERING
        private void GtdViewTask_Paint(object sender, PaintEventArgs e)
        {
            // Only copies the buffer; all drawing happens in RePaint.
            e.Graphics.DrawImage(offBmp, 0, 0);    // 贴背景图
        }
        // RESIZE
        private void GtdViewTask_Resize(object sender, System.EventArgs e)
        {
            // 70 px is the height of the new-task bar plus the notice band, so at least those stay
            // visible.
            if (Height < 70)
                Height = 70;
            if (Width < 400)
                Width = 400;
            RePaint();
        }
        // 整体刷新
        public void UpdateGtdView(bool refreshData)
        {
            // Reloading data is optional, but the selection is always cleared.
            if (refreshData) InitTasks();
            selectedTask = null;
            RePaint();
        }
        // 绘图
        private void RePaint()
        {
            // A zero-size client area, for example while minimized, is skipped because a Bitmap
            // cannot have a zero dimension.
            if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1) 
                return;
            // 1.相应图像
            if ((offBmp == null) || (offBmp.Height != ClientRectangle.Height) || (offBmp.Width != ClientRectangle.Width))
            {
                if (offBmp != null)
                    offBmp.Dispose();
                offBmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            }
            selectedTask = null;
            // PaintScroll sets taskRow and scrollwidth and may reset the scroll value, and the
            // drawing steps after it read all three.
            PaintScroll();  // 必须在PaintBackGround之前
            Graphics gx = PaintBackGround();
            PaintNewTask(gx);
            PaintTasks(gx);
            gx.Dispose();
            // The editor text is cleared on every repaint, so the Enter handler reads
            // textBox1.Text before it calls RePaint.
            textBox1.Clear();
            // Pushes the new frame to the window at once instead of waiting for a Paint message.
            Paint2();
        }
        // 绘制背景
        private Graphics PaintBackGround()
        {
            // The returned Graphics stays open for the following draw steps, and RePaint disposes
            // it; mode 1 uses the built-in image, mode 2 a file if it exists, anything else plain
            // white.
            Graphics g = Graphics.FromImage(offBmp);
            if (configGtd.BackgroundImage == 1)
            {
                g.DrawImageUnscaledAndClipped(Resources.gtd, ClientRectangle);
                return g;
            }
            else if (configGtd.BackgroundImage == 2 && File.Exists(AppDefines.gtdBackgroupImage))
            {
                // The file is reloaded on every repaint and released right after drawing.
                using (Image image = Image.FromFile(AppDefines.gtdBackgroupImage))
                    g.DrawImageUnscaledAndClipped(image, ClientRectangle);
                return g;
            }
            else
            {
                g.Clear(Color.White);
                return g;
            }
        }

        private void PaintScroll()
        {
            // For example, Height 300 gives 230 / 35 = 6 rows; with 10 tasks Maximum becomes 4, so
            // scroll values 0 to 4 show tasks 0–5 up to 4–9.
            taskRow = (Height - 70) / 35;
            int rowCount = tasks.Count - taskRow;
            if (rowCount > 0)
            {
                vScrollBar1.Maximum = rowCount;
                vScrollBar1.Visible = true;
                scrollwidth = 15;
            }
            else
            {
                // Here tasks.Count <= taskRow, so this stops once taskRow equals the task count,
                // e.g. 6 fitting rows and 2 tasks give taskRow 2.
                while (tasks.Count != taskRow)
                    taskRow--;
                vScrollBar1.Visible = false;
                // Resetting the value keeps an old offset from skipping rows once everything fits.
                vScrollBar1.Value = 0;
                scrollwidth = 0;
            }
        }
        // 绘制新建条
        private void PaintNewTask(Graphics g)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;

            // The bar spans y 10 to 38; the clock at x 15 sits in the x range 15 to 31 that the
            // click handler treats as the date button.
            FillRectangle(g, Color.Black, 11, 10, Width - 20 - scrollwidth);

            g.DrawImage(clock, 15, 17);

            if (selectedTask == null)
                g.DrawString(LanguageUtil.双击这里添加新任务, this.Font, Brushes.White, 35, 18);
            else
                g.DrawString(selectedTask.Title, this.Font, Brushes.White, new RectangleF(35, 18, Width - 45 - newTaskDate.Length * 8 - scrollwidth, 18));
            // Right-aligned by an estimate of 8 px per character: Width 500 and a 10-character
            // date start at 500 - 10 - 80 = 410.
            g.DrawString(newTaskDate, this.Font, Brushes.White, Width - 10 - newTaskDate.Length * 8-scrollwidth, 18);

            sf.Dispose();
        }
        // 绘制Tasks
        private void PaintTasks(Graphics g)
        {
            // With no tasks even the heading is left out, leaving the background and the new-task
            // bar.
            if (tasks.Count == 0)
                return;
            int rectangleTop = 71;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            // 显示重点提示
            Font ft = new Font("隶书", 18, FontStyle.Bold);
            g.DrawString(LanguageUtil.工作箱, ft, Brushes.Black, new Rectangle(0, 45, Width, 20), sf);
            if (expired != 0)
            {
                sf.Alignment = StringAlignment.Near;
                ft.Dispose();
                ft = new Font("宋体", 10, FontStyle.Bold);
                // The notice starts at Width / 2 + 40, inside the band that MouseMove and
                // MouseClick test for when expired is nonzero.
                g.DrawString(expired.ToString() + LanguageUtil.任务已过期, ft, Brushes.Blue, new Rectangle(Width / 2 + 40, 52, Width, 20), sf);
            }
            ft.Dispose();

            sf.Alignment = StringAlignment.Near;            // sf相关设置可在PaintTask中更改
            // 显示TASK
            for (int row = 0; row < taskRow; row++)
            {
                // Stops when scroll offset plus row reaches the end of the list.
                if (selectedTask == null)
                {
                    if (vScrollBar1.Value + row == tasks.Count)
                        break;
                }
                // Row r starts at y = 71 + 35r, e.g. row 2 at 141; hit tests use the band from 70
                // + 35r.
                PaintTask(g, 10, row * 35 + rectangleTop, vScrollBar1.Value + row, sf);
            }

            sf.Dispose();
        }
        //绘制单个Task
        private void PaintTask(Graphics g, int rectangleLeft, int rectangleTop, int rowIndex, StringFormat sf)
        {
            SolidBrush sb;

            int imageTop = rectangleTop + 7;
            // Finished tasks get a gray bar, a check icon and black text; unfinished ones use
            // their group's border and text colors.
            if (tasks[rowIndex].Finish)
            {
                FillRectangle(g, Color.LightGray, rectangleLeft, rectangleTop, Width - 10 - scrollwidth);
                g.DrawImage(finish, rectangleLeft + 5, imageTop);
                sb = new SolidBrush(Color.Black);
            }
            else
            {
                FillRectangle(g, tasks[rowIndex].GtdGroup.ColorBorder, rectangleLeft, rectangleTop, Width - 10 - scrollwidth);
                g.DrawImage(unFinish, rectangleLeft + 5, imageTop);
                sb = new SolidBrush(tasks[rowIndex].GtdGroup.ColorText);
            }

            int level =tasks[rowIndex].Level;
            string title = tasks[rowIndex].Title;
            string endtime = tasks[rowIndex].EndTime.ToString(configApp.DateFormat);


            // Five star slots at x = left + 26 + 17i (36, 53, 70… for left 10); the first Level
            // slots are yellow.
            for (int i = 0; i < 5; i++)
            {
                if (level != 0 && i < level)
                    g.DrawImage(this.level, rectangleLeft + i * 17 + 26, imageTop, 16, 16);
                else
                    g.DrawImage(levelNull, rectangleLeft + i * 17 + 26, imageTop, 16, 16);
            }
            // With left 10, the close icon starts at Width - 31 - scrollwidth and the note icon at
            // Width - 50 - scrollwidth, which the click thresholds -30 and -50 follow.
            g.DrawImage(close, Width - 21 - scrollwidth - rectangleLeft, imageTop);
            g.DrawImage(note, Width - 40 - scrollwidth - rectangleLeft, imageTop);

            //title与endtime重叠时优先显示endtime
            int dateFromRight = 40 + endtime.Length * 8 + scrollwidth - (rectangleLeft>0?-rectangleLeft:rectangleLeft);
            // Width 500 in that case leaves 500 - 130 - 160 = 210 px, so titles under 27
            // characters are drawn unclipped; longer ones are clipped to a rectangle ending before
            // the date.
            if (Width - dateFromRight - 160 > title.Length * 8)
            {
                g.DrawString(title, this.Font, sb, rectangleLeft + 115, imageTop, sf);
                g.DrawString(endtime, this.Font, sb, Width - dateFromRight, imageTop, sf);
            }
            else
            {
                g.DrawString(title, this.Font, sb, new RectangleF(rectangleLeft + 115, imageTop, Width - dateFromRight - 130, 16));
                g.DrawString(endtime, this.Font, sb, Width - dateFromRight, imageTop, sf);
            }
            sb.Dispose();
        }

        //贴背景图
        private void Paint2()
        {
            // If the buffer no longer matches the client size, RePaint rebuilds it and calls back
            // here, so this call just returns.
            if ((offBmp == null) || (offBmp.Height != ClientRectangle.Height) || (offBmp.Width != ClientRectangle.Width))
            {
                RePaint();
                return;
            }
            if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1) 
                return;
            if (!this.IsDisposed)
            {
                // Draws straight onto the window handle, outside any Paint event.
                Graphics gx = Graphics.FromHwnd(this.Handle);
                gx.DrawImage(offBmp, 0, 0);
                gx.Dispose();
            }
        }
        #endregion

        #region 处理界面元素的事件
        private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
        {
            // Scrolling redraws and, through RePaint, drops the selection.
            RePaint();
        }
        #endregion

        #region 拖放事件
        private void GtdViewDefault_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            if (e.Y > 70)
            {
                // For example, y 150 with scroll value 2 gives 2 + 80 / 35 = task 4.
                int index = vScrollBar1.Value + (e.Y - 70) / 35;
                if (tasks.Count <= index) return;
                selectedTask = tasks[index];
                // DoDragDrop blocks until the drop ends, so the selection is cleared only after
                // that.
                DoDragDrop(selectedTask, DragDropEffects.Copy);
                selectedTask = null;
            }
        }
        #endregion

        #region 鼠标滑轮事件
        private void GtdViewDefault_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The cursor is also the hit state: MouseClick and MouseDoubleClick act only while it
            // is the hand.
            if (e.X < 15 || e.X > Width - 15 - scrollwidth)
                Cursor = Cursors.Default;
            else
            {
                // The y band 17 to 32 is the line of the new-task bar that holds the clock and the
                // text.
                if (e.Y > 17 && e.Y < 32)
                {
                    Cursor = Cursors.Hand;
                }
                else
                {
                    if (expired > 0)
                    {
                        if (e.Y > 45 && e.Y < 65)
                        {
                            if (e.X > Width / 2-27-scrollwidth && e.X < Width / 2 + 110)
                            {
                                Cursor = Cursors.Hand;
                                return;
                            }
                        }
                    }
                    // Row i is live only on its icon line, y from 78 + 35i to 94 + 35i, e.g. 113
                    // to 129 for row 1.
                    for (int i = 0; i < taskRow; i++)
                    {
                        int top = 78 + i * 35;
                        if (e.Y > top && e.Y < top + 16)
                        {
                            Cursor = Cursors.Hand;
                            return;
                        }
                    }
                    Cursor = Cursors.Default;
                }
            }
        }

        private void GtdViewDefault_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Cursor != Cursors.Hand || e.Button!=MouseButtons.Left) return;
            int x = e.X;
            if (e.Y < 45)
            {
                if (selectedData == null) return;
                // Opens the editor over the bar text; a new entry in the selected group is created
                // if none is pending.
                if (x > 35 && x < Width - 100)
                {
                    if (selectedTask == null) 
                        selectedTask = new GtdEntryField(selectedData.Id);

                    textBox1.Left = 34;
                    textBox1.Top = 17;
                    textBox1.Width = Width - 200;
                    textBox1.Visible = true;
                    textBox1.Focus();
                }
            }
            else if (e.Y >= 70)    // rows; the overdue notice above them takes single clicks only
            {
                // The hand cursor appears only over drawn rows, so this index stays within the
                // list.
                selectedTask = tasks[vScrollBar1.Value + (e.Y - 70) / 35];
                if (selectedTask.Finish)
                    return;
                int endtimeBegin = Width - 40 - selectedTask.EndTime.ToString(configApp.DateFormat).Length * 8-scrollwidth;
                if (x > 125 && x < endtimeBegin)
                {
                    textBox1.Left = 125;
                    // For row r, y between 78 + 35r and 94 + 35r gives (r + 2) * 35 + 8 = 78 +
                    // 35r, the row's icon line, which is above 50, so Enter is handled as a title
                    // edit.
                    textBox1.Top = e.Y / 35 * 35 + 8;
                    textBox1.Width = Width - 310;
                    textBox1.Text = selectedTask.Title;
                    textBox1.Visible = true;
                    textBox1.Focus();
                }
                else if (x > endtimeBegin && x < endtimeBegin + selectedTask.EndTime.ToString(configApp.DateFormat).Length * 8)
                    ShowDateForm(x,e.Y);
            }
        }

        private void GtdViewDefault_MouseClick(object sender, MouseEventArgs e)
        {
            #region 鼠标范围限定
            if (Cursor != Cursors.Hand || e.Button != MouseButtons.Left) return;
            int x = e.X;    // 鼠标所在位置 X y
            #endregion

            if (e.Y < 45)   // 新建任务区
            {
                if (selectedData == null) return;
                if (x > 15 && x < 31)  // 任务日期设置
                {
                    if (selectedTask == null) 
                        selectedTask = new GtdEntryField(selectedData.Id);
                    newTaskDate = ShowDateForm(e.X, e.Y);
                }
            }
            else if (e.Y < 70)  // 过期事件提示区
            {
                if (expired > 0)
                {
                    if (e.X < Width / 2 + 30 + scrollwidth)
                        UpdateGtdView(true);
                    else
                    {
                        // FindAll returns a separate list, so removing while looping is allowed;
                        // only unfinished tasks whose EndTime is not after
                        // DateTimeUtil.RemoveTime(Now) stay, and only in memory until the next
                        // reload.
                        foreach (GtdEntryField gef in tasks.FindAll(delegate(GtdEntryField t) { return t.Finish || t.EndTime > DateTimeUtil.RemoveTime(System.DateTime.Now); }))
                            tasks.Remove(gef);
                    }
                }
            }
            else
            {
                newTaskDate = string.Empty;
                selectedTask = tasks[vScrollBar1.Value + (e.Y - 70) / 35];
                // The public property keeps the clicked task after RePaint clears the field.
                SelectedTask = selectedTask;
                if (selectedTask.Finish)    // 已经完成的GTD任务
                {
                    // Finished tasks respond only to delete and note.
                    if (x > Width - scrollwidth - 30)  // 务单任务删除按钮
                    {
                        if (MessageBox.Show(LanguageUtil.操作不可逆_是否继续, "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                            return;
                        tasks.Remove(selectedTask);
                        selectedTask.Remove();
                        ChangedTask();
                        Program.SaveKMD = true;
                        RePaint();
                    }
                    else if (x > Width - scrollwidth - 50)  // 任务备注
                    {
                        OnNoteFormShow(selectedTask);
                    }
                    return;
                }
                // Tests run in order, so each band is what earlier tests left: Width 500, no
                // scroll bar and a 10-character date give delete from 471, note 451–470 and date
                // 379–450.
                if (x > 15 && x < 31)  // 是否完成复选框
                {
                    selectedTask.Finish = true;
                    TaskSort();
                }
                else if (x > 35 && x < 125)  // 任务重要性
                {
                    // Stars start at x = 36 and are 17 px apart, so x = 36..52 gives level 1 and x
                    // = 53..69 gives level 2; past the fifth star still gives 5. Clicking the
                    // current level sets it back to 0.
                    int newLevel = Math.Min((x - 36) / 17 + 1, 5);
                    if (newLevel == selectedTask.Level)
                        selectedTask.Level = 0;
                    else
                        selectedTask.Level = newLevel;
                    TaskSort();
                }
                else if (x > Width - scrollwidth - 30)  // 任务删除按钮
                {
                    if (MessageBox.Show(LanguageUtil.操作不可逆_是否继续, "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                        return;
                    tasks.Remove(selectedTask);
                    selectedTask.Remove();
                    TaskSort();
                }
                else if (x > Width - scrollwidth - 50)  // 任务备注
                {
                    OnNoteFormShow(selectedTask);
                }
                else if (x > Width - scrollwidth - 42 - selectedTask.EndTime.ToString(configApp.DateFormat).Length * 8)   // 任务截止日期
                {
                    // Opens the picker 100 px left of the click and re-sorts after it closes.
                    ShowDateForm(e.X - 100, e.Y);
                    TaskSort();
                }
                else        // 避免MoveTask
                    selectedTask = null;
                // 如果改动了subject则Invoke
                if (selectedTask != null)
                    ChangedTask();
            }
            // Each click that passes the hand-cursor check marks the data as changed and redraws,
            // including header date picks.
            Program.SaveKMD = true;
            RePaint();
        }
        #endregion

        #region 数字化事件
        public delegate void ChangedTaskD();
        /// <summary>
        /// Raised after a task is added, edited, marked, re-rated or deleted from this view.
        /// </summary>
        public event ChangedTaskD ChangedTask;
        private void textBox1_Leave(object sender, EventArgs e)
        {
            // Hiding without Enter drops the typed text, because RePaint clears the editor.
            textBox1.Visible = false;
            RePaint();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape also drops a due date picked for the pending new task.
                newTaskDate = string.Empty;
                textBox1.Visible = false;
                RePaint();
            }
            else if (e.KeyCode == Keys.Enter)
            {

                selectedTask.Title = textBox1.Text;
                // Top 17 means the new-task editor; row editors sit at 78 or more.
                if (textBox1.Top < 50)      // 添加task
                {
                    if (newTaskDate != string.Empty)
                        selectedTask.EndTime = DateTime.ParseExact(newTaskDate, configApp.DateFormat, null);
                    newTaskDate = string.Empty;
                    // The new entry is stored through AddRowToDataTable before it joins the list
                    // and is sorted.
                    selectedTask.AddRowToDataTable();
                    tasks.Add(selectedTask);
                    TaskSort();
                }
                ChangedTask();
                textBox1.Visible = false;
                RePaint();
            }
        }

        /// <summary>
        /// Assignments are ignored, so Text stays at base.Text.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
            }
        }

        #endregion

        #region 用户需要直接调用的函数，给TaskGroup用
        //初始化Task信息
        public void InitTasks()
        {
            // Only groups registered beforehand through ModifiGtdGroups let their tasks in; with
            // none registered the list stays empty.
            tasks.Clear();
            foreach (GtdEntryField task in GtdEntryField.GetGtdEntryField(firstDate, lastDate, Program.AppConfig.App.ShowOverdueData))
                if (gtdGroups.ContainsKey(task.GtdGroup.Id))
                    tasks.Add(task);
            TaskSort();
        }
        // 过期未做优先显示
        private void TaskSort()
        {
            // CompareDate puts unfinished tasks first by rising due date, then finished ones by
            // falling due date; List.Sort is not stable, so equal keys may swap.
            tasks.Sort(CompareDate);
            if (!Program.AppConfig.Gtd.SortByDate)
            {
                // Example: A (level 1, due 5th), B (level 3, due 9th), C (level 3, due 7th) end up
                // as C, B, A when not sorting by date.
                List<GtdEntryField> unfinished = tasks.FindAll(delegate(GtdEntryField gef) { return !gef.Finish; });
                // The unfinished tasks are exactly the first unfinished.Count entries after the date
                // sort. They are replaced by the same tasks ordered by level.
                tasks.RemoveRange(0, unfinished.Count);
                unfinished.Sort(CompareLevel);
                tasks.InsertRange(0, unfinished);
            }
            // Recounted on every sort so the notice matches the current list.
            expired = 0;
            foreach (GtdEntryField gef in tasks)
                if (!gef.Finish && gef.EndTime < DateTimeUtil.RemoveTime(System.DateTime.Now))
                    expired++;
        }
        /// <summary>
        /// Higher levels come first. Equal levels are ordered by due date.
        /// </summary>
        private int CompareLevel(GtdEntryField x, GtdEntryField y)
        {
            int r = 0;
            if (x.Level > y.Level)
                r = -1;
            else if (x.Level < y.Level)
                r = 1;
            else
            {
                if (x.EndTime > y.EndTime)
                    r = 1;
                else if (x.EndTime < y.EndTime)
                    r = -1;
            }
            return r;
        }
        /// <summary>
        /// 比较日期
        /// </summary>
        // 截止日期改变时对Task排序
        private int CompareDate(GtdEntryField x, GtdEntryField y)
        {
            int r = 0;
            if (x.Finish && y.Finish)
            {
                if (x.EndTime > y.EndTime)
                    r = -1;
                else if (x.EndTime < y.EndTime)
                    r = 1;
            }
            else if (!x.Finish && y.Finish) r = -1;
            else if (x.Finish && !y.Finish) r = 1;
            else
            {
                if (x.EndTime > y.EndTime)
                    r = 1;
                else if (x.EndTime < y.EndTime)
                    r = -1;
            }
            return r;
        }

        //添加/删除TaskGroup
        public void ModifiGtdGroups(GtdGroupField g, bool add)
        {
            // Adding an Id that is already present replaces its group, and removing a missing Id
            // does nothing; the task list changes only on the next InitTasks.
            if (add)
                gtdGroups[g.Id] = g;
            else
                gtdGroups.Remove(g.Id);
        }

        public void RemoveTask(GtdEntryField task)
        {
            // Tasks that are not in this view are left alone; no confirmation is asked.
            if (!tasks.Remove(task)) return;
            task.Remove();
            TaskSort();
            Program.SaveKMD = true;
            RePaint();
        }
        #endregion

        #region IView 成员

        /// <summary>
        /// Set by row clicks; kept separately from the selectedTask field.
        /// </summary>
        public GtdEntryField SelectedTask { get; set; }

        public DateTime Date { get; set; }

        /// <summary>
        /// Returns the live list, so changes made through it skip TaskSort until the next sort.
        /// </summary>
        public List<GtdEntryField> Tasks
        {
            get { return this.tasks; }
        }
        /// <summary>
        /// Opens a modal date picker at the given point of the view and returns the chosen date
        /// formatted with configApp.DateFormat.
        /// </summary>
        private string ShowDateForm(int x, int y)
        {
            DateForm df = new DateForm();
            // The picker opens at the screen position of the given control point.
            df.Location = PointToScreen(new Point(x, y));
            df.Init(selectedTask);
            df.ShowDialog();
            // The date is read after the dialog closes and before the form is disposed.
            string date = df.SelectedDate.ToString(configApp.DateFormat);
            df.Dispose();
            return date;
        }

        private void OnNoteFormShow(GtdEntryField task)
        {
            TextForm frm = new TextForm();
            frm.Init("GTD", "GTD 任务备注编辑器", task.Note);
            frm.UsedByMutliTextEdit();
            // The note changes only when the editor closes with OK.
            if (frm.ShowDialog() == DialogResult.OK)
                task.Note = frm.GetText;
            frm.Dispose();
        }
        #endregion


        /// <summary>
        /// Maps the interface property onto the control's own visibility.
        /// </summary>
        bool IGtdView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        } 

        /// <summary>
        /// Draws a 28 px rounded bar whose width argument is the right edge x: five lines stepping
        /// in by 4 to 0 px form the top corners, five more from y + 22 to y + 26 the bottom, and a
        /// 17 px fill spans y + 5 to y + 21.
        /// </summary>
        private void FillRectangle(Graphics g, Color color, int x, int y, int width)
        {
            Pen p = new Pen(color);
            SolidBrush sb = new SolidBrush(color);
            g.DrawLine(p, x + 4, y, width - 4, y);
            g.DrawLine(p, x + 3, y + 1, width-3, y + 1);
            g.DrawLine(p, x + 2, y + 2, width-2, y + 2);
            g.DrawLine(p, x + 1, y + 3, width-1, y + 3);
            g.DrawLine(p, x, y+4, width, y+4);

            g.DrawLine(p, x + 4, y + 28 - 2, width - 4, y + 28 - 2);
            g.DrawLine(p, x + 3, y + 28 - 3, width-3, y + 28 - 3);
            g.DrawLine(p, x + 2, y + 28 - 4, width-2, y + 28 - 4);
            g.DrawLine(p, x + 1, y + 28 - 5, width-1, y + 28 - 5);
            g.DrawLine(p, x, y + 28 - 6, width, y + 28 - 6);

            g.FillRectangle(sb, x, y + 5, width-9, 17);
            p.Dispose();
            sb.Dispose();
        }
        /// <summary>
        /// 鼠标滚轮事件
        /// </summary>
        private void GtdViewDefault_MouseWheel(object sender, MouseEventArgs e)
        {
            // Moves one row per wheel event, only while the scroll bar shows; changing Value
            // raises ValueChanged, which repaints.
            if (!vScrollBar1.Visible) return;
            if (e.Delta > 0)
            {
                if (vScrollBar1.Value > 0)
                    vScrollBar1.Value -= 1;
            }
            else
            {
                if (vScrollBar1.Value < vScrollBar1.Maximum)
                    vScrollBar1.Value += 1;
            }
        }

    }


}

/*
 * A caller creates the popup, calls Init with a task to preload the calendar selection from its
 * start and end times, then shows it. The calendar's DateSelected event stores SelectionEnd in
 * that task and closes the form. SelectedDate reads or sets the same SelectionEnd without touching
 * the task.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// Borderless calendar popup that writes the picked day into a task's EndTime and closes on a
    /// pick, Escape or loss of activation.
    /// </summary>
    public class DateForm : Form
    {
        private MonthCalendar monthCalendar1;
        private IContainer components = null;
        private Data.GtdEntryField task = null;
        public DateForm()
        {
            InitializeComponent();
        }
        public DateTime SelectedDate
        {
            get { return monthCalendar1.SelectionEnd; }
            set { monthCalendar1.SelectionEnd = value; }
        }
        /// <summary>
        /// Init must run before the user picks a date, because the picked date is written into the
        /// stored task.
        /// </summary>
        private void OnDateChanged(object sender, DateRangeEventArgs e)
        {
            task.EndTime = monthCalendar1.SelectionEnd;
            Close();
        }
        private void OnFormDeactivate(object sender, EventArgs e)
        {
            // Clicking outside the popup deactivates it, so it closes and the task keeps its old
            // EndTime.
            Close();
        }
        private void DateForm_Load(object sender, EventArgs e)
        {
            // The form takes the calendar's size, since the calendar fills the form.
            this.Size = monthCalendar1.Size;
        }
        public void Init(Data.GtdEntryField task)
        {
            this.task = task;
            monthCalendar1.SelectionStart = task.StartTime;
            monthCalendar1.SelectionEnd = task.EndTime;
        }
        private void monthCalendar1_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without writing anything, because EndTime is assigned only in
            // OnDateChanged.
            if (e.KeyCode == Keys.Escape) Close();
        }
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so here only the base disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monthCalendar1.Location = new System.Drawing.Point(0, 0);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.ShowWeekNumbers = true;
            this.monthCalendar1.TabIndex = 0;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.OnDateChanged);
            this.monthCalendar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.monthCalendar1_KeyDown);
            // 
            // DateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 164);
            this.Controls.Add(this.monthCalendar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormDate";
            this.Deactivate += new System.EventHandler(this.OnFormDeactivate);
            this.Load += new System.EventHandler(this.DateForm_Load);
            this.ResumeLayout(false);

        }
    }
}

/*
 * Draws a two-line calculator display as a custom control and builds its content from key presses.
 * Digits and one decimal point grow the entry being typed, and the keys k, m, o and j move that
 * entry and the key into the upper line. Every change repaints the whole control: RePaint sizes an
 * off-screen bitmap to the client area, PaintBackGround clears it, PaintCalc draws both lines, and
 * Paint2 copies the result to the window. Value reads and replaces only the entry being typed.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ELLADOR.KeepMoney.UI
{
    public class Calc : Control
    {
        /// <summary>
        /// calcString holds the finished operands, each followed by its operator key. calcResult is
        /// the entry being typed, drawn in red on the second line.
        /// </summary>
        private StringBuilder calcString = new StringBuilder();
        private StringBuilder calcResult = new StringBuilder();
        private int decimalPlaces = 2;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Off-screen image of the whole control; RePaint recreates it when the client size
        /// changes, and Dispose releases it.
        /// </summary>
        private Bitmap offBmp = null;

        public decimal Value
        {
            get
            {
                // An empty entry, or one holding non-numeric characters, makes decimal.Parse throw
                // FormatException.
                return decimal.Parse(calcResult.ToString());
            }
            set
            {
                // Replaces the entry being typed with the decimal's text in the current culture
                // and leaves the upper line as is; setting 12.50 shows 12.50 with its trailing
                // zero.
                calcResult.Remove(0, calcResult.Length);
                calcResult.Append(value);
                RePaint();
            }
        }

        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        public Calc()
        {
            InitializeComponent();            
        }

        private void RePaint()
        {
            // Zero-size clients are skipped, because a Bitmap cannot be zero-sized.
            if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1) return;
            // Rebuilt only when it is missing or its size differs from the client area, so
            // repeated key presses reuse the same bitmap.
            if (offBmp == null || offBmp.Height != ClientRectangle.Height || offBmp.Width != ClientRectangle.Width)
            {
                if (offBmp != null) offBmp.Dispose();
                offBmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            }
            Graphics g = PaintBackGround();
            PaintCalc(g);            
            g.Dispose();
            Paint2();
        }

        private void Paint2()
        {
            // Paint2 and RePaint call each other: a missing or mis-sized bitmap sends Paint2 back
            // to RePaint, which rebuilds it and then returns here to copy it.
            if (offBmp == null || offBmp.Height != ClientRectangle.Height || offBmp.Width != ClientRectangle.Width)
            {
                RePaint();
            }
            else
            {
                if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1) return;
                if (!(this.IsDisposed))
                {
                    // Draws straight onto the window handle rather than through a Paint event's
                    // Graphics, so changes appear at once without Invalidate.
                    Graphics g = Graphics.FromHwnd(Handle);
                    g.DrawImage(offBmp, 0, 0);
                    g.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns a Graphics on offBmp that the caller must dispose; the border uses Width - 1 and
        /// Height - 1 so its right and bottom lines fall inside the bitmap.
        /// </summary>
        private Graphics PaintBackGround()
        {
            Graphics g = Graphics.FromImage(offBmp);
            g.Clear(Color.White);
            g.DrawRectangle(Pens.Black,0,0,Width-1,Height-1);
            return g;
        }

        int fontSize = 9;
        /// <summary>
        /// Both lines are right-aligned within Width - 3 pixels; with fontSize 9, the upper line's
        /// box starts at y 2 and the red entry's at y 13 (9 + 4), each 11 high.
        /// </summary>
        private void PaintCalc(Graphics g)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            Font font = new Font("宋体",fontSize);
            g.DrawString(calcString.ToString(), font, 
                Brushes.Black, 
                new RectangleF(0, 2, Width - 3, font.Size + 2), sf);
            font.Dispose();

            font = new Font("宋体", fontSize,FontStyle.Bold);
            g.DrawString(calcResult.ToString(), font, 
                Brushes.Red, 
                new RectangleF(0, font.Size + 4, Width - 3, font.Size + 2), sf);
            sf.Dispose();
            font.Dispose();
        }

        private void Calc_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Rebuilds and copies the whole image on each paint instead of drawing through
            // e.Graphics.
            RePaint();
        }

        private void Calc_SizeChanged(object sender, System.EventArgs e)
        {
        }

        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Typing 1, 2, k and 3 leaves calcString as 12k and the entry as 3.
            if (char.IsDigit(e.KeyChar))
            {
                calcResult.Append(e.KeyChar);
                RePaint();
            }
            else if (e.KeyChar == '.')
            {
                // '.' is accepted only after at least one digit and only when the entry has no
                // '.'.
                if (calcResult.Length == 0 || calcResult.ToString().Contains(".")) return;
                calcResult.Append(e.KeyChar);                
                RePaint();
            }
            else if (e.KeyChar == 'k' || e.KeyChar=='m' || e.KeyChar=='o' || e.KeyChar=='j')
            {
                // An operator needs a pending entry not ending in '.'. It moves the entry and the
                // operator into calcString, then clears the entry.
                if (calcResult.Length == 0 || calcResult[calcResult.Length - 1] == '.') return;
                calcString.Append(calcResult);
                calcString.Append(e.KeyChar);
                calcResult.Remove(0, calcResult.Length);
                RePaint();
            }
            else if (e.KeyChar == '\r')
            {
                // Only the upper line is cleared here; the entry being typed stays.
                GetCalc();
                // 清空计算
                calcString.Remove(0, calcString.Length);
                RePaint();
            }
            else if (e.KeyChar == (char)Keys.Back)
            {
                // Backspace edits only the entry, so characters already moved to the upper line
                // cannot be removed this way.
                if (calcResult.Length == 0) return;
                calcResult.Remove(calcResult.Length - 1, 1);
                RePaint();
            }
            // Reached only by keys not rejected above. Early returns skip the base call, so
            // KeyPress subscribers never see those keys.
            base.OnKeyPress(e);
        }

        private void GetCalc()
        {
        }

        private void Calc_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Takes focus on click so the control receives key presses.
            Focus();
        }

        private void Calc_Leave(object sender, System.EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (offBmp != null) offBmp.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control starts at 100 by 50 pixels, cannot shrink below that size, and shows the
        /// I-beam cursor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Calc
            // 
            this.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.MinimumSize = new System.Drawing.Size(100, 50);
            this.Size = new System.Drawing.Size(100, 50);
            this.SizeChanged += new System.EventHandler(this.Calc_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Calc_Paint);
            this.Leave += new System.EventHandler(this.Calc_Leave);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Calc_MouseClick);
            this.ResumeLayout(false);
        }
    }
}

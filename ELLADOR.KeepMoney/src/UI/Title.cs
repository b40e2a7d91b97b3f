/*
 * Draws a caption bar into a cached off-screen bitmap and copies that bitmap to the window.
 * Resizing or setting NameTitle calls Repaint2, which resizes the bitmap if needed, paints a grey
 * gradient strip, a divider line and the centered title, then has Paint2 copy the result to the
 * window handle. The Paint event only redraws the cached bitmap. One pen and one brush are
 * recolored for every drawing step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELLADOR.KeepMoney.UI {

    class Title : Control {

		#region Designer generated code

		#region Fields

		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// Title
			// 
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Title_Paint);
			this.Resize += new System.EventHandler(this.Title_Resize);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			// The pen, brush and cached bitmap are created by this control outside the designer
			// container, so they are released here separately.
			if (disposing) {
				pen1.Dispose();
				sb1.Dispose();
				if (_offBmp != null)
					_offBmp.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Load/Save

		private Bitmap _offBmp = null;

		private Pen pen1;
		private SolidBrush sb1;

		private String title = "";

		internal Title() {

			pen1 = new Pen(Color.Empty);
			sb1 = new SolidBrush(Color.Empty);

			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserMouse, true);
			// Title_Resize rebuilds the bitmap on resize, and the bitmap covers the whole client
			// area, so no background erase is needed.
			SetStyle(ControlStyles.ResizeRedraw, false);
			SetStyle(ControlStyles.Opaque, true);
			InitializeComponent();
		}

		private void Title_Resize(object sender, EventArgs e) {
			Repaint2();
		}

		private void Title_Paint(object sender, PaintEventArgs e) {
			e.Graphics.DrawImage(_offBmp, 0, 0);
		}

		private void Repaint2() {

			if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1)
				return;

			if (_offBmp == null || _offBmp.Height != ClientRectangle.Height || _offBmp.Width != ClientRectangle.Width) {
				if (_offBmp != null)
					_offBmp.Dispose();
				_offBmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			}

			Graphics g = Graphics.FromImage(_offBmp);
			g.Clear(Color.White);
			PaintWidget(g);
			g.Dispose();
			Paint2();
		}

		private void Paint2() {
			// A stale bitmap is rebuilt first; Repaint2 then calls back here, and with the sizes
			// now matching, the second call takes the copy branch.
			if (_offBmp == null || _offBmp.Height != this.ClientRectangle.Height || _offBmp.Width != this.ClientRectangle.Width)
				Repaint2();
			else {
				if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1) {
					return;
				}

				Graphics g = Graphics.FromHwnd(base.Handle);
				g.DrawImage(_offBmp, 0, 0);
				g.Dispose();
			}
		}

		private void DrawFillVGradient(Graphics g_, Rectangle rect1, Color color1, Color color2) {

			int r, gr, b;

			for (int i = 0; i < rect1.Height; i++) {
				// Integer blend with color1 weighted by (H-1-i)/(H-1): for the 15-pixel strip, row
				// 0 red is 139 + 14*94/14 = 233 and row 14 red is 139, so color1 is the top.
				r = color2.R + (rect1.Height - 1 - i) * (color1.R - color2.R) / (rect1.Height - 1);
				gr = color2.G + (rect1.Height - 1 - i) * (color1.G - color2.G) / (rect1.Height - 1);
				b = color2.B + (rect1.Height - 1 - i) * (color1.B - color2.B) / (rect1.Height - 1);
				pen1.Color = Color.FromArgb(255, r, gr, b);
				g_.DrawLine(pen1, rect1.Left, rect1.Top + i, rect1.Right - 1, rect1.Top + i);

			}

		}
		private void PaintWidget(Graphics g) {

			Rectangle r1 = new Rectangle(0, 0, ClientRectangle.Width, 15);
			DrawFillVGradient(g, r1, Color.FromArgb(255, 233, 233, 233), Color.FromArgb(255, 139, 139, 139));

			pen1.Color = Color.FromArgb(255, 102, 102, 102);
			g.DrawLine(pen1, 0, 15, ClientRectangle.Width, 15);

			Font font = new Font("Tahoma", 8f, FontStyle.Bold);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;

			sb1.Color = Color.FromArgb(255, 255, 255, 255);
			// A white copy one pixel left and down under the black text gives an embossed look;
			// center alignment makes x the text's midpoint.
			g.DrawString(title, font, sb1, (ClientRectangle.Width / 2) - 1, (ClientRectangle.Height - font.Height) / 2 + 1, sf);
			sb1.Color = Color.FromArgb(255, 0, 0, 0);
			g.DrawString(title, font, sb1, ClientRectangle.Width / 2, (ClientRectangle.Height - font.Height) / 2, sf);

			font.Dispose();
			sf.Dispose();

		}

		public String NameTitle {
			get {
				return this.title;
			}
			set {
				title = value;
				// Setting the title redraws at once instead of waiting for a Paint event.
				Repaint2();
			}
		}

		#endregion

	}
}

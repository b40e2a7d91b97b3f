// Stand-in for the third-party BSE.Windows.Forms panel library (Panel, XPanderPanelList,
// XPanderPanel): panels with a painted caption bar over their content. Only what KeepMoney uses.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    /// <summary>
    /// The library's PanelStyle also offers Office2007 and its CaptionStyle also offers Flat; this
    /// stub defines one value each.
    /// </summary>
    public enum PanelStyle
    {
        Default
    }

    public enum CaptionStyle
    {
        Normal
    }

    public class XPanderStateChangeEventArgs : EventArgs
    {
    }

    /// <summary>Colours of a <see cref="Panel"/>.</summary>
    public class PanelCustomColors
    {
        public Color BorderColor { get; set; } = Color.FromArgb(184, 184, 184);
        public Color CaptionCloseIcon { get; set; } = SystemColors.ControlText;
        public Color CaptionExpandIcon { get; set; } = SystemColors.ControlText;
        public Color CaptionGradientBegin { get; set; } = SystemColors.ControlLightLight;
        public Color CaptionGradientEnd { get; set; } = SystemColors.ButtonFace;
        public Color CaptionGradientMiddle { get; set; }
        public Color CaptionSelectedGradientBegin { get; set; }
        public Color CaptionSelectedGradientEnd { get; set; }
        public Color CaptionText { get; set; } = SystemColors.ControlText;
        public Color CollapsedCaptionText { get; set; }
        public Color ContentGradientBegin { get; set; } = SystemColors.ButtonFace;
        public Color ContentGradientEnd { get; set; } = SystemColors.ButtonFace;
        public Color InnerBorderColor { get; set; }
    }

    /// <summary>Colours of an <see cref="XPanderPanel"/>.</summary>
    public class XPanderPanelCustomColors
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public Color BorderColor { get; set; } = Color.FromArgb(184, 184, 184);
        public Color CaptionCheckedGradientBegin { get; set; }
        public Color CaptionCheckedGradientEnd { get; set; }
        public Color CaptionCheckedGradientMiddle { get; set; }
        public Color CaptionCloseIcon { get; set; }
        public Color CaptionExpandIcon { get; set; }
        public Color CaptionGradientBegin { get; set; } = SystemColors.ControlLightLight;
        public Color CaptionGradientEnd { get; set; } = SystemColors.ButtonFace;
        public Color CaptionGradientMiddle { get; set; }
        public Color CaptionPressedGradientBegin { get; set; }
        public Color CaptionPressedGradientEnd { get; set; }
        public Color CaptionPressedGradientMiddle { get; set; }
        public Color CaptionSelectedGradientBegin { get; set; } = Color.FromArgb(194, 224, 255);
        public Color CaptionSelectedGradientEnd { get; set; } = Color.FromArgb(194, 224, 255);
        public Color CaptionSelectedGradientMiddle { get; set; }
        public Color CaptionSelectedText { get; set; } = SystemColors.ControlText;
        public Color CaptionText { get; set; } = SystemColors.ControlText;
        public Color FlatCaptionGradientBegin { get; set; }
        public Color FlatCaptionGradientEnd { get; set; }
        public Color InnerBorderColor { get; set; }
    }

    /// <summary>
    /// A panel with a caption bar (Image and Text) of CaptionHeight pixels at its top; the top
    /// padding keeps docked children below the caption.
    /// </summary>
    public abstract class CaptionPanel : System.Windows.Forms.Panel
    {
        private int captionHeight;
        private Font captionFont;
        private Image image;

        protected CaptionPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            CaptionHeight = 20;
        }

        public int CaptionHeight
        {
            get { return captionHeight; }
            set
            {
                captionHeight = value;
                Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom);
                Invalidate();
            }
        }

        public Font CaptionFont
        {
            get { return captionFont ?? Font; }
            set { captionFont = value; Invalidate(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        /// <summary>
        /// PanelStyle and the three tooltip texts are only stored here; the stub never paints by
        /// style or shows tooltips, which the library does.
        /// </summary>
        public PanelStyle PanelStyle { get; set; }
        public string ToolTipTextCloseIcon { get; set; }
        public string ToolTipTextExpandIconPanelCollapsed { get; set; }
        public string ToolTipTextExpandIconPanelExpanded { get; set; }

        protected Rectangle CaptionRectangle
        {
            get { return new Rectangle(0, 0, Width, captionHeight); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <summary>Fills the caption and draws the image, the text and a bottom border line.</summary>
        protected void PaintCaption(Graphics g, Color begin, Color end, Color text, Color border, LinearGradientMode mode)
        {
            Rectangle r = CaptionRectangle;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(r, begin, end, mode))
            {
                g.FillRectangle(brush, r);
            }
            int x = 4;
            if (image != null)
            {
                g.DrawImage(image, x, (r.Height - image.Height) / 2, image.Width, image.Height);
                x += image.Width + 4;
            }
            TextRenderer.DrawText(g, Text, CaptionFont, new Rectangle(x, 0, r.Width - x - r.Height, r.Height), text,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            using (Pen pen = new Pen(border))
            {
                g.DrawLine(pen, 0, r.Bottom - 1, r.Width, r.Bottom - 1);
            }
        }
    }

    /// <summary>
    /// A captioned panel; with ShowExpandIcon its caption has an icon that collapses the panel to
    /// its caption and, on the next click, expands it again, raising PanelExpanding.
    /// </summary>
    public class Panel : CaptionPanel
    {
        private readonly PanelCustomColors customColors = new PanelCustomColors();
        private bool showExpandIcon;
        private bool expand = true;
        private DockStyle expandedDock;
        private Size expandedSize;

        public event EventHandler<XPanderStateChangeEventArgs> PanelExpanding;

        /// <summary>
        /// Only stored: collapsing or expanding never touches it, while the library keeps an
        /// associated splitter's visibility in step with the panel.
        /// </summary>
        public Splitter AssociatedSplitter { get; set; }
        public LinearGradientMode LinearGradientMode { get; set; } = LinearGradientMode.Vertical;

        public PanelCustomColors CustomColors
        {
            get { return customColors; }
        }

        public bool ShowExpandIcon
        {
            get { return showExpandIcon; }
            set { showExpandIcon = value; Invalidate(); }
        }

        /// <summary>
        /// Collapsed, a panel docked left or right keeps a strip of the caption's height in width,
        /// any other keeps its caption at the top; its content is hidden.
        /// </summary>
        public bool Expand
        {
            get { return expand; }
            set
            {
                if (expand == value)
                {
                    return;
                }
                expand = value;
                if (!value)
                {
                    expandedDock = Dock;
                    expandedSize = Size;
                    if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                    {
                        Width = CaptionHeight;
                    }
                    else
                    {
                        Dock = Dock == DockStyle.Fill ? DockStyle.Top : Dock;
                        Height = CaptionHeight;
                    }
                }
                else
                {
                    Dock = expandedDock;
                    Size = expandedSize;
                }
                foreach (Control c in Controls)
                {
                    c.Visible = value;
                }
                if (value && PanelExpanding != null)
                {
                    PanelExpanding(this, new XPanderStateChangeEventArgs());
                }
                Invalidate();
            }
        }

        private Rectangle ExpandIconRectangle
        {
            get { return new Rectangle(Width - CaptionHeight, 0, CaptionHeight, CaptionHeight); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle content = new Rectangle(0, CaptionHeight, Width, Height - CaptionHeight);
            if (content.Width > 0 && content.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(content,
                    customColors.ContentGradientBegin, customColors.ContentGradientEnd, LinearGradientMode))
                {
                    e.Graphics.FillRectangle(brush, content);
                }
            }
            PaintCaption(e.Graphics, customColors.CaptionGradientBegin, customColors.CaptionGradientEnd,
                customColors.CaptionText, customColors.BorderColor, LinearGradientMode);
            if (showExpandIcon)
            {
                // A small left-pointing arrow.
                Rectangle r = ExpandIconRectangle;
                int cx = r.X + r.Width / 2, cy = r.Height / 2;
                using (SolidBrush brush = new SolidBrush(customColors.CaptionExpandIcon))
                {
                    e.Graphics.FillPolygon(brush, new[] { new Point(cx - 3, cy), new Point(cx + 2, cy - 5), new Point(cx + 2, cy + 5) });
                }
            }
            using (Pen pen = new Pen(customColors.BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (showExpandIcon && ExpandIconRectangle.Contains(e.Location))
            {
                Expand = !expand;
            }
        }
    }

    /// <summary>A captioned panel inside an <see cref="XPanderPanelList"/>; collapsed it shows only its caption.</summary>
    public class XPanderPanel : CaptionPanel
    {
        private readonly XPanderPanelCustomColors customColors = new XPanderPanelCustomColors();
        private bool expand;

        public XPanderPanelCustomColors CustomColors
        {
            get { return customColors; }
        }

        /// <summary>Expanding one panel of a list collapses the others.</summary>
        public bool Expand
        {
            get { return expand; }
            set
            {
                if (expand == value)
                {
                    return;
                }
                expand = value;
                XPanderPanelList list = Parent as XPanderPanelList;
                if (list != null)
                {
                    if (value)
                    {
                        list.CollapseOthers(this);
                    }
                    list.PerformLayout();
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(customColors.BackColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            PaintCaption(e.Graphics,
                expand ? customColors.CaptionSelectedGradientBegin : customColors.CaptionGradientBegin,
                expand ? customColors.CaptionSelectedGradientEnd : customColors.CaptionGradientEnd,
                expand ? customColors.CaptionSelectedText : customColors.CaptionText,
                customColors.BorderColor, LinearGradientMode.Vertical);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < CaptionHeight)
            {
                Expand = true;
            }
        }
    }

    /// <summary>
    /// Stacks its XPanderPanels top-down in Controls order: the expanded one (the first if none is)
    /// fills the space left by the others' captions.
    /// </summary>
    public class XPanderPanelList : System.Windows.Forms.Panel
    {
        /// <summary>
        /// These four are only stored; nothing in this stub's layout or painting reads them, while
        /// the library uses them to draw the list and its panels.
        /// </summary>
        public CaptionStyle CaptionStyle { get; set; }
        public Color GradientBackground { get; set; }
        public object PanelColors { get; set; }
        public bool ShowExpandIcon { get; set; }

        internal void CollapseOthers(XPanderPanel expanded)
        {
            foreach (Control c in Controls)
            {
                XPanderPanel p = c as XPanderPanel;
                if (p != null && p != expanded)
                {
                    p.Expand = false;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XPanderPanel p = e.Control as XPanderPanel;
            if (p != null && p.Expand)
            {
                CollapseOthers(p);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            XPanderPanel open = null;
            int captions = 0;
            foreach (Control c in Controls)
            {
                XPanderPanel p = c as XPanderPanel;
                if (p != null)
                {
                    captions += p.CaptionHeight;
                    if (open == null || (p.Expand && !open.Expand))
                    {
                        open = p;
                    }
                }
            }
            int y = 0;
            foreach (Control c in Controls)
            {
                XPanderPanel p = c as XPanderPanel;
                if (p != null)
                {
                    int h = p == open ? Math.Max(ClientSize.Height - captions + p.CaptionHeight, p.CaptionHeight) : p.CaptionHeight;
                    p.SetBounds(0, y, ClientSize.Width, h);
                    y += h;
                }
            }
        }
    }
}

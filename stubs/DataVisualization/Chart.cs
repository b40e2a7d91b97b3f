// Stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting),
// which does not run under Mono. It keeps chart areas, legends, series and points as KeepMoney
// fills them and draws them plainly: pies as slices, other series as columns or lines.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Column,
        Spline,
        Pie
    }

    public enum MarkerStyle
    {
        None,
        Circle
    }

    /// <summary>An element found by Name in its collection.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        /// <summary>
        /// Area3DStyle and AxisX are kept but Chart.OnPaint never reads them, so, unlike the
        /// framework chart, Enable3D, point depth and axis margins change nothing in the drawing.
        /// </summary>
        public Area3DStyle Area3DStyle { get; } = new Area3DStyle();
        public Axis AxisX { get; } = new Axis();
    }

    public class Area3DStyle
    {
        public bool Enable3D { get; set; }
        public bool IsClustered { get; set; }
        public int PointDepth { get; set; }
        public int PointGapDepth { get; set; }
    }

    public class Axis
    {
        public bool IsMarginVisible { get; set; }
    }

    public class Legend : ChartNamedElement
    {
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public string Label { get; set; }
        public string AxisLabel { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>A numeric X is kept as XValue; any other X becomes the AxisLabel.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint p = new DataPoint();
            p.YValues = yValue.Select(y => Convert.ToDouble(y)).ToArray();
            if (xValue is string || !(xValue is IConvertible))
            {
                p.AxisLabel = Convert.ToString(xValue);
            }
            else
            {
                p.XValue = Convert.ToDouble(xValue);
            }
            Add(p);
            return Count - 1;
        }
    }

    public class Series : ChartNamedElement
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();

        public Series()
        {
            YValuesPerPoint = 1;
            ChartType = SeriesChartType.Column;
            LabelForeColor = Color.Black;
            BorderWidth = 1;
        }

        public Series(string name, int yValues) : this()
        {
            Name = name;
            YValuesPerPoint = yValues;
        }

        /// <summary>Custom drawing properties by name (e.g. "PieLabelStyle"); kept, not drawn.</summary>
        public string this[string name]
        {
            get { string v; return customProperties.TryGetValue(name, out v) ? v : null; }
            set { customProperties[name] = value; }
        }

        public int YValuesPerPoint { get; set; }
        /// <summary>
        /// ChartArea and Legend are never read when drawing: every series goes into the one plot
        /// area, unlike the framework chart, which places each series in its named chart area.
        /// </summary>
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color LabelForeColor { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; }
        public int BorderWidth { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    /// <summary>A list of elements, indexed by position or by Name; changes repaint the chart.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Control owner;

        internal ChartNamedElementCollection(Control owner)
        {
            this.owner = owner;
        }

        public T this[string name]
        {
            get
            {
                T item = this.FirstOrDefault(x => x.Name == name);
                if (item == null)
                {
                    throw new ArgumentException("No element named '" + name + "'.");
                }
                return item;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Invalidate();
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Control owner) : base(owner) { }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Control owner) : base(owner) { }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Control owner) : base(owner) { }

        public Series Add(string name)
        {
            Series s = new Series(name, 1);
            Add(s);
            return s;
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette =
        {
            Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple,
            Color.DarkCyan, Color.Chocolate, Color.SlateGray, Color.OliveDrab, Color.HotPink
        };

        public Chart()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.White;
            ChartAreas = new ChartAreaCollection(this);
            Legends = new LegendCollection(this);
            Series = new SeriesCollection(this);
        }

        public ChartAreaCollection ChartAreas { get; }
        public LegendCollection Legends { get; }
        public SeriesCollection Series { get; }

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Legend: one line of series names (or pie slice labels) at the top.
            Series pie = Series.FirstOrDefault(s => s.ChartType == SeriesChartType.Pie);
            // The legend is drawn even when Legends is empty, unlike the framework chart, which
            // shows one only for a Legend that was added; once any series is a Pie, only the first
            // Pie is drawn and no column or spline series is.
            string[] names = pie != null
                ? pie.Points.Select(p => p.AxisLabel ?? p.XValue.ToString()).ToArray()
                : Series.Select(s => s.Name).ToArray();
            float lx = 4;
            for (int i = 0; i < names.Length; i++)
            {
                using (SolidBrush b = new SolidBrush(Palette[i % Palette.Length]))
                {
                    g.FillRectangle(b, lx, 6, 10, 10);
                }
                g.DrawString(names[i], Font, Brushes.Black, lx + 12, 4);
                lx += 16 + g.MeasureString(names[i], Font).Width;
            }
            Rectangle area = new Rectangle(30, 24, Width - 40, Height - 44);
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            if (pie != null)
            {
                DrawPie(g, pie, area);
                return;
            }
            // Only the first Y value of each point counts, taken as its absolute value, so a
            // negative value is drawn upward like a positive one, unlike the framework chart,
            // which draws it below zero.
            double max = Series.SelectMany(s => s.Points).Select(p => Math.Abs(p.YValues.FirstOrDefault())).DefaultIfEmpty(0).Max();
            int count = Series.Select(s => s.Points.Count).DefaultIfEmpty(0).Max();
            if (count == 0 || max == 0)
            {
                max = 1;
            }
            g.DrawLine(Pens.Gray, area.Left, area.Bottom, area.Right, area.Bottom);
            g.DrawLine(Pens.Gray, area.Left, area.Top, area.Left, area.Bottom);
            float slot = count == 0 ? 0 : (float)area.Width / count;
            for (int si = 0; si < Series.Count; si++)
            {
                Series s = Series[si];
                Color color = Palette[si % Palette.Length];
                PointF[] pts = new PointF[s.Points.Count];
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    double y = p.YValues.FirstOrDefault();
                    float h = (float)(Math.Abs(y) / max * area.Height);
                    // Points are placed by their index, one slot each, so XValue does not set the
                    // position, unlike the framework chart, which places points with numeric X
                    // values by those values.
                    float x = area.Left + slot * i;
                    if (si == 0)
                    {
                        g.DrawString(p.AxisLabel ?? p.XValue.ToString(), Font, Brushes.Black, x + slot / 2 - 6, area.Bottom + 2);
                    }
                    if (s.ChartType == SeriesChartType.Column)
                    {
                        float w = slot / (Series.Count + 1);
                        using (SolidBrush b = new SolidBrush(color))
                        {
                            g.FillRectangle(b, x + w * (si + 0.5f), area.Bottom - h, Math.Max(w - 1, 1), h);
                        }
                    }
                    pts[i] = new PointF(x + slot / 2, area.Bottom - h);
                    if (s.IsValueShownAsLabel)
                    {
                        using (SolidBrush b = new SolidBrush(s.LabelForeColor))
                        {
                            g.DrawString(y.ToString(), Font, b, pts[i].X - 6, pts[i].Y - 14);
                        }
                    }
                }
                if (s.ChartType == SeriesChartType.Spline && pts.Length > 0)
                {
                    using (Pen pen = new Pen(color, Math.Max(s.BorderWidth, 1)))
                    using (SolidBrush b = new SolidBrush(color))
                    {
                        if (pts.Length > 1)
                        {
                            // Spline series are drawn as straight segments between the points, not
                            // as the smoothed curve the framework chart draws.
                            g.DrawLines(pen, pts);
                        }
                        if (s.MarkerStyle == MarkerStyle.Circle)
                        {
                            foreach (PointF pt in pts)
                            {
                                g.FillEllipse(b, pt.X - s.MarkerSize / 2f, pt.Y - s.MarkerSize / 2f, s.MarkerSize, s.MarkerSize);
                            }
                        }
                    }
                }
            }
        }

        private void DrawPie(Graphics g, Series s, Rectangle area)
        {
            double total = s.Points.Sum(p => Math.Abs(p.YValues.FirstOrDefault()));
            if (total == 0)
            {
                return;
            }
            int d = Math.Min(area.Width, area.Height);
            RectangleF r = new RectangleF(area.Left + (area.Width - d) / 2, area.Top, d, d);
            float start = -90;
            for (int i = 0; i < s.Points.Count; i++)
            {
                double y = s.Points[i].YValues.FirstOrDefault();
                float sweep = (float)(Math.Abs(y) / total * 360);
                using (SolidBrush b = new SolidBrush(Palette[i % Palette.Length]))
                {
                    g.FillPie(b, r.X, r.Y, r.Width, r.Height, start, sweep);
                }
                if (s.IsValueShownAsLabel)
                {
                    double a = (start + sweep / 2) * Math.PI / 180;
                    float cx = r.X + r.Width / 2 + (float)(Math.Cos(a) * r.Width / 3);
                    float cy = r.Y + r.Height / 2 + (float)(Math.Sin(a) * r.Height / 3);
                    using (SolidBrush b = new SolidBrush(s.LabelForeColor))
                    {
                        g.DrawString(y.ToString(), Font, b, cx - 10, cy - 6);
                    }
                }
                start += sweep;
            }
        }
    }
}

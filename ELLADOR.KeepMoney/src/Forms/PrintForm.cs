/*
 * Lays out the rows and columns of a ListView on pages in OnPrintPage. The real PrintDocument and
 * ShowPreview both use it; ShowPreview paints each page onto a bitmap. rowIndex and pageNumber
 * carry over from one page to the next and are reset by OnBeginPrint. The fonts array and style
 * hold the current settings. Init must run before the form is used: it loads the PrintStyle, fills
 * the margin boxes and picks the mode. Font or margin edits redraw the preview, and Save writes
 * the fonts back into style before serializing it. PrintStyle reads and writes its fields as XML
 * through XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// Mode 0 previews (and prints) the rows and columns of a ListView under a title and subtitle
    /// with a footer. Mode 1 designs the print style (fonts and margins) that mode 0 uses.
    /// </summary>
    public class PrintForm : ParentForm
    {
        private IContainer components = null;
        ListView listView = null;
        string title = string.Empty;
        string subtitle = string.Empty;
        string footer = string.Empty;
        /// <summary>
        /// Stays null until Init has filled the margin boxes, and OnMarginChanged treats null as
        /// "not ready yet".
        /// </summary>
        PrintStyle style = null;
        /// <summary>
        /// Holds five fonts in a fixed order (title, subtitle, header, rows, footer). This order
        /// matches the fontButtons and fontLabels indexes and PrintStyle.GetFonts.
        /// </summary>
        Font[] fonts = null;
        /// <summary>
        /// Next row to print and the page number, reset at the start of every print run.
        /// </summary>
        int rowIndex = 0;
        int pageNumber = 0;

        public PrintForm()
        {
            InitializeComponent();
            Program.Translation.ApplyTo(this);
        }

        /// <summary>
        /// Mode 0 shows only the print button and mode 1 shows the style panel and the save button.
        /// Any other value hides all three but still gets the mode 1 window title.
        /// </summary>
        public void Init(ListView listView, string title, string subtitle, string footer, int mode)
        {
            this.listView = listView;
            this.title = title;
            this.subtitle = subtitle;
            this.footer = footer;
            // style stays null while the margin boxes are filled, so OnMarginChanged ignores them.
            PrintStyle loaded = PrintStyle.Load();
            fonts = loaded.GetFonts();
            numLeft.Value = loaded.MarginLeft;
            numTop.Value = loaded.MarginTop;
            numRight.Value = loaded.MarginRight;
            numBottom.Value = loaded.MarginBottom;
            style = loaded;
            ShowFontNames();
            panelStyle.Visible = mode == 1;
            buttonPrint.Visible = mode == 0;
            buttonSave.Visible = mode == 1;
            Text = mode == 0 ? "打印预览" : "打印样式设计";
            // A real print run takes its margins from printDocument1, so they are copied there.
            // The preview reads style directly.
            ApplyMargins();
            ShowPreview();
        }

        /// <summary>
        /// Draws every page of an A4 sheet (in 1/100 inch) at 60% on a bitmap and shows them one
        /// under the other. The pages are drawn here rather than through a print controller, which would ask
        /// for an installed printer.
        /// </summary>
        void ShowPreview()
        {
            // Each preview bitmap is disposed before its PictureBox is removed. The cast holds
            // because ShowPreview is the only code shown that adds controls to this panel.
            foreach (Control control in flowLayoutPanelPages.Controls)
                ((PictureBox)control).Image.Dispose();
            flowLayoutPanelPages.Controls.Clear();
            Rectangle page = new Rectangle(0, 0, 827, 1169);
            // With the default margins of 60 on every side, this is (60, 60, 707, 1049): 827 - 120
            // = 707 and 1169 - 120 = 1049.
            Rectangle margin = new Rectangle(style.MarginLeft, style.MarginTop,
                page.Width - style.MarginLeft - style.MarginRight, page.Height - style.MarginTop - style.MarginBottom);
            // Resets rowIndex and pageNumber so the preview starts at row 0 on page 1, the same as
            // a real print run.
            OnBeginPrint(this, new PrintEventArgs());
            bool more = true;
            while (more)
            {
                // Integer arithmetic gives 496 x 701 pixels: 827 * 6 / 10 = 496 and 1169 * 6 / 10
                // = 701.
                Bitmap bitmap = new Bitmap(page.Width * 6 / 10, page.Height * 6 / 10);
                // At 100 dpi a point size maps to 1/100 inch units, which the transform then scales.
                bitmap.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.DrawRectangle(Pens.Gray, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                    g.ScaleTransform(0.6f, 0.6f);
                    // The page settings argument is null. OnPrintPage reads only Graphics and
                    // MarginBounds and sets HasMorePages.
                    PrintPageEventArgs e = new PrintPageEventArgs(g, margin, page, null);
                    OnPrintPage(this, e);
                    // The loop stops once no rows are left. An empty list still produces one page
                    // with the header and footer.
                    more = e.HasMorePages;
                }
                PictureBox pictureBox = new PictureBox();
                pictureBox.Image = bitmap;
                pictureBox.Size = bitmap.Size;
                flowLayoutPanelPages.Controls.Add(pictureBox);
            }
        }

        void ApplyMargins()
        {
            printDocument1.DefaultPageSettings.Margins = new Margins(style.MarginLeft, style.MarginRight, style.MarginTop, style.MarginBottom);
        }

        void ShowFontNames()
        {
            // The loop runs to fontButtons.Length but also indexes fontLabels and fonts, so all
            // three arrays must hold five entries.
            for (int i = 0; i < fontButtons.Length; i++)
                fontLabels[i].Text = fonts[i].Name + " " + fonts[i].SizeInPoints + "pt" + (fonts[i].Bold ? " B" : "");
        }

        void OnFontClick(object sender, EventArgs e)
        {
            // The position of the clicked button in fontButtons tells which of the five fonts to
            // replace.
            int i = Array.IndexOf(fontButtons, sender);
            FontDialog dialog = new FontDialog();
            dialog.Font = fonts[i];
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The change stays in memory only. style keeps the old font strings until Save
                // calls SetFonts.
                fonts[i] = dialog.Font;
                ShowFontNames();
                ShowPreview();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Runs on every ValueChanged, including the assignments made in Init, which the null check
        /// skips. Each change redraws the whole preview.
        /// </summary>
        void OnMarginChanged(object sender, EventArgs e)
        {
            if (style == null)
                return;
            // Each box allows 0 to 500 hundredths of an inch, and the decimal value is truncated
            // to int.
            style.MarginLeft = (int)numLeft.Value;
            style.MarginTop = (int)numTop.Value;
            style.MarginRight = (int)numRight.Value;
            style.MarginBottom = (int)numBottom.Value;
            ApplyMargins();
            ShowPreview();
        }

        void buttonSave_Click(object sender, EventArgs e)
        {
            // Fonts must be written into style before Save because font edits exist only in the
            // fonts array. Margins are already in style through OnMarginChanged.
            style.SetFonts(fonts);
            style.Save();
        }

        void buttonPrint_Click(object sender, EventArgs e)
        {
            PrintDialog dialog = new PrintDialog();
            dialog.Document = printDocument1;
            dialog.UseEXDialog = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                printDocument1.Print();
            dialog.Dispose();
        }

        void OnBeginPrint(object sender, PrintEventArgs e)
        {
            rowIndex = 0;
            pageNumber = 0;
        }

        /// <summary>
        /// Draws the title and subtitle (first page), the column header, as many rows as fit and
        /// the footer with the page number. Column widths are scaled to the page width.
        /// </summary>
        void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle area = e.MarginBounds;
            Font titleFont = fonts[0], subtitleFont = fonts[1], headerFont = fonts[2], bodyFont = fonts[3], footerFont = fonts[4];
            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;
            float y = area.Top;
            // Records where this page starts so the loop below can force at least one row onto it.
            int firstRow = rowIndex;
            pageNumber++;

            // Title and subtitle appear only on page 1, which pushes that page's header lower than
            // on later pages.
            if (pageNumber == 1)
            {
                g.DrawString(title, titleFont, Brushes.Black, new RectangleF(area.Left, y, area.Width, titleFont.GetHeight(g)), center);
                y += titleFont.GetHeight(g) + 4;
                g.DrawString(subtitle, subtitleFont, Brushes.Black, new RectangleF(area.Left, y, area.Width, subtitleFont.GetHeight(g)), center);
                y += subtitleFont.GetHeight(g) + 10;
            }

            // Visible columns in display order.
            List<ColumnHeader> columns = new List<ColumnHeader>();
            foreach (ColumnHeader column in listView.Columns)
                if (column.Width > 0)
                    columns.Add(column);
            // Columns are sorted by DisplayIndex so reordered columns print in their on-screen
            // order. Zero-width columns were left out above.
            columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            float total = 0;
            foreach (ColumnHeader column in columns)
                total += column.Width;
            // For example, column widths of 150 + 80 + 240 = 470 on a 707-wide area give a scale
            // of about 1.504, so the 150 column prints about 225.6 wide. With no columns, the
            // scale falls back to 1.
            float scale = total > 0 ? area.Width / total : 1;

            float footerHeight = footerFont.GetHeight(g) + 6;
            float headerHeight = headerFont.GetHeight(g) + 4;
            // Each header and row height is the font's line height plus 4 units of padding. The
            // footer reserve adds 6 for its rule line.
            float rowHeight = bodyFont.GetHeight(g) + 4;

            DrawRow(g, columns, scale, area.Left, y, headerHeight, headerFont, null);
            y += headerHeight;
            g.DrawLine(Pens.Black, area.Left, y, area.Right, y);
            // At least one row goes on every page, so the run always ends.
            while (rowIndex < listView.Items.Count && (rowIndex == firstRow || y + rowHeight <= area.Bottom - footerHeight))
            {
                DrawRow(g, columns, scale, area.Left, y, rowHeight, bodyFont, listView.Items[rowIndex]);
                y += rowHeight;
                g.DrawLine(Pens.LightGray, area.Left, y, area.Right, y);
                rowIndex++;
            }

            // The footer is anchored to the bottom of the margin area, whatever number of rows is
            // drawn above it.
            float footerTop = area.Bottom - footerFont.GetHeight(g);
            g.DrawLine(Pens.Black, area.Left, footerTop - 3, area.Right, footerTop - 3);
            g.DrawString(footer, footerFont, Brushes.Black, area.Left, footerTop);
            StringFormat right = new StringFormat();
            right.Alignment = StringAlignment.Far;
            g.DrawString("第 " + pageNumber + " 页", footerFont, Brushes.Black, new RectangleF(area.Left, footerTop, area.Width, footerFont.GetHeight(g)), right);

            // rowIndex keeps its value into the next call, which picks up at the first row not yet
            // printed.
            e.HasMorePages = rowIndex < listView.Items.Count;
            center.Dispose();
            right.Dispose();
        }

        /// <summary>
        /// Draws the column headers when item is null, otherwise the item's cells.
        /// </summary>
        static void DrawRow(Graphics g, List<ColumnHeader> columns, float scale, float x, float y, float height, Font font, ListViewItem item)
        {
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Trimming = StringTrimming.EllipsisCharacter;
            foreach (ColumnHeader column in columns)
            {
                // Each scaled width moves x to the next column, and text sits 2 units inside each
                // edge of its cell.
                float width = column.Width * scale;
                string text = column.Text;
                if (item != null)
                    text = column.Index < item.SubItems.Count ? item.SubItems[column.Index].Text : string.Empty;
                // Alignment mirrors the column's TextAlign, and anything other than Right or
                // Center prints left-aligned.
                format.Alignment = column.TextAlign == HorizontalAlignment.Right ? StringAlignment.Far
                    : column.TextAlign == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                g.DrawString(text, font, Brushes.Black, new RectangleF(x + 2, y + 2, width - 4, height - 2), format);
                x += width;
            }
            format.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.flowLayoutPanelPages = new System.Windows.Forms.FlowLayoutPanel();
            this.panelStyle = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.numLeft = new System.Windows.Forms.NumericUpDown();
            this.numTop = new System.Windows.Forms.NumericUpDown();
            this.numRight = new System.Windows.Forms.NumericUpDown();
            this.numBottom = new System.Windows.Forms.NumericUpDown();
            this.panelStyle.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
            // 
            // flowLayoutPanelPages
            // 
            this.flowLayoutPanelPages.AutoScroll = true;
            this.flowLayoutPanelPages.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.flowLayoutPanelPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelPages.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelPages.Name = "flowLayoutPanelPages";
            this.flowLayoutPanelPages.TabIndex = 0;
            this.flowLayoutPanelPages.WrapContents = false;
            // 
            // panelStyle: a font button with its font name for title, subtitle, header, rows and
            // footer, then the four margins in hundredths of an inch
            // 
            string[] fontCaptions = new string[] { "标题字体", "副标题字体", "列头字体", "内容字体", "页脚字体" };
            this.fontButtons = new System.Windows.Forms.Button[fontCaptions.Length];
            this.fontLabels = new System.Windows.Forms.Label[fontCaptions.Length];
            for (int i = 0; i < fontCaptions.Length; i++)
            {
                this.fontButtons[i] = new System.Windows.Forms.Button();
                this.fontButtons[i].Location = new System.Drawing.Point(8, 8 + i * 48);
                this.fontButtons[i].Size = new System.Drawing.Size(160, 23);
                this.fontButtons[i].Name = "buttonFont" + i;
                this.fontButtons[i].Text = fontCaptions[i];
                this.fontButtons[i].UseVisualStyleBackColor = true;
                this.fontButtons[i].Click += new System.EventHandler(this.OnFontClick);
                this.fontLabels[i] = new System.Windows.Forms.Label();
                this.fontLabels[i].Location = new System.Drawing.Point(8, 34 + i * 48);
                this.fontLabels[i].Size = new System.Drawing.Size(160, 14);
                this.fontLabels[i].Name = "labelFont" + i;
                this.panelStyle.Controls.Add(this.fontButtons[i]);
                this.panelStyle.Controls.Add(this.fontLabels[i]);
            }
            System.Windows.Forms.NumericUpDown[] margins = new System.Windows.Forms.NumericUpDown[] { this.numLeft, this.numTop, this.numRight, this.numBottom };
            string[] marginCaptions = new string[] { "左边距", "上边距", "右边距", "下边距" };
            for (int i = 0; i < margins.Length; i++)
            {
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Location = new System.Drawing.Point(8, 252 + i * 28);
                label.Size = new System.Drawing.Size(80, 14);
                label.Text = marginCaptions[i];
                margins[i].Location = new System.Drawing.Point(92, 248 + i * 28);
                margins[i].Size = new System.Drawing.Size(76, 21);
                margins[i].Maximum = 500;
                margins[i].Name = "numMargin" + i;
                margins[i].ValueChanged += new System.EventHandler(this.OnMarginChanged);
                this.panelStyle.Controls.Add(label);
                this.panelStyle.Controls.Add(margins[i]);
            }
            this.panelStyle.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelStyle.Name = "panelStyle";
            this.panelStyle.Size = new System.Drawing.Size(178, 400);
            this.panelStyle.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonPrint);
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Controls.Add(this.buttonClose);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(760, 36);
            this.panelBottom.TabIndex = 2;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(8, 6);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(75, 23);
            this.buttonPrint.TabIndex = 0;
            this.buttonPrint.Text = "打印";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(8, 6);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = LanguageUtil.保存;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(89, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += (s, e) => Close();
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 560);
            this.Controls.Add(this.flowLayoutPanelPages);
            this.Controls.Add(this.panelStyle);
            this.Controls.Add(this.panelBottom);
            this.Name = "PrintForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印";
            this.panelStyle.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPages;
        private System.Windows.Forms.Panel panelStyle;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button[] fontButtons;
        private System.Windows.Forms.Label[] fontLabels;
        private System.Windows.Forms.NumericUpDown numLeft;
        private System.Windows.Forms.NumericUpDown numTop;
        private System.Windows.Forms.NumericUpDown numRight;
        private System.Windows.Forms.NumericUpDown numBottom;
    }

    /// <summary>
    /// The print style kept as XML in AppDefines.stylePath: fonts (as FontConverter strings) for
    /// title, subtitle, column header, rows and footer, and margins in hundredths of an inch.
    /// </summary>
    public class PrintStyle
    {
        /// <summary>
        /// Defaults are FontConverter invariant strings that GetFonts parses back into Font
        /// objects.
        /// </summary>
        public string TitleFont = "宋体, 16pt, style=Bold";
        public string SubtitleFont = "宋体, 10pt";
        public string HeaderFont = "宋体, 9pt, style=Bold";
        public string BodyFont = "宋体, 9pt";
        public string FooterFont = "宋体, 8pt";
        public int MarginLeft = 60;
        public int MarginTop = 60;
        public int MarginRight = 60;
        public int MarginBottom = 60;

        static string FileName
        {
            // The path is joined by plain concatenation, so stylePath must end with its own
            // separator.
            get { return AppDefines.stylePath + "PrintStyle.xml"; }
        }

        /// <summary>
        /// The saved style, or the defaults when no file is there.
        /// </summary>
        public static PrintStyle Load()
        {
            if (!File.Exists(FileName))
                return new PrintStyle();
            XmlSerializer serializer = new XmlSerializer(typeof(PrintStyle));
            using (FileStream stream = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                return (PrintStyle)serializer.Deserialize(stream);
        }

        public void Save()
        {
            // Creates the folder if it is absent, and FileMode.Create overwrites any earlier file.
            Directory.CreateDirectory(AppDefines.stylePath);
            XmlSerializer serializer = new XmlSerializer(typeof(PrintStyle));
            using (FileStream stream = new FileStream(FileName, FileMode.Create))
                serializer.Serialize(stream, this);
        }

        public Font[] GetFonts()
        {
            FontConverter converter = new FontConverter();
            // Array order must match the indexes OnPrintPage reads: 0 title, 1 subtitle, 2 header,
            // 3 rows, 4 footer.
            string[] names = new string[] { TitleFont, SubtitleFont, HeaderFont, BodyFont, FooterFont };
            Font[] result = new Font[names.Length];
            for (int i = 0; i < names.Length; i++)
                result[i] = (Font)converter.ConvertFromInvariantString(names[i]);
            return result;
        }

        public void SetFonts(Font[] fonts)
        {
            // Expects at least five fonts, in the same order that GetFonts returns them.
            FontConverter converter = new FontConverter();
            TitleFont = converter.ConvertToInvariantString(fonts[0]);
            SubtitleFont = converter.ConvertToInvariantString(fonts[1]);
            HeaderFont = converter.ConvertToInvariantString(fonts[2]);
            BodyFont = converter.ConvertToInvariantString(fonts[3]);
            FooterFont = converter.ConvertToInvariantString(fonts[4]);
        }
    }
}

/*
 * Draws the hover box for the entry list's hot item. It fills a slightly translucent background,
 * draws a gray border, writes the entry's name in bold, then writes seven detail lines below it in
 * the list's font. The amount line is coloured by the sign of the money. Rows whose object is not
 * an EntryField draw nothing.
 */
using System;
using System.Drawing;
using BrightIdeasSoftware;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.UI
{
    /// <summary>
    /// Overlay of the entry list's hot item: a box with the details of the entry under the mouse.
    /// </summary>
    public class ListViewHotItem : AbstractOverlay
    {
        public ListViewHotItem()
        {
            // Room for the name and seven detail lines.
            Size = new Size(260, 150);
        }

        public override void Draw(ObjectListView olv, OLVListItem item, Graphics g, Rectangle r)
        {
            EntryField field = item.RowObject as EntryField;
            if (field == null) return;

            // Alpha 240 leaves the box slightly see-through over the list.
            using (SolidBrush back = new SolidBrush(Color.FromArgb(240, 255, 255, 225)))
                g.FillRectangle(back, r);
            // Width and height minus 1 keep the right and bottom border inside r.
            g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width - 1, r.Height - 1);

            // The colours are stored as ARGB ints. Only a positive amount uses PlusColor; zero and
            // negative amounts use MinusColor.
            Color moneyColor = Color.FromArgb(field.Money > 0 ? Program.AppConfig.Money.PlusColor : Program.AppConfig.Money.MinusColor);
            string[] lines = new string[]
            {
                LanguageUtil.日期 + ": " + field.columnDate,
                LanguageUtil.金额 + ": " + field.columnMoney,
                "群组: " + field.columnGroupName,
                "钱袋: " + field.columnBankName,
                LanguageUtil.标记 + ": " + field.columnTag,
                LanguageUtil.提醒 + ": " + field.columnAlertDate,
                LanguageUtil.备注 + ": " + field.columnNote,
            };

            using (Font bold = new Font(olv.Font, FontStyle.Bold))
            {
                // The text starts 6 pixels in and 4 down, with 6 pixels of margin on each side.
                // Each later line moves down by the font height plus 1.
                RectangleF line = new RectangleF(r.X + 6, r.Y + 4, r.Width - 12, bold.Height);
                g.DrawString(field.columnName, bold, Brushes.Black, line);
                for (int i = 0; i < lines.Length; i++)
                {
                    line.Y += olv.Font.Height + 1;
                    // Index 1 is the amount line, the only one drawn in moneyColor.
                    using (SolidBrush brush = new SolidBrush(i == 1 ? moneyColor : Color.Black))
                        g.DrawString(lines[i], olv.Font, brush, line);
                }
            }
        }
    }
}

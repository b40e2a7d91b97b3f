/*
 * Paints a dialog banner into a new bitmap: a horizontal dark-to-light blue gradient, an optional
 * image at the left, then a bold title line and a normal text line in white. It puts the bitmap in
 * the PictureBox and disposes the image that was there before.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ELLADOR.Utility
{
    /// <summary>
    /// 对话框顶部的横幅: 图标, 标题, 一行说明
    /// </summary>
    public static class BannerFactory
    {
        public static void CreateBannerEx(Form form, PictureBox picture, Image image, string title, string text)
        {
            // A picture box of zero size falls back to the form's client width and a height of 55
            // pixels.
            int width = picture.Width > 0 ? picture.Width : form.ClientSize.Width;
            int height = picture.Height > 0 ? picture.Height : 55;

            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Rectangle rect = new Rectangle(0, 0, width, height);
                using (LinearGradientBrush brush = new LinearGradientBrush(rect,
                    Color.FromArgb(41, 70, 130), Color.FromArgb(110, 150, 210), LinearGradientMode.Horizontal))
                {
                    g.FillRectangle(brush, rect);
                }

                int x = 10;
                if (image != null)
                {
                    g.DrawImage(image, x, (height - image.Height) / 2, image.Width, image.Height);
                    // The text starts 10 pixels after the image; a 32-pixel image puts it at x =
                    // 52.
                    x += image.Width + 10;
                }

                // The title is 1.4 times the form's font size; for example, 9 pt gives 12.6 pt.
                using (Font titleFont = new Font(form.Font.FontFamily, form.Font.Size * 1.4f, FontStyle.Bold))
                using (Font textFont = new Font(form.Font.FontFamily, form.Font.Size))
                using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
                {
                    // NoWrap with EllipsisCharacter keeps each string on one line and cuts
                    // overlong text with an ellipsis within width - x - 5.
                    sf.Trimming = StringTrimming.EllipsisCharacter;
                    int titleHeight = (int)titleFont.GetHeight(g);
                    int textHeight = (int)textFont.GetHeight(g);
                    // Centres both lines plus a 4-pixel gap vertically. For example, height 55
                    // with a title of 20 and a text of 14 pixels gives y = (55 - 20 - 14 - 4) / 2
                    // = 8.
                    int y = (height - titleHeight - textHeight - 4) / 2;
                    g.DrawString(title ?? string.Empty, titleFont, Brushes.White,
                        new RectangleF(x, y, width - x - 5, titleHeight + 2), sf);
                    g.DrawString(text ?? string.Empty, textFont, Brushes.White,
                        new RectangleF(x, y + titleHeight + 4, width - x - 5, textHeight + 2), sf);
                }
            }

            // The old image is disposed, so the caller must not still be using whatever image the
            // picture box held before.
            if (picture.Image != null) picture.Image.Dispose();
            picture.Image = bmp;
        }
    }
}

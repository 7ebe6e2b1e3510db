/*
 * Draws a watermark string rotated across a rectangle and leaves the caller's Graphics settings as
 * they were.
 */
using System.Drawing.Drawing2D;

namespace Tornevex.Helpers
{
    public static class TrialWatermark
    {
        /// <summary>
        /// Draws the text faintly and diagonally across the centre of the area, right to left.
        /// </summary>
        public static void Draw(Graphics graphics, string text, Rectangle area)
        {
            if (area.Width <= 0 || area.Height <= 0)
                return;

            // Restoring in finally undoes the smoothing mode and transforms even if drawing
            // throws.
            var state = graphics.Save();
            try
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // With the origin at the centre and the axes rotated, drawing at the origin with
                // centred alignment puts the text's middle on the area's centre.
                graphics.TranslateTransform(area.Left + area.Width / 2f, area.Top + area.Height / 2f);
                graphics.RotateTransform(-30);

                // The size follows the width but never goes below 12: a width of 600 gives 20, and
                // a width of 300 gives 12.
                using var font = new Font("Adobe Naskh Medium", Math.Max(12f, area.Width / 30f), FontStyle.Bold);
                using var brush = new SolidBrush(Color.FromArgb(28, 180, 83, 9));
                using var format = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    FormatFlags = StringFormatFlags.DirectionRightToLeft
                };

                graphics.DrawString(text, font, brush, PointF.Empty, format);
            }
            finally
            {
                graphics.Restore(state);
            }
        }
    }
}

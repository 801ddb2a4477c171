/*
 * Draws two bold text lines centred horizontally on the given bounds, the first just above the
 * vertical midpoint and the second starting at it.
 */
using System;
using System.Drawing;

namespace NORSALIO.Chart {
    internal static class DemoNag {
        internal static void Draw (Rectangle bounds, Color c, Graphics g) {
            string s = "Sample Vendor.example";
            string s2 = "DEMO";
            Font f = new Font("Arial",12,FontStyle.Bold);
            // X works out to width minus half the width minus half the text width; for width 200
            // and text 80 that is 60. The bounds' own X and Y are ignored.
            g.DrawString(s,f,new SolidBrush(c),Convert.ToInt32(bounds.Width-bounds.Width/2-g.MeasureString(s,f).Width/2),Convert.ToInt32(bounds.Height/2-g.MeasureString(s,f).Height));
            g.DrawString(s2,f,new SolidBrush(c),Convert.ToInt32(bounds.Width-bounds.Width/2-g.MeasureString(s2,f).Width/2),Convert.ToInt32(bounds.Height/2));
        }
    }
}

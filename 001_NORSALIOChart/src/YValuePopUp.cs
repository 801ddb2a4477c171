/*
 * Shows a small white box holding a numeric value beside the mouse pointer, painted straight onto
 * the chart control's surface. Draw picks pie mode, which reads the value of the series whose
 * colour lies under the cursor in the chart bitmap, or y-axis mode, which converts the cursor's
 * vertical offset into a value. Every call first repaints the previous box's rectangle from the
 * chart bitmap, so a call with Display false only erases. The box rectangle persists in fields
 * between calls so the next call knows what to clear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.Chart {
    internal class YValuePopUp{
        private const int _iPopUpWidth = 20;
        private Chart _Chart;
        private double _FontHeight;
        private Rectangle _PopUpArea = new Rectangle();
        private Rectangle _PrevPopUpArea = new Rectangle(); //stores the location of the last popup
        private Font _Font = new Font("Arial",7,FontStyle.Regular);
        private double _iPopUpHeight = 12;
        internal YValuePopUp(Chart parent){
            _Chart = parent;
            _Font = _Chart._YValuePopUpFont;
            Graphics g = _Chart.CreateGraphics();
            _FontHeight = _Chart.FontHeight(g,_Font);
            // Adds 20% padding to the font height; a 10 px font gives a 12 px box.
            _iPopUpHeight = _FontHeight+(_FontHeight * 0.20);    //the height of the popup adjusts to the fontsize
            g.Dispose();
        }
        internal void Draw(MouseEventArgs e, bool Display) {
            // Only the first series decides the mode, so the container needs at least one series.
            if(_Chart._SeriesContainer[0].SeriesType != SeriesType.Pie)
                DrawYAxisValue(e,Display);
            else
                DrawPieSegmentValue(e, Display);
        }
        private void DrawPieSegmentValue (MouseEventArgs e, bool Display) {
            Graphics g = _Chart.CreateGraphics();
            double val=0;
            Int32 iter=0;
            bool found = false;

            ClearOldPopUpArea(g);
            if(Display) {
                foreach(Series s in _Chart._SeriesContainer) {
                    if(s.SeriesColor == Color.Empty) {
                        // iter tracks the series index so that series without their own colour are
                        // matched against the same default palette entry they were drawn with; the
                        // match is an exact ARGB equality on the bitmap pixel under the cursor.
                        int i = Chart.color[iter].ToArgb();
                        Color c = _Chart._Bmp.GetPixel(e.X,e.Y);
                        if(i.Equals(c.ToArgb()))
                            found = true;
                    } else {
                        int i = s.SeriesColor.ToArgb();
                        if(i.Equals(_Chart._Bmp.GetPixel(e.X,e.Y).ToArgb()))
                            found = true;
                    }
                    if(found) {
                        // A pie series holds its value in its first point.
                        val = ((PointObject)s[0]).val;
                        DrawPopUpArea(g,e,val);
                        g.DrawString(val.ToString(),_Font,Brushes.Black,_PopUpArea.X+3,(float)(_PopUpArea.Y+_FontHeight*0.10));
                        DrawPopUpBorder(g);
                        found = false;
                        break;
                    }
                    iter++;
                }
            }
            g.Dispose();
        }
        private void DrawYAxisValue(MouseEventArgs e, bool Display) {
            Graphics g = _Chart.CreateGraphics();
            double YValue = 0;

            ClearOldPopUpArea(g);
            if(Display) {
                YValue=YValueUnderPoint(e);
                DrawPopUpArea(g,e,YValue);
                g.DrawString(YValue.ToString(),_Font,Brushes.Black,_PopUpArea.X+3,(float)(_PopUpArea.Y+_FontHeight*0.10));
                DrawPopUpBorder(g);
            }
            g.Dispose();
        }
        private void ClearOldPopUpArea(Graphics g) {
			// Source and destination are the same rectangle, so this copies the untouched chart
			// pixels back over the old box.
			g.DrawImage( _Chart._Bmp, _PrevPopUpArea, _PopUpArea, GraphicsUnit.Pixel );
        }
        private void DrawPopUpBorder(Graphics g) {
            if(_Chart._ChartShowBorder) {
                // DrawRectangle paints one pixel beyond width and height, so shrinking keeps the
                // outline inside the filled box.
                Rectangle border = _PopUpArea; border.Width -= 1; border.Height -= 1;
                using(Pen pen = new Pen(_Chart._ChartBorderColor))
                    g.DrawRectangle(pen, border);
            }
        }
        private void DrawPopUpArea(Graphics g, MouseEventArgs e, double val) {
            // The box ends 6 px right of the cursor and its bottom sits at the cursor; the text
            // starts 3 px in from its left edge.
            _PopUpArea.X = e.X-(int)g.MeasureString(val.ToString(),_Font).Width;
            _PopUpArea.Y = (int)(e.Y-_iPopUpHeight);
            _PopUpArea.Width = (int)(g.MeasureString(val.ToString(),_Font).Width)+6;
            _PopUpArea.Height = (int)_iPopUpHeight;
            // Remembered so the next call can erase this box.
            _PrevPopUpArea = _PopUpArea;

            g.FillRectangle(Brushes.White,_PopUpArea);
        }
        private double YValueUnderPoint(MouseEventArgs e){
            // With a value range of 100 over a 200 px canvas, each pixel is 0.5, so a cursor 40 px
            // above centre gives 20, rounded to the axis precision.
            return Math.Round( ValuePerPixel() * PixelsFromCenter(e), _Chart._yAxisPrecision );
        }
        private double PixelsFromCenter(MouseEventArgs e){
            // Screen y grows downward, so points above the centre give positive values.
            return _Chart._ChartArea._yCenterPixelLocation-e.Y;
        }
        private double ValuePerPixel(){
            return _Chart._SeriesValueRange/_Chart._ChartArea._CanvasRect.Height;
        }
    }
}

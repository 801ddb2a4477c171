using System.Drawing;

namespace NORSALIO.Chart {
    internal class Scatter {
        private Chart _Chart;
        internal Scatter(Chart parent){
            _Chart = parent;
        }
        internal void DrawSeries(Series s, int seriesIndex) {
            /* scale height: _Chart._ChartArea._CanvasRect.height / _Chart._SeriesValueRange
             * scale width: _Chart._ChartArea._CanvasRect.width / (# of data points -1)
             */
            double yScale=0;
            int currX_Pixel=0, currY_Pixel=0;
            int prevX_Pixel=0, prevY_Pixel=0;

            // Scaling divides by Count - 1 below, so fewer than two points would divide by zero;
            // nothing is drawn then.
            if(s.Count > 1)    //only non-categorized series have multiple series
                yScale = _Chart._ChartArea._CanvasRect.Height/_Chart._SeriesValueRange;
            else
                return;     //if count=0, or =1 then return, code would produce error otherwise

            /*Cycle through a particular series putting our x coordinate in currX_Pixel
             * and our y coordinate in currY_Pixel. Then we find out what the a 
             * suitable width and height would be for a square or circle. we draw it on our bitmap
             */
            int iter=0;
            // The first line segment starts at the left edge on the zero line, so a drawn line
            // always begins there.
            prevX_Pixel = _Chart._ChartArea._CanvasRect.Left;
            prevY_Pixel = _Chart._ChartArea._yCenterPixelLocation;
            Color c; int diameter;
            foreach(PointObject p in s) {
                // Points are spread evenly, e.g. five points on a 400 px canvas land 100 px apart.
                currX_Pixel = _Chart._ChartArea._CanvasRect.Left + (iter*_Chart._ChartArea._CanvasRect.Width/(s.Count-1));   //Count-1 = number of intervals between points
                // Values above zero rise from the centre line and negative ones fall below it.
                currY_Pixel = (int)(_Chart._ChartArea._yCenterPixelLocation - (p.val * yScale));
                // Out-of-range values are pinned to the canvas edge instead of being drawn outside
                // it.
                currY_Pixel=CheckChartBoundaries(currY_Pixel,_Chart._ChartArea._CanvasRect);
                c = (s.SeriesColor == Color.Empty) ? Chart.color[seriesIndex] : s.SeriesColor;
                // Marker size follows the y-axis font, half its height.
                diameter = (int)(_Chart.FontHeight(_Chart._Graphics,_Chart.YAxisFont)*0.50);
                if(s.DrawScatterLine) {
                    using(Pen pen = new Pen(c,s.LineWidth))
                        _Chart._Graphics.DrawLine(pen,prevX_Pixel,prevY_Pixel,currX_Pixel,currY_Pixel);
                    // The previous point is only tracked while lines are drawn, since only the
                    // line needs it.
                    prevX_Pixel = currX_Pixel;              //record the previous coordinates
                    prevY_Pixel = currY_Pixel;
                }
                /* Scatter types consist of: Circle, Square, Diamond, Triangle
                 */
                switch(s.ScatterShape) {
                case ScatterShape.Circle:
                    Draw.CircleAtPoint(_Chart._Graphics, new Point(currX_Pixel,currY_Pixel),new Size(diameter,diameter),c,_Chart.ShowBorder,_Chart._ChartBorderColor);
                    break;
                case ScatterShape.Square:
                    Draw.SquareAtPoint(_Chart._Graphics, new Point(currX_Pixel,currY_Pixel),new Size(diameter,diameter),c,_Chart.ShowBorder,_Chart._ChartBorderColor);
                    break;
                case ScatterShape.Diamond:
                    Draw.DiamondAtPoint(_Chart._Graphics, new Point(currX_Pixel,currY_Pixel),new Size(diameter,diameter),c,_Chart.ShowBorder,_Chart._ChartBorderColor);
                    break;
                default:
                    Draw.TriangleAtPoint(_Chart._Graphics, new Point(currX_Pixel,currY_Pixel),new Size(diameter,diameter),c,_Chart.ShowBorder,_Chart._ChartBorderColor);
                    break;
                }

                if(_Chart._ShowXScale) {
                    // Label centred under its marker, five pixels below the canvas.
                    _Chart._Graphics.DrawString(p.label.ToString(),_Chart._XAxisFont,Brushes.Black,currX_Pixel-_Chart._Graphics.MeasureString(p.label,_Chart._XAxisFont).Width/2.0F,_Chart._ChartArea._CanvasRect.Bottom+5);
                }
                iter++;
            }
        }
        private int CheckChartBoundaries(int yCoord,Rectangle area) {
            if(yCoord < area.Top)
                return area.Top;
            else if(yCoord > area.Bottom)
                return area.Bottom;
            else
                return yCoord;
        }
    }
}

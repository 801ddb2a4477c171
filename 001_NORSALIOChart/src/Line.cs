/*
 * Draws one line series onto the chart's backing bitmap. Each point is placed using state that
 * Chart and ChartArea hold for the current paint: the canvas rectangle, the zero line's pixel row
 * and the value range. OnPaint has DrawYScaleValues set these before any series is drawn. Points
 * are spaced evenly across the canvas in series order. A filled series becomes one polygon closed
 * along the zero line, and an unfilled one becomes a chain of segments with y kept inside the
 * canvas; while the x scale is shown, each point's label is written under the canvas.
 */
using System.Drawing;

namespace NORSALIO.Chart
{
	internal class Line {
		private Chart _Chart;
		internal Line (Chart parent) {
			_Chart = parent;
		}
		
		internal void DrawSeries (Series s, int seriesIndex) {
			double yPixelRatio = 0;
			int curPointXPixelLocation = 0;
			int curPointYPixelLocation = 0;
			int previousPointXPixelLocation = 0;
			int previousPointYPixelLocation = 0;
			
			// The vertical scale is taken from the chart's value range and applies to every
			// series; a series with fewer than two points draws nothing.
			if (s.Count > 1) {
				// Pixels per value unit: a 200-pixel-high canvas with a range of 10 gives 20
				// pixels per unit.
				yPixelRatio = _Chart._ChartArea._CanvasRect.Height / _Chart._SeriesValueRange;
			} else { //error case
				return;
			}
			
			if (s.Filled) {
				int i = 0;
				// The two extra slots close the polygon back along the zero line, right end first,
				// so the fill reaches from the data down or up to zero.
				Point[] coord = new Point[s.Count + 2];
				// X runs from Left to Right - 1 in integer steps: a 101-pixel-wide canvas with 5
				// points puts them at Left + 0, 25, 50, 75 and 100.
				foreach (PointObject p in s) {
					/* calculate pixel location for the point on chart */
					curPointXPixelLocation = _Chart._ChartArea._CanvasRect.Left + i * (_Chart._ChartArea._CanvasRect.Width - 1) / (s.Count - 1);
					
					// Y is measured up from the zero line and truncated: with the zero line at 150
					// and 20 pixels per unit, a value of 3 lands at 150 - 60 + 1 = 91.
					curPointYPixelLocation = (int)(_Chart._ChartArea._yCenterPixelLocation - (p.val * yPixelRatio) + 1);
					
					coord[i] = new Point(curPointXPixelLocation, curPointYPixelLocation);
					
					/* draw the scale labels */
					if (_Chart._ShowXScale) {
						_Chart._Graphics.DrawString(p.label.ToString(), _Chart._XAxisFont, Brushes.Black, curPointXPixelLocation - _Chart._Graphics.MeasureString(p.label, _Chart._XAxisFont).Width / 2, _Chart._ChartArea._CanvasRect.Bottom + 5);
					}
					
					i++;
				}
				coord[i++] = new Point(_Chart._ChartArea._CanvasRect.Right - 1, _Chart._ChartArea._yCenterPixelLocation);
				coord[i++] = new Point(_Chart._ChartArea._CanvasRect.Left, _Chart._ChartArea._yCenterPixelLocation);
				// An Empty series colour falls back to the palette entry at the series' position
				// in the chart.
				if (s.SeriesColor == Color.Empty) {
					using (SolidBrush brush = new SolidBrush(Chart.color[seriesIndex]))
						_Chart._Graphics.FillPolygon(brush, coord);
				} else {
					using (SolidBrush brush = new SolidBrush(s.SeriesColor))
						_Chart._Graphics.FillPolygon(brush, coord);
				}
				
				if (_Chart._ChartShowBorder) {
					using (Pen pen = new Pen(Color.Black, s.LineWidth))
						_Chart._Graphics.DrawPolygon(pen, coord);
				}
			} else {
				int i=0;
				// -1 marks that there is no previous point yet, so the first pass draws a
				// zero-length segment from the first point to itself.
				previousPointXPixelLocation = -1;
				previousPointYPixelLocation = -1;
				foreach (PointObject p in s) {
					/* calculate pixel location for the point on chart */
					curPointXPixelLocation = _Chart._ChartArea._CanvasRect.Left + i * (_Chart._ChartArea._CanvasRect.Width - 1) / (s.Count -1);
					curPointYPixelLocation = (int)(_Chart._ChartArea._yCenterPixelLocation - (p.val * yPixelRatio) + 1);
					// Out-of-range values flatten against the canvas top or bottom instead of
					// leaving it.
					curPointYPixelLocation = CheckChartBoundaries(curPointYPixelLocation, _Chart._ChartArea._CanvasRect);
					
					if (previousPointXPixelLocation == -1) {
						previousPointXPixelLocation = curPointXPixelLocation;
					}
					
					if (previousPointYPixelLocation == -1) {
						previousPointYPixelLocation = curPointYPixelLocation;
					}
					
					/* draw the lines */
					if (s.SeriesColor == Color.Empty) {
						using (Pen pen = new Pen(Chart.color[seriesIndex], s.LineWidth))
							_Chart._Graphics.DrawLine(pen, previousPointXPixelLocation, previousPointYPixelLocation, curPointXPixelLocation, curPointYPixelLocation);
					} else {
						using (Pen pen = new Pen(s.SeriesColor, s.LineWidth))
							_Chart._Graphics.DrawLine(pen, previousPointXPixelLocation, previousPointYPixelLocation, curPointXPixelLocation, curPointYPixelLocation);
					}
					
					previousPointXPixelLocation = curPointXPixelLocation;
					previousPointYPixelLocation = curPointYPixelLocation;
					
					/* draw the scale labels */
					if (_Chart._ShowXScale) {
						_Chart._Graphics.DrawString(p.label.ToString(), _Chart._XAxisFont, Brushes.Black, curPointXPixelLocation - _Chart._Graphics.MeasureString(p.label, _Chart._XAxisFont).Width / 2, _Chart._ChartArea._CanvasRect.Bottom + 5);
					}
					i++;
				}
			}
		}
		
		/// <summary>
		/// Clamps y to Top..Bottom inclusive: with Top 10 and Bottom 210, 5 becomes 10 and 250
		/// becomes 210. Bottom is Rectangle.Bottom, one row past the last row inside the rectangle.
		/// </summary>
		private int CheckChartBoundaries (int yCoord, Rectangle area) {
			if (yCoord < area.Top) {
				return area.Top;
			} else if (yCoord > area.Bottom) {
				return area.Bottom;
			} else {
				return yCoord;
			}
		}
	}
}

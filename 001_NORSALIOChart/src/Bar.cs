/*
 * Draws one bar-type series onto the parent chart's graphics, as rectangles or triangles, with
 * point labels under the canvas. Bar reads all layout from the Chart it was built with: canvas
 * rectangle, zero-line pixel, value range, spacing and the count of bar series. DrawSeries is
 * meant to be called once per bar series, each with its own iBarSeriesNo, so that bars of one
 * point sit side by side in a group.
 */
using System;
using System.Drawing;

namespace NORSALIO.Chart
{
	class Bar
	{
		private Chart _Chart;

		internal Bar(Chart parent)
		{
			_Chart = parent;
		}

		internal void DrawSeries(Series s, int iSeriesNo, int iBarSeriesNo)
		{
			float xName = 0;	// x axis point name horizontal location
			int len = 0;		// calculated bar height
			// A series with no points has no bars, and as the only bar series it leaves no width
			// to divide below.
			if (s.Count == 0)
				return;
			// Each point group gets one spacing gap, and the rest of the width is split evenly
			// over every bar slot, truncating. Example: width 600, 5 points, spacing 10, 2 bar
			// series gives (600-50)/10 = 55.
			int w = (_Chart._ChartArea._CanvasRect.Width - _Chart._SeriesLargestBarCount * _Chart._ChartBarSeriesSpacing) / (_Chart._SeriesLargestBarCount * _Chart._NumberOfBarSeries);
			Rectangle r = new Rectangle(0, 0, w, 0);	// data area of the bar

			int i = 0;
			int iDir = 0;	// triangle direction
			foreach (PointObject p in s)
			{
				// get and convert data value
				if (p.val >= 0)
				{
					// Adding 1.0 before truncating gives a zero value a one-pixel bar; bars at or
					// above zero grow upward from the zero line, and iDir tells Draw.Triangle
					// which shape to use.
					len = (int)(p.val * (_Chart._ChartArea._CanvasRect.Height / _Chart._SeriesValueRange) + 1.0);
					r.Y = _Chart._ChartArea._yCenterPixelLocation - len + 1;
					iDir = 3;
				}
				else
				{
					len = (int)(Math.Abs(p.val) * (_Chart._ChartArea._CanvasRect.Height / _Chart._SeriesValueRange) + 1.0);
					r.Y = _Chart._ChartArea._yCenterPixelLocation;
					iDir = 4;
				}
				// assign bar x location
				r.X = _Chart._ChartArea._CanvasRect.Left + i * _Chart._ChartBarSeriesSpacing + i * _Chart._NumberOfBarSeries * w + iBarSeriesNo * w;
				

				r.Height = len;
				// bar color and shape
				Color barColor = s.SeriesColor == Color.Empty ? Chart.color[iSeriesNo] : s.SeriesColor;
				// fill bar
				if(s.Filled)
				{
					if (s.SeriesType == SeriesType.Bar)
						using (SolidBrush brush = new SolidBrush(barColor))
							_Chart._Graphics.FillRectangle(brush, r);
					else
					{
						Draw.Triangle(_Chart._Graphics, r, barColor, iDir);
					}
				}
				// GDI+ outlines reach one pixel further than fills, so the outline lines up with
				// the filled area.
				r.Height -= 1;

				// decorate bar border
				if(_Chart._ChartShowBorder)
				{
					if(s.Filled)
					{
						if (s.SeriesType == SeriesType.Bar)
							using (Pen pen = new Pen(_Chart._ChartBorderColor))
								_Chart._Graphics.DrawRectangle(pen, r);
						else
							Draw.Triangle(_Chart._Graphics, r, _Chart._ChartBorderColor, iDir, true);
					}
					else
					{
						if (s.SeriesType == SeriesType.Bar)
							using (Pen pen = new Pen(barColor))
								_Chart._Graphics.DrawRectangle(pen, r);
						else
							Draw.Triangle(_Chart._Graphics, r, barColor, iDir, true);
					}
				}
					
				else
				{
					if (!s.Filled)
					{
						if (s.SeriesType == SeriesType.Bar)
							using (Pen pen = new Pen(barColor))
								_Chart._Graphics.DrawRectangle(pen, r);
						else
							Draw.Triangle(_Chart._Graphics, r, barColor, iDir, true);
					}
				}

				// draw series point names
				if(_Chart._ShowXScale)
				{
					// One series centres the label under its bar; several centre it under the
					// whole group, so each series call draws the same label at the same spot.
					if (_Chart._NumberOfBarSeries == 1)
						xName = r.X + (w - _Chart._Graphics.MeasureString(p.label, _Chart._XAxisFont).Width) / 2f;
					else
					{
						xName = _Chart._ChartArea._CanvasRect.Left + w * _Chart._NumberOfBarSeries * (i + 1) + _Chart._ChartBarSeriesSpacing * i - _Chart._NumberOfBarSeries * w / 2 - _Chart._Graphics.MeasureString(p.label, _Chart._XAxisFont).Width / 2f;
					}
					_Chart._Graphics.DrawString(p.label, _Chart._XAxisFont, Brushes.Black, xName, _Chart._ChartArea._CanvasRect.Bottom + 5);
				}
				i++;
			}
			
		}

	}
}

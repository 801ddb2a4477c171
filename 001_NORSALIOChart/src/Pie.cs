using System;

namespace NORSALIO.Chart
{
	/// <summary>
	/// Represents the pie type of chart.
	/// </summary>
	internal class Pie
	{
		NORSALIO.Chart.Chart _Chart;

		internal Pie(NORSALIO.Chart.Chart parent)
		{
			this._Chart = parent;
		}

		internal void DrawSeries(SeriesContainer<Series> sc)
		{
			int x , y, width, height;
			double startAngle = 0;
			double endAngle = 0;
			double scale = 0;
			double totalScale = 0;

			x = this._Chart._ChartArea._CanvasRect.X + this._Chart._ChartArea._CanvasRect.Width / 2;
			y = this._Chart._ChartArea._CanvasRect.Y + this._Chart._ChartArea._CanvasRect.Height / 2;
			height = this._Chart._ChartArea._CanvasRect.Height;
			width = this._Chart._ChartArea._CanvasRect.Width;

			// Width and height are set to the shorter canvas side so the pie stays circular.
			if(this._Chart._ChartArea._CanvasRect.Height > this._Chart._ChartArea._CanvasRect.Width)
				height = this._Chart._ChartArea._CanvasRect.Width;
			else
				width = this._Chart._ChartArea._CanvasRect.Height;

			// First pass sums the first point of every pie series; each pie series contributes one
			// slice from s[0] only, and an empty pie series none.
			foreach (Series s in this._Chart._SeriesContainer)
			{
				//Calculate the total
				if(s.SeriesType == SeriesType.Pie && s.Count > 0)
				{
					PointObject p = (PointObject)s[0];
					totalScale += p.val;
				}
			}

			// A pie whose values are all zero has no slice to draw.
			if(totalScale == 0)
			{
				return;
			}

			int iColorIndex = 0;
			foreach (Series s in this._Chart._SeriesContainer)
			{
				if(s.SeriesType == SeriesType.Pie && s.Count > 0)
				{
					System.Drawing.Color c;

					// Series without an explicit colour take the palette entry of their position,
					// as their legend marker and the pop-up do.
					if(s.SeriesColor == System.Drawing.Color.Empty)
					{
						c = NORSALIO.Chart.Chart.color[iColorIndex];
					}
					else
					{
						c = s.SeriesColor;
					}

					//Draw the current PIE segment
					PointObject p = (PointObject)s[0];
					{
						// Slice share as a percentage; 25 of a total 100 gives 25, and times 3.6
						// that is a 90 degree sweep.
						scale = ((p.val / totalScale) * 100.0);
						endAngle = startAngle + (scale * 3.6);

						DrawSegment(c, x, y, width, height, startAngle, endAngle, this._Chart._ChartPieSegmentResolution, this._Chart._ChartShowBorder);

						//prepare for the next item
						startAngle = endAngle;
					}
				}
				iColorIndex++;
			}
		}

		private void DrawSegment(System.Drawing.Color color, int x, int y, int width, int height, double startAngle, double endAngle, int intPieResolution, bool border)
		{
			// The polygon has intPieResolution points: the centre plus intPieResolution minus 1
			// arc points, so the resolution must be at least 3 or the step divides by zero or the
			// arrays are too small.
			double[] xx = new double[intPieResolution];
			double[] yy = new double[intPieResolution];
			double inc = (endAngle - startAngle) / (intPieResolution - 2);
			double dAngle = startAngle;

			int i;

			// Calculate the Angles end points
			for (i = 0; i <= intPieResolution-2; i++)
			{
				xx[i] = (x + Math.Cos(((dAngle * Math.PI) / 180)) * (width / 2));
				yy[i] = (y + Math.Sin(((dAngle * Math.PI) / 180)) * (height / 2));
				dAngle += inc;
			}

			// Plot the last Point
			xx[intPieResolution - 1] = (x + Math.Cos((endAngle * Math.PI) / 180) * (width / 2));
			yy[intPieResolution - 1] = (y + Math.Sin((endAngle * Math.PI) / 180) * (height / 2));

			// Create and Draw the Path.
			System.Drawing.Point[] pathPoints = new System.Drawing.Point[intPieResolution];

			pathPoints[0] =  new System.Drawing.Point(x, y);

			// And Plot each of the (interim) points 
			for ( i = 1; i <= intPieResolution-1; i++)
				pathPoints[i] = new System.Drawing.Point((int)xx[i-1], (int)yy[i-1]);
		
			using(System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
			{
				this._Chart._Graphics.FillPolygon(brush, pathPoints);
			}

			if(border)
			{
				this._Chart._Graphics.DrawPolygon(System.Drawing.Pens.Black, pathPoints);
			}
		}
	}
}

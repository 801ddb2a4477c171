/*
 * Holds one chart's plot rectangle and axis settings, hands each series to a per-type renderer
 * built in the constructor, and draws the axes and y scale onto the parent chart's Graphics.
 * DrawYScaleValues recomputes the parent's series value range and the zero-line row, and
 * DrawXYAxis reads that row, so the scale must be drawn before the axes for the zero line to match
 * the data. When the chart auto scales, labels come from the series minimum and maximum; otherwise
 * they come from the configured axis minimum and maximum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



//revision 5.1.2664.18878

namespace NORSALIO.Chart
{
	/// <summary>
	/// Summary description for ChartArea.
	/// </summary>
	internal class ChartArea
	{
		private NORSALIO.Chart.Chart _Chart;

		/// <summary>
		/// Pixel row of the value zero; within this class only DrawYScaleValues writes it, and
		/// DrawXYAxis draws the horizontal zero line there.
		/// </summary>
		internal int _yCenterPixelLocation;

		internal YValuePopUp _yValuePopUp;
		internal System.Drawing.Bitmap _BackImage;

		private NORSALIO.Chart.Bar _Bar;
		private NORSALIO.Chart.Line _Line;
		private NORSALIO.Chart.Pie _Pie;
		private NORSALIO.Chart.Scatter _Scatter;

		internal double _NumberOfYAxisSections = 5;
		internal bool _ShowXYAxis = true;
		internal bool _ShowScaleLines = true;

		internal System.Drawing.Color _BackColor = System.Drawing.Color.White;
		internal System.Drawing.Color _yScaleLineColor = System.Drawing.Color.Gray;

		internal System.Drawing.Rectangle _CanvasRect = new Rectangle();
		internal System.Drawing.Color _AxisLineColor = System.Drawing.Color.Black;

		/// <summary>
		/// Builds one renderer per chart type and the value pop-up, all bound to the parent chart,
		/// so the Draw methods below only delegate.
		/// </summary>
		internal ChartArea(NORSALIO.Chart.Chart parent)
		{
			this._Chart = parent;
			this._Bar = new NORSALIO.Chart.Bar(this._Chart);
			this._Line= new NORSALIO.Chart.Line(this._Chart);
			this._Pie = new NORSALIO.Chart.Pie(this._Chart);
			this._Scatter = new NORSALIO.Chart.Scatter(this._Chart);
			this._yValuePopUp = new YValuePopUp(this._Chart);
		}

		internal void DrawBarSeries(Series s, int iSeriesNo, int iBarSeriesNo)
		{
			_Bar.DrawSeries(s, iSeriesNo, iBarSeriesNo);
		}	
		internal void DrawPieSeries(SeriesContainer<Series> sc)
		{
			_Pie.DrawSeries(sc);
		}
		internal void DrawLineSeries(Series s, int iSeriesNo)
		{
			_Line.DrawSeries(s, iSeriesNo);
		}
		internal void DrawScatterSeries(Series s, int iSeriesNo)
		{
			_Scatter.DrawSeries(s, iSeriesNo);
		}

		internal void DrawXYAxis()
		{
			try
			{
				Pen axisPen = new System.Drawing.Pen(this._AxisLineColor);
				this._Chart._Graphics.DrawLine(axisPen, this._CanvasRect.X, this._CanvasRect.Y, this._CanvasRect.X, this._CanvasRect.Y + this._CanvasRect.Height);
				this._Chart._Graphics.DrawLine(axisPen, this._CanvasRect.X, this._CanvasRect.Y + this._CanvasRect.Height, this._CanvasRect.X + this._CanvasRect.Width - 1, this._CanvasRect.Y + this._CanvasRect.Height);
				// The zero line is drawn only once at least one series exists.
				if(this._Chart._SeriesContainer.Count > 0)
				{
					this._Chart._Graphics.DrawLine(axisPen, this._CanvasRect.X, _yCenterPixelLocation, this._CanvasRect.X + this._CanvasRect.Width - 1, _yCenterPixelLocation);
				}				
				axisPen.Dispose();
			}
			catch(Exception)
			{
			}
		}

		internal void DrawYScaleValues()
		{
			double iStartYPos = 0;
			double f;
			int iNumberOfYValuesToDraw;
			int iYPos = 0;

			int h = this._Chart.FontHeight(this._Chart._Graphics, this._Chart._YAxisFont);

			// Must run before the interval count and step, because it also stores the parent's
			// _SeriesValueRange, which they divide.
			this._yCenterPixelLocation = GetYCenterPixelLocation();
			
			if(this._Chart.AutoScale())
			{
				iNumberOfYValuesToDraw = (int)this._NumberOfYAxisSections;
			}
			else
			{
				// For example, a range of 100 with 5 sections gives 20 intervals of 5 units; a
				// range under 5 would give 0, so it is raised to 1 to keep the divisions below
				// defined.
				iNumberOfYValuesToDraw = (int)Math.Floor(this._Chart._SeriesValueRange / this._NumberOfYAxisSections);

				if(iNumberOfYValuesToDraw < 1)
				{
					iNumberOfYValuesToDraw = 1;
				}
			}

			f = (this._Chart._SeriesValueRange / iNumberOfYValuesToDraw);

			// The inclusive bound draws count + 1 lines, so both the bottom and top edges get one.
			for(int iCount = 0; iCount <= iNumberOfYValuesToDraw; ++iCount)
			{
				// Rows are evenly spaced up from the bottom; with Height 200, Bottom 250 and 5
				// intervals, iCount 0 to 5 gives rows 250, 210, 170, 130, 90 and 50.
				iYPos = (int)(this._CanvasRect.Bottom - ((this._CanvasRect.Height - iStartYPos) / iNumberOfYValuesToDraw) * iCount);

				if(_ShowScaleLines)
				{
					this._Chart._Graphics.DrawLine(new Pen(this._yScaleLineColor), this._CanvasRect.Left, iYPos, this._CanvasRect.Right - 1, iYPos);
				}

				if(this._Chart._ShowYScale)
				{
					if(this._Chart._Legend.Visible && this._Chart._Legend.Position == LegendPosition.Left)
					{
						// An item width of zero means the legend default; labels then start half a
						// font height right of the left legend, and each is lifted half a font
						// height to centre on its line.
						int LegendWidth = (this._Chart._Legend._ItemWidth == 0)? this._Chart._Legend._ItemWidthDefault : this._Chart._Legend._ItemWidth;
					
						LegendWidth += h / 2;

						if(this._Chart.AutoScale())
						{
							this._Chart._Graphics.DrawString(NextAutoYScaleValue(iCount, iNumberOfYValuesToDraw, f), this._Chart._YAxisFont, new SolidBrush(Color.Black), LegendWidth, iYPos - (h / 2));
						}
						else
						{
							this._Chart._Graphics.DrawString(NextYScaleValue(iCount, iNumberOfYValuesToDraw, f), this._Chart._YAxisFont, new SolidBrush(Color.Black), LegendWidth, iYPos - (h / 2));
						}					
					}
					else
					{
						if(this._Chart.AutoScale())
						{
							this._Chart._Graphics.DrawString(NextAutoYScaleValue(iCount, iNumberOfYValuesToDraw, f), this._Chart._YAxisFont, new SolidBrush(Color.Black), 0, iYPos - (h / 2));
						}
						else
						{
							this._Chart._Graphics.DrawString(NextYScaleValue(iCount, iNumberOfYValuesToDraw, f), this._Chart._YAxisFont, new SolidBrush(Color.Black), 0, iYPos - (h / 2));
						}					
					}
				}
			}
		}

		/// <summary>
		/// The bottom and top labels show the configured axis minimum and maximum exactly; a middle
		/// label is the minimum plus iCount steps, so minimum 0, step 5 and iCount 3 give 15,
		/// rounded to the chart's y precision.
		/// </summary>
		private string NextYScaleValue(int ValueToDrawFromBottom, int NumberOfYValuesToDraw, double ScaleFactor)
		{
			if(ValueToDrawFromBottom == 0)
			{
				return Convert.ToString(Math.Round(this._Chart._SeriesChartYAxisMin, _Chart._yAxisPrecision));
			}
			else if (ValueToDrawFromBottom == NumberOfYValuesToDraw) 
			{
				return Convert.ToString(Math.Round(this._Chart._SeriesChartYAxisMax, _Chart._yAxisPrecision));
			}
			else
			{
				return Convert.ToString(Math.Round(this._Chart._SeriesChartYAxisMin + (ValueToDrawFromBottom * ScaleFactor), _Chart._yAxisPrecision));
			}
		}

		private string NextAutoYScaleValue(int ValueToDrawFromBottom, int NumberOfYValuesToDraw, double ScaleFactor)
		{
			if(ValueToDrawFromBottom == 0)
			{
				return Convert.ToString(Math.Round(this._Chart._SeriesMinValue, _Chart._yAxisPrecision));
			}
			else if (ValueToDrawFromBottom == NumberOfYValuesToDraw) 
			{
				return Convert.ToString(Math.Round(this._Chart._SeriesMaxValue, _Chart._yAxisPrecision));
			}
			else
			{
				return Convert.ToString(Math.Round(this._Chart._SeriesMinValue + (ValueToDrawFromBottom * ScaleFactor), _Chart._yAxisPrecision));
			}
		}

		private int GetYCenterPixelLocation()
		{
			// A non-positive minimum adds its magnitude to the maximum; that equals max minus min,
			// so both branches give the same span.
			if(this._Chart._SeriesMinValue <= 0)
			{
				 this._Chart._SeriesValueRange = this._Chart._SeriesMaxValue + Math.Abs(this._Chart._SeriesMinValue);
			}
			else
			{
				this._Chart._SeriesValueRange = this._Chart._SeriesMaxValue - this._Chart._SeriesMinValue;
			}

			// Zero sits max units below the top; with minimum -50 and maximum 150 the range is
			// 200, so a 400-pixel canvas with Top 10 gives 400 / 200 * 150 + 10 = 310.
			if(this._Chart.AutoScale())
			{
				return (int)((this._CanvasRect.Height / this._Chart._SeriesValueRange * this._Chart._SeriesMaxValue) + this._CanvasRect.Top);
			}
			else
			{
				return (int)((this._CanvasRect.Height / this._Chart._SeriesValueRange * this._Chart._SeriesChartYAxisMax) + this._CanvasRect.Top);
			}
		}

		internal void DrawYValuePopUp(MouseEventArgs e, bool Display)
		{
			this._yValuePopUp.Draw(e, Display);			
		}
	}
}

using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace NORSALIO.Chart
{
	/// <summary>
	/// The numeric values are kept explicit because they are used as integer codes.
	/// </summary>
	public enum SeriesType {
		Line = 0,
		Bar = 1,
		Pyramid = 2,
		Pie = 3,
		Scatter = 4
	}
	
	/// <summary>
	/// These values match Draw.Gradient, where 0 is vertical and any other value is horizontal.
	/// </summary>
	public enum GradientDirection{
		Vertical = 0,
		Horizontal = 1
	}
	
	public enum LegendPosition {
		Top = 0,
		Left = 1,
		Right = 2,
		Bottom = 3
	}
	
	public enum ImageStyle {
		Stretched = 0,
		Centered = 1
	}
	
	public enum ScatterShape {
		Diamond = 0,
		Triangle = 1,
		Square = 2,
		Circle = 3
	}
	
	/// <summary>
	/// A chart control that draws its series into a backing bitmap, with a legend, a y scale and a
	/// y-value pop-up.
	/// </summary>
	public class Chart : UserControl
	{
		/// <summary>
		/// Palette for series whose colour is Empty, indexed by series number.
		/// </summary>
		internal static Color[] color = new Color[] {
			Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Gold,
			Color.Teal, Color.Magenta, Color.Brown, Color.Olive, Color.Navy, Color.Maroon
		};

		internal Graphics _Graphics;
		internal Bitmap _Bmp;
		internal ChartArea _ChartArea;
		internal Legend _Legend;
		internal SeriesContainer<Series> _SeriesContainer = new SeriesContainer<Series>();

		internal int _SeriesLargestBarCount;
		internal int _NumberOfBarSeries;
		internal int _ChartBarSeriesSpacing = 10;
		internal int _ChartPieSegmentResolution = 100;
		internal int _yAxisPrecision = 2;
		internal double _SeriesValueRange;
		internal double _SeriesMinValue;
		internal double _SeriesMaxValue;
		internal double _SeriesChartYAxisMin;
		internal double _SeriesChartYAxisMax;
		internal bool _ChartShowBorder = true;
		internal bool _ShowXScale = true;
		internal bool _ShowYScale = true;
		internal Color _ChartBorderColor = Color.Black;
		internal Font _XAxisFont = new Font("Arial", 7, FontStyle.Regular);
		internal Font _YAxisFont = new Font("Arial", 7, FontStyle.Regular);
		internal Font _YValuePopUpFont = new Font("Arial", 7, FontStyle.Regular);

		private ImageStyle _ImageStyle;
		private GradientDirection _GradientDirection;
		private Color _GradientColor = Color.Empty;

		public Chart()
		{
			this.ResizeRedraw = true;
			this._Legend = new Legend(this);
			this._Legend.Changed += delegate { Invalidate(); };
			// Made after the fonts: the pop-up reads its font when it is made.
			this._ChartArea = new ChartArea(this);
		}

		/// <summary>
		/// Gets the legend of the chart.
		/// </summary>
		public Legend Legend
		{
			get { return _Legend; }
		}

		/// <summary>
		/// Adds a series to the chart.
		/// </summary>
		public void AddSeries(Series series)
		{
			_SeriesContainer.Add(series);
			Invalidate();
		}

		/// <summary>
		/// Font of the x axis labels.
		/// </summary>
		public Font XAxisFont
		{
			get { return _XAxisFont; }
			set { _XAxisFont = value; Invalidate(); }
		}

		/// <summary>
		/// Font of the y axis labels.
		/// </summary>
		public Font YAxisFont
		{
			get { return _YAxisFont; }
			set { _YAxisFont = value; Invalidate(); }
		}

		/// <summary>
		/// Font of the y-value pop-up.
		/// </summary>
		public Font YValuePopUpFont
		{
			get { return _YValuePopUpFont; }
			set { _YValuePopUpFont = value; _ChartArea._yValuePopUp = new YValuePopUp(this); Invalidate(); }
		}

		/// <summary>
		/// Chooses whether bars, markers, slices and legend markers have a border.
		/// </summary>
		public bool ShowBorder
		{
			get { return _ChartShowBorder; }
			set { _ChartShowBorder = value; Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the border color.
		/// </summary>
		public Color BorderColor
		{
			get { return _ChartBorderColor; }
			set { _ChartBorderColor = value; Invalidate(); }
		}

		/// <summary>
		/// Shows or hides the x axis labels.
		/// </summary>
		public bool ShowXScale
		{
			get { return _ShowXScale; }
			set { _ShowXScale = value; Invalidate(); }
		}

		/// <summary>
		/// Shows or hides the y axis labels.
		/// </summary>
		public bool ShowYScale
		{
			get { return _ShowYScale; }
			set { _ShowYScale = value; Invalidate(); }
		}

		/// <summary>
		/// Bottom of a fixed y scale; while it equals YAxisMax the scale follows the data.
		/// </summary>
		public double YAxisMin
		{
			get { return _SeriesChartYAxisMin; }
			set { _SeriesChartYAxisMin = value; Invalidate(); }
		}

		/// <summary>
		/// Top of a fixed y scale; while it equals YAxisMin the scale follows the data.
		/// </summary>
		public double YAxisMax
		{
			get { return _SeriesChartYAxisMax; }
			set { _SeriesChartYAxisMax = value; Invalidate(); }
		}

		/// <summary>
		/// Number of decimals of the y axis labels and the pop-up value.
		/// </summary>
		public int YAxisPrecision
		{
			get { return _yAxisPrecision; }
			set { _yAxisPrecision = value; Invalidate(); }
		}

		/// <summary>
		/// Gap in pixels between the groups of bars.
		/// </summary>
		public int BarSeriesSpacing
		{
			get { return _ChartBarSeriesSpacing; }
			set { _ChartBarSeriesSpacing = value; Invalidate(); }
		}

		/// <summary>
		/// Number of points of each pie segment; at least 3.
		/// </summary>
		public int PieSegmentResolution
		{
			get { return _ChartPieSegmentResolution; }
			set { _ChartPieSegmentResolution = value; Invalidate(); }
		}

		/// <summary>
		/// Number of sections of the y scale.
		/// </summary>
		public int NumberOfYAxisSections
		{
			get { return (int)_ChartArea._NumberOfYAxisSections; }
			set { _ChartArea._NumberOfYAxisSections = value; Invalidate(); }
		}

		/// <summary>
		/// Shows or hides the x and y axis lines and the zero line.
		/// </summary>
		public bool ShowXYAxis
		{
			get { return _ChartArea._ShowXYAxis; }
			set { _ChartArea._ShowXYAxis = value; Invalidate(); }
		}

		/// <summary>
		/// Shows or hides the scale lines.
		/// </summary>
		public bool ShowScaleLines
		{
			get { return _ChartArea._ShowScaleLines; }
			set { _ChartArea._ShowScaleLines = value; Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the background color of the chart area.
		/// </summary>
		public Color ChartAreaBackColor
		{
			get { return _ChartArea._BackColor; }
			set { _ChartArea._BackColor = value; Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the color of the scale lines.
		/// </summary>
		public Color ScaleLineColor
		{
			get { return _ChartArea._yScaleLineColor; }
			set { _ChartArea._yScaleLineColor = value; Invalidate(); }
		}

		/// <summary>
		/// Gets or sets the color of the axis lines.
		/// </summary>
		public Color AxisLineColor
		{
			get { return _ChartArea._AxisLineColor; }
			set { _ChartArea._AxisLineColor = value; Invalidate(); }
		}

		/// <summary>
		/// Image drawn in the chart area, as ImageStyle says.
		/// </summary>
		public Bitmap BackImage
		{
			get { return _ChartArea._BackImage; }
			set { _ChartArea._BackImage = value; Invalidate(); }
		}

		/// <summary>
		/// Chooses whether BackImage is stretched to the chart area or centred at its own size.
		/// </summary>
		public ImageStyle ImageStyle
		{
			get { return _ImageStyle; }
			set { _ImageStyle = value; Invalidate(); }
		}

		/// <summary>
		/// Direction of the background gradient.
		/// </summary>
		public GradientDirection GradientDirection
		{
			get { return _GradientDirection; }
			set { _GradientDirection = value; Invalidate(); }
		}

		/// <summary>
		/// End color of the background gradient from BackColor; Empty gives a plain BackColor.
		/// </summary>
		public Color GradientColor
		{
			get { return _GradientColor; }
			set { _GradientColor = value; Invalidate(); }
		}

		internal new int FontHeight(Graphics g, Font f)
		{
			return (int)Math.Ceiling(f.GetHeight(g));
		}

		/// <summary>
		/// The scale follows the data while no fixed y range is set.
		/// </summary>
		internal bool AutoScale()
		{
			return _SeriesChartYAxisMin == _SeriesChartYAxisMax;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if(_Bmp != null)
			{
				_Graphics.Dispose();
				_Bmp.Dispose();
			}
			_Bmp = new Bitmap(ClientSize.Width, ClientSize.Height);
			_Graphics = Graphics.FromImage(_Bmp);

			// Bars and filled lines stand on the zero line, so an automatic range always holds 0.
			_NumberOfBarSeries = 0;
			_SeriesLargestBarCount = 0;
			_SeriesMinValue = AutoScale() ? 0 : _SeriesChartYAxisMin;
			_SeriesMaxValue = AutoScale() ? 0 : _SeriesChartYAxisMax;
			foreach(Series s in _SeriesContainer)
			{
				if(s.SeriesType == SeriesType.Bar || s.SeriesType == SeriesType.Pyramid)
				{
					_NumberOfBarSeries++;
					_SeriesLargestBarCount = Math.Max(_SeriesLargestBarCount, s.Count);
				}
				if(AutoScale())
				{
					foreach(PointObject p in s)
					{
						_SeriesMinValue = Math.Min(_SeriesMinValue, p.val);
						_SeriesMaxValue = Math.Max(_SeriesMaxValue, p.val);
					}
				}
			}
			// An all-zero chart has no range to scale by; it is drawn on a scale from 0 to 1.
			if(_SeriesMaxValue == _SeriesMinValue)
			{
				_SeriesMaxValue = 1;
			}
			_ChartArea._CanvasRect = GetCanvasRect();

			if(_GradientColor != Color.Empty)
			{
				Draw.Gradient(_Graphics, ClientRectangle, BackColor, _GradientColor, (int)_GradientDirection, 0);
			}
			else
			{
				_Graphics.Clear(BackColor);
			}
			_Graphics.FillRectangle(new SolidBrush(_ChartArea._BackColor), _ChartArea._CanvasRect);
			if(_ChartArea._BackImage != null)
			{
				Rectangle r = _ChartArea._CanvasRect;
				if(_ImageStyle == ImageStyle.Centered)
				{
					r = new Rectangle(r.X + (r.Width - _ChartArea._BackImage.Width) / 2, r.Y + (r.Height - _ChartArea._BackImage.Height) / 2, _ChartArea._BackImage.Width, _ChartArea._BackImage.Height);
				}
				_Graphics.SetClip(_ChartArea._CanvasRect);
				_Graphics.DrawImage(_ChartArea._BackImage, r);
				_Graphics.ResetClip();
			}

			if(_SeriesContainer.Count > 0)
			{
				if(_SeriesContainer[0].SeriesType == SeriesType.Pie)
				{
					_ChartArea.DrawPieSeries(_SeriesContainer);
				}
				else
				{
					// Sets the zero line and the value range that every series is drawn by.
					_ChartArea.DrawYScaleValues();

					int iBarSeriesNo = 0;
					for(int i = 0; i < _SeriesContainer.Count; i++)
					{
						switch(_SeriesContainer[i].SeriesType)
						{
							case SeriesType.Bar:
							case SeriesType.Pyramid:
								_ChartArea.DrawBarSeries(_SeriesContainer[i], i, iBarSeriesNo++);
								break;
							case SeriesType.Line:
								_ChartArea.DrawLineSeries(_SeriesContainer[i], i);
								break;
							case SeriesType.Scatter:
								_ChartArea.DrawScatterSeries(_SeriesContainer[i], i);
								break;
						}
					}

					if(_ChartArea._ShowXYAxis)
					{
						_ChartArea.DrawXYAxis();
					}
				}
			}

			_Legend.Draw();
			DemoNag.Draw(ClientRectangle, Color.Gray, _Graphics);

			e.Graphics.DrawImage(_Bmp, ClientRectangle, ClientRectangle, GraphicsUnit.Pixel);
			base.OnPaint(e);
		}

		/// <summary>
		/// The chart area leaves room for the y labels on the left, the x labels below, and the
		/// legend on its side, where ChartArea and Legend place them.
		/// </summary>
		private Rectangle GetCanvasRect()
		{
			int yFontHeight = FontHeight(_Graphics, _YAxisFont);
			int legendFontHeight = FontHeight(_Graphics, _Legend.Font);
			int legendWidth = (_Legend._ItemWidth == 0) ? _Legend._ItemWidthDefault : _Legend._ItemWidth;
			int left = 0, top = yFontHeight / 2, right = 0, bottom = yFontHeight / 2;

			if(_ShowYScale)
			{
				// The widest label is a bound at full precision.
				string format = "F" + _yAxisPrecision;
				left = (int)Math.Max(_Graphics.MeasureString(_SeriesMinValue.ToString(format), _YAxisFont).Width, _Graphics.MeasureString(_SeriesMaxValue.ToString(format), _YAxisFont).Width) + yFontHeight / 2;
			}
			if(_ShowXScale)
			{
				bottom = Math.Max(bottom, FontHeight(_Graphics, _XAxisFont) + 5);
			}
			if(_Legend.Visible && _SeriesContainer.Count >= 1)
			{
				switch(_Legend.Position)
				{
					case LegendPosition.Top:
						top += _Legend.Height + 2;
						break;
					case LegendPosition.Left:
						left += legendWidth + yFontHeight / 2;
						break;
					case LegendPosition.Right:
						right += legendWidth + legendFontHeight / 2 + 1;
						break;
					default:
						bottom = Math.Max(bottom, legendFontHeight / 2 + (_ShowXScale ? legendFontHeight : 0) + _Legend.Height + 2);
						break;
				}
			}
			return new Rectangle(left, top, ClientSize.Width - left - right, ClientSize.Height - top - bottom);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(_Bmp != null && _SeriesContainer.Count > 0)
			{
				_ChartArea.DrawYValuePopUp(e, _ChartArea._CanvasRect.Contains(e.Location));
			}
		}
	}
}

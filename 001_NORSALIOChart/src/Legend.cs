/*
 * Stores the legend's look and placement for one chart, raises Changed from every public setter,
 * and draws the legend onto the parent chart's Graphics. Height reports the space the legend
 * needs: rows of items at Top or Bottom, a single font height at Left or Right, and zero when the
 * legend is hidden or the chart has no series. Draw paints a background box, then one coloured
 * marker and label per series. Both are placed relative to the chart area's canvas rectangle, so
 * the canvas must be laid out before drawing.
 */
using System;
using System.Drawing;

namespace NORSALIO.Chart
{
	/// <summary>
	/// Describes the legend of a chart.
	/// </summary>
	public class Legend
	{
		internal event EventHandler Changed;
		internal Chart _Chart;

		internal LegendPosition _Position;

		internal Font _Font = new Font("Arial", 7, FontStyle.Bold);
		/// <summary>
		/// Zero makes the width fall back to _ItemWidthDefault, both here and in the chart area's y
		/// label offset.
		/// </summary>
		internal int _ItemWidth;
		internal int _ItemWidthDefault = 50;
		internal Color _BackColor = Color.White;
		internal bool _ShowBorder = true;
		internal int _ItemsPerRow = 3;
		internal bool _Visible = true;
		internal Color _ForeColor = Color.Black;
		private int _Height;
	
		internal Legend(Chart parent)
		{
			this._Chart = parent;
		}

		internal Legend()
		{
		}

		internal int Height
		{
			get 
			{
				// At Top or Bottom the height is ceil(series / items per row) font heights; 7
				// series, 3 per row and a 12-pixel font give 3 rows, or 36 pixels. A Position
				// outside the four cases returns the previously cached value, and the setter
				// ignores its value.
				if(this.Visible && this._Chart._SeriesContainer.Count >= 1)
				{
					switch(this.Position)
					{
						case LegendPosition.Top:
						case LegendPosition.Bottom:
							this._Height = (int)(Math.Ceiling(_Chart._SeriesContainer.Count / (double)_ItemsPerRow) * _Chart.FontHeight(this._Chart._Graphics, this.Font));
							break;
						case LegendPosition.Left:
						case LegendPosition.Right:
							this._Height = _Chart.FontHeight(_Chart._Graphics, this.Font);
							break;
					}
				
					return this._Height;
				}
				else
				{
					this._Height = 0;
					return this._Height;
				}
			}
			set
			{
			}
		}
	
		/// <summary>
		/// Font that the legend labels are drawn in
		/// </summary>
		public Font Font
		{
	
			get { return _Font; }
			set { _Font = value; OnLegendChanged(); }
		}
	
		/// <summary>
		/// Chooses where the legend is drawn..
		/// </summary>
		public LegendPosition Position
		{
			get { return _Position; }
			set { _Position = value; OnLegendChanged(); }
		}

		/// <summary>
		/// Gets or sets the background color of the legend
		/// </summary>
		public Color BackColor
		{
			get { return _BackColor; }
			set { _BackColor = value; OnLegendChanged(); }
		}

		/// <summary>
		/// Gets or sets the foreground color of the legend.
		/// </summary>
		public Color ForeColor
		{
			get { return _ForeColor; }
			set { _ForeColor = value; OnLegendChanged(); }
		}

		/// <summary>
		/// Chooses whether the legend has a border
		/// </summary>
		public bool ShowBorder
		{
			get { return _ShowBorder; }
			set { _ShowBorder= value; OnLegendChanged(); }
		}

		/// <summary>
		/// Sets the number of legend items per row.
		/// </summary>
		public int ItemsPerRow
		{
			get { return _ItemsPerRow; }
			set
			{
				// Values of zero or below become 1, so the row counts that divide by this stay
				// finite.
				if(value <= 0)
				{
					_ItemsPerRow = 1;
				}
				else
				{
					_ItemsPerRow = value;
				}
			
				OnLegendChanged();
			}
		}

		/// <summary>
		/// Shows or hides the legend.
		/// </summary>
		public bool Visible
		{
			get {return _Visible;}
			set {_Visible = value; OnLegendChanged();}
		}

		/// <summary>
		/// Sets the width of the legend when the legend is set to Right or Left.
		/// </summary>
		public int ItemWidth
		{
			get {return _ItemWidth;}
			set {_ItemWidth = value; OnLegendChanged();}
		}

		internal void Draw()
		{
			// An empty series container draws nothing, which also keeps the background code from
			// reading series 0.
			if(_Visible && _Chart._SeriesContainer.Count >= 1)
			{
				int fontheight = this._Chart.FontHeight(_Chart._Graphics, this.Font);
				int halffontheight = fontheight / 2;

				DrawLegendBack(fontheight, halffontheight);
				DrawLegendItems(fontheight, halffontheight);
			}
		}

		private void DrawLegendBack(int fontHeight, int halfFontHeight)
		{
			Rectangle r = new Rectangle();

			switch(Position)
			{
				case LegendPosition.Top:
					// The Top box starts at row 0 across the canvas width, one pixel narrower when
					// the first series is a pie; its height adds 1 so the border encloses the last
					// row.
					r = new Rectangle(_Chart._ChartArea._CanvasRect.Left, 0, _Chart._SeriesContainer[0].SeriesType == SeriesType.Pie ? _Chart._ChartArea._CanvasRect.Width - 1 : _Chart._ChartArea._CanvasRect.Width, (int)(Math.Ceiling(_Chart._SeriesContainer.Count / (double)_ItemsPerRow) * fontHeight) + 1);
					break;
				// The Left box sits at x 0 and the Right box half a font height past the canvas
				// edge; both shift down half a font height for pies.
				case LegendPosition.Left:
					r = new Rectangle(0, _Chart._SeriesContainer[0].SeriesType == SeriesType.Pie ? _Chart._ChartArea._CanvasRect.Top + halfFontHeight : _Chart._ChartArea._CanvasRect.Top, _ItemWidth == 0 ? _ItemWidthDefault : _ItemWidth, _Chart._SeriesContainer.Count * fontHeight + 1);
					break;
				case LegendPosition.Right:
					r = new Rectangle(_Chart._ChartArea._CanvasRect.X + _Chart._ChartArea._CanvasRect.Width + halfFontHeight, _Chart._SeriesContainer[0].SeriesType == SeriesType.Pie ? _Chart._ChartArea._CanvasRect.Top + halfFontHeight : _Chart._ChartArea._CanvasRect.Top, _ItemWidth == 0 ? _ItemWidthDefault : _ItemWidth, _Chart._SeriesContainer.Count * fontHeight + 1);
					break;
				// Any other position, Bottom included, sits half a font height below the canvas,
				// plus one more font height when x scale labels fill that space.
				default:
					int y = _Chart._ChartArea._CanvasRect.Bottom + halfFontHeight;
					if(_Chart._ShowXScale)
					{
						y += fontHeight;
					}

					r = new Rectangle(_Chart._ChartArea._CanvasRect.X, y, _Chart._SeriesContainer[0].SeriesType == SeriesType.Pie ? _Chart._ChartArea._CanvasRect.Width - 1 : _Chart._ChartArea._CanvasRect.Width, (int)(Math.Ceiling(_Chart._SeriesContainer.Count / (double)_ItemsPerRow) * fontHeight) + 1);
					break;
			}
		
			this._Chart._Graphics.FillRectangle(new SolidBrush(this.BackColor), r);
		
			// The box border follows the legend's ShowBorder, while the item markers below follow
			// the chart's border setting.
			if(_ShowBorder)
			{
				this._Chart._Graphics.DrawRectangle(new Pen(_Chart.BorderColor), r);
			}
		}

		private void DrawLegendItems(int fontHeight, int halfFontHeight)
		{
			// The marker is half by three quarters of the font height, so a 12-pixel font gives 6
			// by 9 pixels, and a gap of a fifth of the font height precedes the label.
			Size markerSize = new Size((int)(fontHeight * 0.5) , (int)(fontHeight * 0.75));			
			int fontInterval = (int)(fontHeight * 0.2);
			Color c;
			int x = fontHeight;
			int i = 0;
			int y = 0;

			foreach(Series s in _Chart._SeriesContainer)
			{
				// The palette index is the series position, as for the pie slices.
				c = s.SeriesColor == System.Drawing.Color.Empty ? Chart.color[i] : s.SeriesColor;

				switch(Position)
				{
					//TOP and BOTTOM
					case LegendPosition.Top:
						// The row is i / items per row and the column is its remainder; with
						// canvas width 300, 3 per row, a 12-pixel font and i 4, the item sits at y
						// 13 and x 100 plus canvas left plus 2. Width / items per row is integer
						// division.
						y = (int)(Math.Floor((i / (double)_ItemsPerRow)) * fontHeight) + 1;
						x = (int)(_Chart._ChartArea._CanvasRect.Width / _ItemsPerRow * (i - Math.Floor((i / (double)_ItemsPerRow)) * _ItemsPerRow)) + _Chart._ChartArea._CanvasRect.X + 2;
					
						// Half the spare height centres the marker on the text row, 1 pixel in the
						// 6 by 9 example.
						this._Chart._Graphics.FillRectangle(new SolidBrush(c), x, y + (fontHeight - markerSize.Height) / 2, markerSize.Width, markerSize.Height);

						if(_Chart._ChartShowBorder)
						{
							this._Chart._Graphics.DrawRectangle(new Pen(_Chart._ChartBorderColor), x, y + (fontHeight - markerSize.Height) / 2, markerSize.Width, markerSize.Height);
						}

						this._Chart._Graphics.DrawString(s.SeriesLabel, Font, new SolidBrush(this._ForeColor), x + markerSize.Width + fontInterval, y);
						break;
					case LegendPosition.Bottom:
						// Uses the same grid as Top, with the same offsets below the canvas as the
						// Bottom background box.
						y = _Chart._ChartArea._CanvasRect.Bottom + (int)(Math.Floor((i / (double)_ItemsPerRow)) * fontHeight) + halfFontHeight + 1;
						x = (int)(_Chart._ChartArea._CanvasRect.Width / _ItemsPerRow * (i - Math.Floor((i / (double)_ItemsPerRow)) * _ItemsPerRow)) + _Chart._ChartArea._CanvasRect.X + 2;
						if(_Chart._ShowXScale)
						{
							y += fontHeight;
						}
					
						this._Chart._Graphics.FillRectangle(new SolidBrush(c), x, y + (fontHeight - markerSize.Height) / 2, markerSize.Width, markerSize.Height);

						if(_Chart._ChartShowBorder)
						{
							this._Chart._Graphics.DrawRectangle(new Pen(_Chart._ChartBorderColor), x, y + (fontHeight - markerSize.Height) / 2, markerSize.Width, markerSize.Height);
						}

						this._Chart._Graphics.DrawString(s.SeriesLabel, Font, new SolidBrush(this._ForeColor), x + markerSize.Width + fontInterval, y);
						break;
					//LEFT and RIGHT
					case LegendPosition.Left:
						// Side legends stack one series per font-height row, offset by half the
						// y-axis font height plus 3, less the marker's spare height; the marker
						// sits at x 2 and the label just right of it.
						y = i * fontHeight - (fontHeight - markerSize.Height) / 2 + _Chart.FontHeight(this._Chart._Graphics, this._Chart._YAxisFont) / 2 + 3;
						x = 2;
					
						this._Chart._Graphics.DrawString(s.SeriesLabel, Font, new SolidBrush(this._ForeColor), markerSize.Width + fontInterval, y);
						this._Chart._Graphics.FillRectangle(new SolidBrush(c), x, y, markerSize.Width, markerSize.Height);
					
						if(_Chart._ChartShowBorder)
						{
							this._Chart._Graphics.DrawRectangle(new Pen(_Chart._ChartBorderColor), x, y, markerSize.Width, markerSize.Height);
						}
						break;
					case LegendPosition.Right:
						y = i * fontHeight - (fontHeight - markerSize.Height) / 2 + _Chart.FontHeight(this._Chart._Graphics, this._Chart._YAxisFont) / 2 + 3;
					
						// Right items start 2 pixels inside the box, whose left edge is half a
						// font height past the canvas; the label follows after another half font
						// height plus the gap.
						x = _Chart._ChartArea._CanvasRect.X + _Chart._ChartArea._CanvasRect.Width + halfFontHeight + 2;
						this._Chart._Graphics.DrawString(s.SeriesLabel, Font, new SolidBrush(this._ForeColor), x + halfFontHeight + fontInterval, y);
						this._Chart._Graphics.FillRectangle(new SolidBrush(c), x, y, markerSize.Width, markerSize.Height);
					
						if(_Chart._ChartShowBorder)
						{
							this._Chart._Graphics.DrawRectangle(new Pen(_Chart._ChartBorderColor), x, y, markerSize.Width, markerSize.Height);
						}
						break;
				}
				i++;
			}
		}

		/// <summary>
		/// Raising is skipped when nothing is subscribed, since Changed is null then.
		/// </summary>
		private void OnLegendChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}

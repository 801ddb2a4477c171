/*
 * Static GDI+ drawing helpers for the chart: a colour gradient built from one-pixel bands, pixel
 * touch-ups that round or clip the corners of a one-pixel frame, and filled marker shapes
 * (diamond, triangle, square, circle and arrow). The rectangle-based Diamond, Square and Circle
 * find the rectangle's centre and pass it, with the rectangle's size, to their AtPoint forms,
 * which lay the shape out around that point. Gradient only dispatches on direction to the vertical
 * or horizontal band loop, and both loops use the same stepping scheme. The class has no fields,
 * so each method draws straight onto the Graphics it is given.
 */
using System.Drawing;
using System.Resources;

namespace NORSALIO
{
	internal class Draw {
		
		/// <summary>
		/// Direction 0 picks top-to-bottom bands and any other value picks left-to-right bands.
		/// Shape 0 fills each band as a rectangle; any other value fills it as an ellipse of the
		/// band's size. Chart.OnPaint passes GradientDirection cast to int and shape 0.
		/// </summary>
		internal static void Gradient (Graphics g,
			Rectangle r,
			Color start,
			Color end,
			int direction, 
			int shape
			) {
			/* the start direction is vertical */
			if (direction == 0) {
				VerticalGradient(g, r, start, end, shape);
			} else {
				HorizontalGradient(g, r, start, end, shape);
			}
		}
		
		private static void VerticalGradient (Graphics g,
			Rectangle r,
			Color start,
			Color end,
			int shape
			) {
			/* adjust gradient calculations to reflect size of rectangle */
			int range = r.Height;
			// gradientUnit is the height divided by itself, so it is 1 for any nonzero height: one
			// band per pixel row.
			int gradientUnit = r.Height / range;
			/* color slope is the color range divided by the height */
			float redInterval = start.R;
			// Per-row step of each channel: red going from 0 to 200 over 100 rows rises by 2 per
			// row.
			float redSlope = (((float)end.R) - ((float)start.R)) / range;
			float greenInterval = start.G;
			float greenSlope = (((float)end.G) - ((float)start.G)) / range;
			float blueInterval = start.B;
			float blueSlope = (((float)end.B) - ((float)start.B)) / range;
			
			/* draw the color changes from vertical start to vertical finish */
			for (int y = r.Top; y < r.Height + r.Top; y += gradientUnit) {
				if (shape == 0) {
					// Channels are truncated to int, and the three-argument FromArgb makes the
					// band opaque.
					using (SolidBrush band = new SolidBrush(Color.FromArgb(
							(int)redInterval,
							(int)greenInterval,
							(int)blueInterval))) {
						g.FillRectangle(band,
							r.Left,
							y,
							r.Width,
							gradientUnit);
					}
				} else {
					using (SolidBrush band = new SolidBrush(Color.FromArgb(
							(int)redInterval,
							(int)greenInterval,
							(int)blueInterval))) {
						g.FillEllipse(band,
							r.Left,
							y,
							r.Width,
							gradientUnit);
					}
				}
				// A channel stops stepping once it reaches its end value, and a channel with zero
				// slope never changes.
				if ((redSlope > 0 && redInterval < end.R) 
					|| (redSlope < 0 && redInterval > end.R)) {
					redInterval = redInterval + redSlope;
				}
				if ((greenSlope > 0 && greenInterval < end.G) 
					|| (greenSlope < 0 && greenInterval > end.G)) {
					greenInterval = greenInterval + greenSlope;
				}
				if ((blueSlope > 0 && blueInterval < end.B) 
					|| (blueSlope < 0 && blueInterval > end.B)) {
					blueInterval = blueInterval + blueSlope;
				}
			}					
		}
		
		private static void HorizontalGradient (Graphics g,
			Rectangle r,
			Color start,
			Color end,
			int shape
			) {
			/* adjust gradient calculations to reflect size of rectangle */
			int range = r.Width;
			// Same scheme as the vertical case but with columns: one band per pixel column across
			// the width.
			int gradientUnit = r.Width / range;
			/* color slope is the color range divided by the width */
			float redInterval = start.R;
			float redSlope = (((float)end.R) - ((float)start.R)) / range;
			float greenInterval = start.G;
			float greenSlope = (((float)end.G) - ((float)start.G)) / range;
			float blueInterval = start.B;
			float blueSlope = (((float)end.B) - ((float)start.B)) / range;
			
			/* draw the color changes from horizontal start to horizontal finish */
			for (int x = r.Left; x < r.Left + r.Width; x += gradientUnit) {
				if (shape == 0) {
					using (SolidBrush band = new SolidBrush(Color.FromArgb(
							(int)redInterval,
							(int)greenInterval,
							(int)blueInterval))) {
						g.FillRectangle(band,
							x,
							r.Top,
							gradientUnit,
							r.Height);
					}
				} else {
					using (SolidBrush band = new SolidBrush(Color.FromArgb(
							(int)redInterval,
							(int)greenInterval,
							(int)blueInterval))) {
						g.FillEllipse(band,
							x,
							r.Top,
							gradientUnit,
							r.Height);
					}
				}
				if ((redSlope > 0 && redInterval < end.R) 
					|| (redSlope < 0 && redInterval > end.R)) {
					redInterval = redInterval + redSlope;
				}
				if ((greenSlope > 0 && greenInterval < end.G) 
					|| (greenSlope < 0 && greenInterval > end.G)) {
					greenInterval = greenInterval + greenSlope;
				}
				if ((blueSlope > 0 && blueInterval < end.B) 
					|| (blueSlope < 0 && blueInterval > end.B)) {
					blueInterval = blueInterval + blueSlope;
				}
			}					
		}
		
		/// <summary>
		/// For each chosen corner, the corner pixel and its two edge neighbours are painted in
		/// backColor, and the pixel diagonally inside is painted in borderColor. This turns the
		/// square corner of a one-pixel frame into a rounded one. The last column and row are Right
		/// - 1 and Bottom - 1, because Right and Bottom lie one past the rectangle.
		/// </summary>
		internal static void RoundEdge (Graphics g,
			Rectangle rct,
			Color backColor,
			Color borderColor, 
			bool leftTop, 
			bool rightTop, 
			bool leftBottom, 
			bool rightBottom
			) {
			
			Pen backPen = new Pen(backColor);
			SolidBrush borderBrush = new SolidBrush(borderColor);
			
			if (leftTop) {
				g.DrawLine(backPen, rct.Left, rct.Top, rct.Left + 1, rct.Top);
				g.DrawLine(backPen, rct.Left, rct.Top, rct.Left, rct.Top + 1);
				g.FillRectangle(borderBrush, rct.Left + 1, rct.Top + 1, 1, 1);
			}
			
			if (rightTop) {
				g.DrawLine(backPen, rct.Right - 2, rct.Top, rct.Right - 1, rct.Top);
				g.DrawLine(backPen, rct.Right - 1, rct.Top, rct.Right - 1, rct.Top + 1);
				g.FillRectangle(borderBrush, rct.Right - 2, rct.Top + 1, 1, 1);
			}
			
			if (leftBottom) {
				g.DrawLine(backPen, rct.Left, rct.Bottom - 1, rct.Left + 1, rct.Bottom - 1);
				g.DrawLine(backPen, rct.Left, rct.Bottom - 2, rct.Left, rct.Bottom - 1);
				g.FillRectangle(borderBrush, rct.Left + 1, rct.Bottom - 2, 1, 1);
			}
			
			if (rightBottom) {
				g.DrawLine(backPen, rct.Right - 2, rct.Bottom - 1, rct.Right - 1, rct.Bottom - 1);
				g.DrawLine(backPen, rct.Right - 1, rct.Bottom - 2, rct.Right - 1, rct.Bottom - 1);
				g.FillRectangle(borderBrush, rct.Right - 2, rct.Bottom - 2, 1, 1);
			}
			
			backPen.Dispose();
			borderBrush.Dispose();
		}
		
		internal static void ClippedEdge (Graphics g,
			Rectangle rct,
			Color color
			) {
			
			Pen rectPen = new Pen(color);
			
			// Each side is drawn one pixel short at both ends, leaving the four corner pixels
			// unpainted: with Left 0 and Right 10, the top edge runs from x 1 to x 8.
			g.DrawLine(rectPen, rct.Left + 1, rct.Top, rct.Right - 2, rct.Top);
			g.DrawLine(rectPen, rct.Left, rct.Top + 1, rct.Left, rct.Bottom - 2);
			g.DrawLine(rectPen, rct.Left + 1, rct.Bottom - 1, rct.Right - 2, rct.Bottom - 1);
			g.DrawLine(rectPen, rct.Right - 1, rct.Top + 1, rct.Right - 1, rct.Bottom - 2);
		}
		
		internal static void Diamond (Graphics g,
			Rectangle rct,
			Color color, 
			bool showBorder, 
			Color borderColor
			) {
			
			// The rectangle's centre and size go to DiamondAtPoint; Square and Circle delegate the
			// same way.
			int centerX = rct.Left + rct.Width / 2;
			int centerY = rct.Top + rct.Height / 2;
			
			DiamondAtPoint(g, new Point(centerX, centerY), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}
		
		internal static void DiamondAtPoint (Graphics g,	
			Point point,
			Size size,
			Color color, 
			bool showBorder,
			Color borderColor
			) {
			
			// Integer halving puts any odd extra pixel to the right and below: width 7 at x 10
			// spans 7 to 14.
			int backY = point.Y - size.Height / 2;
			int backX = point.X - size.Width / 2;
			int tipX = backX + size.Width;
			int tipY = backY + size.Height;
			
			Point[] coords = new Point[4];
			// Vertices run top, right, bottom, left around the centre point.
			coords[0] = new Point(point.X, backY);
			coords[1] = new Point(tipX, point.Y);
			coords[2] = new Point(point.X, tipY);
			coords[3] = new Point(backX, point.Y);
			
			g.FillPolygon(new SolidBrush(color), coords);
			if (showBorder) {
				g.DrawPolygon(new Pen(borderColor), coords);
			}
		}
		
		/// <summary>
		/// drawDirection 1 to 4 selects which way the tip points. Any other value leaves all three
		/// points at (0,0). With outline set only the edges are drawn.
		/// </summary>
		internal static void Triangle (Graphics g, 
			Rectangle rct,
			Color color,
			int drawDirection,
			bool outline = false
			) {
			
			// Cases 1 and 2 put the base on one vertical side and the tip at mid-height of the
			// other side. Case 3 puts the tip at top centre over a bottom base. Case 4 runs the
			// base along the top with the tip at bottom centre.
			Point[] coords = new Point[3];
			switch (drawDirection) {
				case 1: //left to right
					coords[0] = new Point(rct.X, rct.Y);
					coords[1] = new Point(rct.X + rct.Width, rct.Y + rct.Height / 2);
					coords[2] = new Point(rct.X, rct.Y + rct.Height);
				break;
				
				case 2: //right to left
					coords[0] = new Point(rct.X + rct.Width, rct.Y);
					coords[1] = new Point(rct.X, rct.Y + rct.Height / 2);
					coords[2] = new Point(rct.X + rct.Width, rct.Y + rct.Height);
				break;
				
				case 3: //bottom to top
					coords[0] = new Point(rct.X + rct.Width / 2, rct.Y);
					coords[1] = new Point(rct.X, rct.Y + rct.Height);
					coords[2] = new Point(rct.X + rct.Width, rct.Y + rct.Height);
				break;
				
				case 4: //top to bottom
					coords[0] = new Point(rct.X + rct.Width, rct.Y);
					coords[1] = new Point(rct.X, rct.Y);
					coords[2] = new Point(rct.X + rct.Width / 2, rct.Y + rct.Height);
				break;
			}
			
			if (outline) {
				g.DrawPolygon(new Pen(color), coords);
			} else {
				g.FillPolygon(new SolidBrush(color), coords);
			}
		}
		
		internal static void TriangleAtPoint (Graphics g,	
			Point point,
			Size size,
			Color color, 
			bool showBorder,
			Color borderColor
			) {
			
			// The triangle points up, with its apex at the top centre of the box around point and
			// its base along the box's bottom edge.
			int backY = point.Y - size.Height / 2;
			int backX = point.X - size.Width / 2;
			int tipX = backX + size.Width;
			int tipY = backY + size.Height;
			
			Point[] coords = new Point[3];
			coords[0] = new Point(point.X, backY);
			coords[1] = new Point(backX, tipY);
			coords[2] = new Point(tipX, tipY);
			
			g.FillPolygon(new SolidBrush(color), coords);
			if (showBorder) {
				g.DrawPolygon(new Pen(borderColor), coords);
			}
		}
			
		internal static void Square (Graphics g,
			Rectangle rct,
			Color color, 
			bool showBorder, 
			Color borderColor
			) {
			
			int centerX = rct.Left + rct.Width / 2;
			int centerY = rct.Top + rct.Height / 2;
			
			SquareAtPoint(g, new Point(centerX, centerY), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}
		
		internal static void SquareAtPoint (Graphics g,	
			Point point,
			Size size,
			Color color, 
			bool showBorder,
			Color borderColor
			) {
			
			// The box is centred with the same halving as DiamondAtPoint. DrawRectangle strokes at
			// X + Width and Y + Height, so the border reaches one pixel past the fill on the right
			// and bottom.
			Rectangle rct = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2, size.Width, size.Height);
			
			g.FillRectangle(new SolidBrush(color), rct);
			if (showBorder) {
				g.DrawRectangle(new Pen(borderColor), rct);
			}
		}
		
		internal static void Circle(Graphics g,
			Rectangle rct,
			Color color, 
			bool showBorder, 
			Color borderColor
			) {
			
			int centerX = rct.Left + rct.Width / 2;
			int centerY = rct.Top + rct.Height / 2;
			
			CircleAtPoint(g, new Point(centerX, centerY), new Size(rct.Width, rct.Height), color, showBorder, borderColor);
		}
		
		internal static void CircleAtPoint (Graphics g,	
			Point point,
			Size size,
			Color color, 
			bool showBorder,
			Color borderColor
			) {
			
			// The ellipse is inscribed in a box centred on point, with the same halving as
			// SquareAtPoint.
			Rectangle rct = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2, size.Width, size.Height);
			
			g.FillEllipse(new SolidBrush(color), rct);
			if (showBorder) {
				g.DrawEllipse(new Pen(borderColor), rct);
			}
		}
		
		internal static void Arrow (Graphics g, 
			Rectangle rct, 
			Color color,
			int drawDirection
			) {
			
			// Eight points trace the arrow's outline, and the last point repeats the first.
			// Direction 2 points left: the head fills the left third, and the shaft takes the
			// middle third of the height. Direction 4 points down: the shaft spans the middle
			// third of the width over the top two thirds, and the head fills the bottom third.
			// Direction 1 and any other value leave every point at (0,0).
			Point[] coords = new Point[8];
			switch (drawDirection) {
				case 1: //left to right
				break;
				
				case 2: //right to left
					coords[0] = new Point(rct.X, rct.Y + rct.Height / 2);
					coords[1] = new Point(rct.X + rct.Width / 3, rct.Y);
					coords[2] = new Point(rct.X + rct.Width / 3, rct.Y + rct.Height / 3);
					coords[3] = new Point(rct.X + rct.Width, rct.Y + rct.Height / 3);
					// (rct.Height / 3) * 2 truncates before multiplying: a height of 10 gives 6,
					// not 7.
					coords[4] = new Point(rct.X + rct.Width, rct.Y + (rct.Height / 3) * 2);
					coords[5] = new Point(rct.X + rct.Width / 3, rct.Y + (rct.Height / 3) * 2);
					coords[6] = new Point(rct.X + rct.Width / 3, rct.Y + rct.Height);
					coords[7] = new Point(rct.X, rct.Y + rct.Height / 2);
				break;
				
				case 4: //top to bottom
					coords[0] = new Point(rct.X + rct.Width / 3, rct.Y);
					coords[1] = new Point(rct.X + (rct.Width / 3) * 2, rct.Y);
					coords[2] = new Point(rct.X + (rct.Width / 3) * 2, rct.Y + (rct.Height / 3) * 2);
					coords[3] = new Point(rct.X + rct.Width, rct.Y + (rct.Height / 3) * 2);
					coords[4] = new Point(rct.X + rct.Width / 2, rct.Y + rct.Height);
					coords[5] = new Point(rct.X, rct.Y + (rct.Height / 3) * 2);
					coords[6] = new Point(rct.X + rct.Width / 3, rct.Y + (rct.Height / 3) * 2);
					coords[7] = new Point(rct.X + rct.Width / 3, rct.Y);
				break;
			}
			
			g.FillPolygon(new SolidBrush(color), coords);
		}
	}
}

/*
 * Tests draw a chart control into bitmaps and count pixels of exact colours inside regions derived
 * from the chart area's canvas rectangle, to check bar, pyramid, line, pie and scatter drawing,
 * the legend, the y scale, the pop-up, the background and the price plug-in. NewChart and
 * NewSeries build the input, Draw renders the chart and checks the grey text, and the Count
 * overloads do the pixel scans. The pop-up test shows a real form, feeds a mouse move by
 * reflection and reads the screen back, so the assembly attribute runs tests one at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Chart;
using PriceChart;
using Ralriza.PocketInvestor.Plugin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ChartTests
{
	static Chart NewChart(params Series[] series)
	{
		Chart chart = new Chart();
		chart.Size = new Size(400, 300);
		// Lime is used by no series, so scale-line pixels can be counted apart from series
		// colours.
		chart.ScaleLineColor = Color.Lime;
		foreach (Series s in series)
			chart.AddSeries(s);
		return chart;
	}

	static Series NewSeries(SeriesType type, Color color, params double[] values)
	{
		// Each point is labelled "x" plus its value, so 30 gets the label "x30".
		Series s = new Series(type.ToString(), color, type);
		foreach (double v in values)
			s.AddXY(v, "x" + v);
		return s;
	}

	// Every drawn chart must carry the demo watermark, grey text in the middle of the control.
	static Bitmap Draw(Chart chart)
	{
		// The bitmap matches the control, so bitmap coordinates equal control coordinates and
		// canvas rectangles apply directly.
		Bitmap b = new Bitmap(chart.Width, chart.Height);
		chart.DrawToBitmap(b, new Rectangle(0, 0, chart.Width, chart.Height));
		// The probe is the middle half in width and middle third in height; on a 400x300 chart
		// that is (100, 100, 200, 100), which must hold over 50 pixels of exact grey.
		Assert.True(Count(b, Color.Gray, new Rectangle(chart.Width / 4, chart.Height / 3, chart.Width / 2, chart.Height / 3)) > 50);
		return b;
	}

	static int Count(Bitmap b, Color c, Rectangle r)
	{
		// Comparing ToArgb values matters because a named Color such as Color.Red never equals the
		// unnamed Color that GetPixel returns, even with the same channels.
		return Count(b, r, p => p.ToArgb() == c.ToArgb());
	}

	static int Count(Bitmap b, Rectangle r, Predicate<Color> match)
	{
		int n = 0;
		// Clipping to the bitmap keeps GetPixel in range when a region reaches past an edge; a
		// rectangle left empty gives a count of zero.
		r.Intersect(new Rectangle(0, 0, b.Width, b.Height));
		for (int x = r.Left; x < r.Right; x++)
			for (int y = r.Top; y < r.Bottom; y++)
				if (match(b.GetPixel(x, y)))
					n++;
		return n;
	}

	// Text is drawn in black, smoothed at its edges.
	static bool Dark(Color p)
	{
		// Brightness below 0.3 keeps the dark core of black text and drops its lighter smoothed
		// edges; the grey text, near 0.5, is never counted.
		return p.GetBrightness() < 0.3f;
	}

	static Rectangle Canvas(Chart chart)
	{
		// The canvas rectangle is read after a Draw, because its margins depend on what was drawn,
		// as the precision check below shows.
		return chart._ChartArea._CanvasRect;
	}

	/// <summary>
	/// Above stops before row y and Below starts at y + 1, so row y belongs to neither; with y as
	/// the zero line the bars may touch it freely.
	/// </summary>
	static Rectangle Above(Rectangle r, int y) { return Rectangle.FromLTRB(r.Left, r.Top, r.Right, y); }
	static Rectangle Below(Rectangle r, int y) { return Rectangle.FromLTRB(r.Left, y + 1, r.Right, r.Bottom); }

	[Fact]
	public void BarSeriesAreGroupedPerPointWithNegativeValuesBelowTheZeroLine()
	{
		// In the first point both series are positive; in the second, red is -10 and blue 10.
		Chart chart = NewChart(NewSeries(SeriesType.Bar, Color.Red, 30, -10), NewSeries(SeriesType.Bar, Color.Blue, 20, 10));
		Bitmap b = Draw(chart);
		Rectangle r = Canvas(chart);
		int zero = chart._ChartArea._yCenterPixelLocation;
		// Each group is the canvas half less 5 pixels, leaving the gap between groups uncounted.
		Rectangle firstGroup = new Rectangle(r.Left, r.Top, r.Width / 2 - 5, r.Height);
		Assert.True(Count(b, Color.Red, Above(firstGroup, zero)) > 1000);
		Assert.True(Count(b, Color.Blue, Above(firstGroup, zero)) > 1000);
		Assert.Equal(0, Count(b, Color.Red, Below(firstGroup, zero)));
		Rectangle secondGroup = new Rectangle(r.Left + r.Width / 2 + 5, r.Top, r.Width / 2 - 5, r.Height);
		Assert.True(Count(b, Color.Red, Below(secondGroup, zero)) > 500);
		// Ending the region at zero - 1 also leaves out the row just above the zero line, where
		// the negative bar's edge may fall.
		Assert.Equal(0, Count(b, Color.Red, Above(secondGroup, zero - 1)));
		// Blue is never negative, so no blue may appear below the zero line anywhere.
		Assert.Equal(0, Count(b, Color.Blue, Below(r, zero)));

		// A bar series with no point yet draws no bar.
		Chart empty = NewChart(NewSeries(SeriesType.Bar, Color.Red));
		Assert.Equal(0, Count(Draw(empty), Color.Red, Canvas(empty)));
	}

	[Fact]
	public void PyramidIsATriangleStandingOnTheZeroLineOutlinedOrHollow()
	{
		Series s = NewSeries(SeriesType.Pyramid, Color.Red, 30, 30);
		Chart chart = NewChart(s);
		chart.BorderColor = Color.Cyan;
		Bitmap b = Draw(chart);
		Rectangle r = Canvas(chart);
		// The rows 10 pixels below the top and 10 pixels above the zero line cut each triangle
		// near its apex and near its base.
		Rectangle nearBase = new Rectangle(r.Left, chart._ChartArea._yCenterPixelLocation - 10, r.Width, 1);
		// Near the apex there must be some red, but at most a quarter of the red found near the
		// base.
		Assert.InRange(Count(b, Color.Red, new Rectangle(r.Left, r.Top + 10, r.Width, 1)), 1, Count(b, Color.Red, nearBase) / 4);
		// More cyan than two full-height columns shows the border was drawn along the canvas.
		Assert.True(Count(b, Color.Cyan, r) > r.Height * 2);

		s.Filled = false;
		b = Draw(chart);
		// Hollow triangles cross the row near the base only at their sloping sides, giving a few
		// pixels per side for the two triangles.
		Assert.InRange(Count(b, Color.Red, nearBase), 2, 8);
		Assert.True(Count(b, Color.Red, r) > r.Height * 2);
	}

	[Fact]
	public void LineIsFilledDownToTheZeroLineOrPlain()
	{
		Chart filled = NewChart(NewSeries(SeriesType.Line, Color.Red, 10, 20, 10));
		// Filled down to the zero line, values 10, 20, 10 cover more than half the canvas.
		Assert.True(Count(Draw(filled), Color.Red, Canvas(filled)) > Canvas(filled).Width * Canvas(filled).Height / 2);
		Series s = NewSeries(SeriesType.Line, Color.Red, 10, 20, 10);
		s.Filled = false;
		Chart plain = NewChart(s);
		// A plain line gives about one to three pixels per column.
		Assert.InRange(Count(Draw(plain), Color.Red, Canvas(plain)), Canvas(plain).Width, 3 * Canvas(plain).Width);
	}

	[Fact]
	public void PieHasOneSlicePerSeriesAndNoScale()
	{
		// The second series has no colour: its slice and its legend marker take palette entry 1.
		Series noColour = new Series("no colour", SeriesType.Pie);
		noColour.AddXY(25);
		Chart chart = NewChart(NewSeries(SeriesType.Pie, Color.Red, 75), noColour);
		chart.AxisLineColor = Color.Cyan;
		Bitmap b = Draw(chart);
		Rectangle r = Canvas(chart);
		// q is a fifth of the smaller canvas side; the probes sit q pixels up-right and down-left
		// of the centre, and the test expects the 25 slice at the first and the 75 slice at the
		// second.
		int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, q = Math.Min(r.Width, r.Height) / 5;
		Assert.Equal(Chart.color[1].ToArgb(), b.GetPixel(cx + q, cy - q).ToArgb());
		Assert.Equal(Color.Red.ToArgb(), b.GetPixel(cx - q, cy + q).ToArgb());
		// The legend above the canvas shows the uncoloured series' marker in palette entry 1.
		Assert.True(Count(b, Chart.color[1], Rectangle.FromLTRB(0, 0, chart.Width, r.Top)) > 4);
		// A pie draws neither lime scale lines nor a cyan axis inside the canvas.
		Assert.Equal(0, Count(b, Color.Lime, r) + Count(b, Color.Cyan, r));

		// A pie whose values are all zero, or a pie series with no point yet, draws no slice.
		Chart zeros = NewChart(NewSeries(SeriesType.Pie, Color.Red, 0), NewSeries(SeriesType.Pie, Color.Blue, 0), NewSeries(SeriesType.Pie, Color.Green));
		Assert.Equal(0, Count(Draw(zeros), Color.Red, Canvas(zeros)));
	}

	[Fact]
	public void ScatterDrawsEachMarkerShapeAndAnOptionalLine()
	{
		Color[] colors = { Color.Red, Color.Blue, Color.Green, Color.Orange };
		Chart chart = NewChart();
		chart.YAxisFont = new Font("Arial", 20);
		for (int i = 0; i < 4; i++)
		{
			Series s = NewSeries(SeriesType.Scatter, colors[i], 10 + i * 10, 5 + i * 10, 15 + i * 10);
			// Casting 0 to 3 gives the first four ScatterShape values, one per series.
			s.ScatterShape = (ScatterShape)i;
			s.DrawScatterLine = i == 3;
			chart.AddSeries(s);
		}
		Bitmap b = Draw(chart);
		for (int i = 0; i < 3; i++)
			Assert.InRange(Count(b, colors[i], Canvas(chart)), 100, 500);
		// Only the orange series draws its line, which spans more than the canvas width.
		Assert.True(Count(b, Color.Orange, Canvas(chart)) > Canvas(chart).Width);

		// The markers' rectangle forms centre them in a rectangle away from the origin.
		Bitmap shapes = new Bitmap(200, 100);
		using (Graphics g = Graphics.FromImage(shapes))
		{
			// Each 20-pixel square starts at y 60; its centre, such as (30, 70), must be filled,
			// which fails if the shape is drawn shifted toward the origin.
			NORSALIO.Draw.Diamond(g, new Rectangle(20, 60, 20, 20), Color.Red, false, Color.Empty);
			NORSALIO.Draw.Square(g, new Rectangle(80, 60, 20, 20), Color.Blue, false, Color.Empty);
			NORSALIO.Draw.Circle(g, new Rectangle(140, 60, 20, 20), Color.Green, false, Color.Empty);
		}
		Assert.Equal(Color.Red.ToArgb(), shapes.GetPixel(30, 70).ToArgb());
		Assert.Equal(Color.Blue.ToArgb(), shapes.GetPixel(90, 70).ToArgb());
		Assert.Equal(Color.Green.ToArgb(), shapes.GetPixel(150, 70).ToArgb());
	}

	[Fact]
	public void LineOrScatterSeriesWithOnePointIsLeftOutFirstOrLater()
	{
		foreach (SeriesType type in new[] { SeriesType.Line, SeriesType.Scatter })
		{
			// One-point series come both before and after the two-point series.
			Chart chart = NewChart(NewSeries(type, Color.Red, 10), NewSeries(type, Color.Blue, 10, 20), NewSeries(type, Color.Green, 10));
			// Hiding the legend keeps its markers out of the colour counts.
			chart.Legend.Visible = false;
			Bitmap b = Draw(chart);
			Rectangle all = new Rectangle(0, 0, b.Width, b.Height);
			Assert.Equal(0, Count(b, Color.Red, all) + Count(b, Color.Green, all));
			Assert.True(Count(b, Color.Blue, all) > 4, type.ToString());
		}
	}

	[Fact]
	public void LegendSitsOnItsSideAndRedrawsOnEveryChange()
	{
		Chart chart = NewChart(NewSeries(SeriesType.Bar, Color.Red, 10), NewSeries(SeriesType.Bar, Color.Blue, 10));
		chart.Legend.BackColor = Color.Yellow;
		foreach (LegendPosition position in Enum.GetValues(typeof(LegendPosition)))
		{
			chart.Legend.Position = position;
			Bitmap b = Draw(chart);
			Rectangle r = Canvas(chart);
			// Each side region runs from the canvas edge to the control edge; the bottom one
			// starts a row below the canvas.
			Rectangle side = position == LegendPosition.Top ? Rectangle.FromLTRB(0, 0, b.Width, r.Top)
				: position == LegendPosition.Left ? Rectangle.FromLTRB(0, 0, r.Left, b.Height)
				: position == LegendPosition.Right ? Rectangle.FromLTRB(r.Right, 0, b.Width, b.Height)
				: Rectangle.FromLTRB(0, r.Bottom + 1, b.Width, b.Height);
			Assert.True(Count(b, Color.Red, side) > 4, position.ToString());
			Assert.True(Count(b, Color.Yellow, side) > 100, position.ToString());
		}

		// No items per row is drawn as one per row: the second marker stands below the first.
		chart.Legend.Position = LegendPosition.Top;
		chart.Legend.ItemsPerRow = 0;
		Bitmap rows = Draw(chart);
		Rectangle top = Rectangle.FromLTRB(0, 0, rows.Width, Canvas(chart).Top);
		int redBottom = 0, blueTop = rows.Height;
		// The scan covers only the band above the canvas, recording red's last row and blue's
		// first row.
		for (int y = 0; y < top.Bottom; y++)
		{
			if (Count(rows, Color.Red, new Rectangle(0, y, rows.Width, 1)) > 0) redBottom = y;
			if (Count(rows, Color.Blue, new Rectangle(0, y, rows.Width, 1)) > 0) blueTop = Math.Min(blueTop, y);
		}
		Assert.True(blueTop > redBottom);

		chart.Legend.Visible = false;
		Bitmap hidden = Draw(chart);
		Assert.Equal(0, Count(hidden, Color.Yellow, new Rectangle(0, 0, hidden.Width, hidden.Height)));

		int redraws = 0;
		chart.Invalidated += delegate { redraws++; };
		chart.Legend.Font = new Font("Arial", 9);
		chart.Legend.ForeColor = Color.Navy;
		chart.Legend.ShowBorder = false;
		chart.Legend.ItemWidth = 80;
		// Each of the four setters must raise Invalidated exactly once.
		Assert.Equal(4, redraws);
	}

	[Fact]
	public void YScaleFollowsTheDataOrAFixedRange()
	{
		Chart chart = NewChart(NewSeries(SeriesType.Bar, Color.Red, 50));
		// Four sections have five boundaries, so five lime rows are expected.
		chart.NumberOfYAxisSections = 4;
		chart.ShowXYAxis = false;
		Bitmap b = Draw(chart);
		Rectangle r = Canvas(chart);
		Rectangle lowerHalf = Below(r, r.Top + r.Height / 2);
		// On the automatic scale a bar of 50 reaches into the lower half of the canvas.
		Assert.True(Count(b, Color.Red, lowerHalf) > 1000);
		int lines = 0;
		for (int y = r.Top; y <= r.Bottom; y++)
			if (Count(b, Color.Lime, new Rectangle(r.Left, y, r.Width, 1)) > 5) lines++;
		Assert.Equal(5, lines);
		// Dark pixels in the left margin are y labels, and those below the canvas are x labels.
		Assert.True(Count(b, Rectangle.FromLTRB(0, 0, r.Left, b.Height), Dark) > 20);
		Assert.True(Count(b, Rectangle.FromLTRB(0, r.Bottom + 1, b.Width, b.Height), Dark) > 10);

		// A fixed range from -50 to 50 puts the zero line in the middle: the bar fills the upper half only.
		chart.YAxisMin = -50;
		chart.YAxisMax = 50;
		b = Draw(chart);
		// With -50 to 50 the zero line sits at mid-height, and the extra row leaves it room.
		Assert.Equal(0, Count(b, Color.Red, Below(Canvas(chart), Canvas(chart).Top + Canvas(chart).Height / 2 + 1)));
		Assert.True(Count(b, Color.Red, Canvas(chart)) > 1000);

		chart.ShowScaleLines = false;
		chart.ShowYScale = false;
		chart.ShowXScale = false;
		chart.ShowXYAxis = true;
		chart.AxisLineColor = Color.Cyan;
		b = Draw(chart);
		r = Canvas(chart);
		Assert.Equal(0, Count(b, Color.Lime, r));
		Assert.True(Count(b, Color.Cyan, r) > r.Width);
		// With both scales off, the margins hold no label pixels.
		Assert.Equal(0, Count(b, Rectangle.FromLTRB(0, 0, r.Left, b.Height), Dark));
		Assert.Equal(0, Count(b, Rectangle.FromLTRB(0, r.Bottom + 1, b.Width, b.Height), Dark));

		// More decimals make the y labels, and so their margin, wider.
		chart.ShowYScale = true;
		Draw(chart);
		int narrow = Canvas(chart).Left;
		chart.YAxisPrecision = 4;
		Draw(chart);
		Assert.True(Canvas(chart).Left > narrow);

		// All values zero: the scale runs from 0 to 1, and each bar is one pixel high on the zero line at the bottom.
		Chart zeros = NewChart(NewSeries(SeriesType.Bar, Color.Red, 0, 0));
		zeros.ShowBorder = false;
		zeros.ShowXYAxis = false;
		b = Draw(zeros);
		r = Canvas(zeros);
		// With all values zero the zero line is the canvas bottom edge, the first row outside the
		// rectangle.
		Assert.Equal(r.Bottom, zeros._ChartArea._yCenterPixelLocation);
		Assert.True(Count(b, Color.Red, new Rectangle(r.Left, r.Bottom, r.Width, 1)) > r.Width / 2);
	}

	[Fact]
	public void PopUpShowsTheValueUnderThePointerInTheChartArea()
	{
		foreach (SeriesType type in new[] { SeriesType.Bar, SeriesType.Pie })
		{
			Chart chart = NewChart(NewSeries(type, Color.Red, 50));
			Form form = Show(chart);
			Rectangle r = Canvas(chart);
			// The pointer sits 20 pixels right and 30 below the centre, and the 60x30 box
			// above-left of it is where the pop-up is expected.
			Point inside = new Point(r.Left + r.Width / 2 + 20, r.Top + r.Height / 2 + 30);
			Rectangle around = new Rectangle(inside.X - 40, inside.Y - 30, 60, 30);

			Assert.Equal(0, Count(Screen(chart, around), Color.White, new Rectangle(0, 0, around.Width, around.Height)));
			Move(chart, inside);
			Bitmap shown = Screen(chart, around);
			Assert.True(Count(shown, Color.White, new Rectangle(0, 0, around.Width, around.Height)) > 50, type.ToString());
			Assert.True(Count(shown, Color.Black, new Rectangle(0, 0, around.Width, around.Height)) > 5, type.ToString());

			// Leaving the chart area takes the pop-up away.
			Move(chart, new Point(1, 1));
			Assert.Equal(0, Count(Screen(chart, around), Color.White, new Rectangle(0, 0, around.Width, around.Height)));
			form.Close();
		}

		// On a fixed range above zero the value is read on that range: about 950 on a scale from 900 to 999, not 18222.
		Chart fixedRange = NewChart(NewSeries(SeriesType.Bar, Color.Red, 999));
		fixedRange.YAxisMin = 900;
		fixedRange.YAxisMax = 999;
		fixedRange.YAxisPrecision = 0;
		fixedRange.YValuePopUpFont = new Font("Arial", 20);
		Form fixedForm = Show(fixedRange);
		Rectangle c = Canvas(fixedRange);
		// 50/99 of the height up from the bottom on a 900 to 999 scale reads 900 + 50 = 950.
		Point at = new Point(c.Left + c.Width / 2, c.Bottom - c.Height * 50 / 99);
		Move(fixedRange, at);
		// The widest row of the box is the one between the text and the border.
		Bitmap rows = Screen(fixedRange, new Rectangle(at.X - 150, at.Y - 6, 160, 6));
		int white = 0;
		for (int y = 0; y < rows.Height; y++)
			white = Math.Max(white, Count(rows, Color.White, new Rectangle(0, y, rows.Width, 1)));
		using (Graphics g = fixedRange.CreateGraphics())
			Assert.InRange(white, 1, (int)g.MeasureString("1000", fixedRange.YValuePopUpFont).Width);
		fixedForm.Close();
	}

	static Form Show(Chart chart)
	{
		chart.Dock = DockStyle.Fill;
		Form form = new Form();
		form.ClientSize = new Size(400, 300);
		form.Controls.Add(chart);
		form.Show();
		// DoEvents handles the pending show messages, and Refresh then paints synchronously, so
		// the screen holds the chart.
		Application.DoEvents();
		chart.Refresh();
		return form;
	}

	static void Move(Chart chart, Point p)
	{
		// OnMouseMove is protected, so reflection calls it to make the chart handle a move without
		// moving the real cursor.
		typeof(Control).GetMethod("OnMouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0) });
		// DoEvents lets the paint caused by the move finish before the screen is read.
		Application.DoEvents();
	}

	static Bitmap Screen(Chart chart, Rectangle r)
	{
		Bitmap b = new Bitmap(r.Width, r.Height);
		using (Graphics g = Graphics.FromImage(b))
			g.CopyFromScreen(chart.PointToScreen(r.Location), Point.Empty, r.Size);
		return b;
	}

	[Fact]
	public void LookTakesBorderBackgroundImageAndPalette()
	{
		Series noColour = new Series("no colour", SeriesType.Bar);
		noColour.AddXY(30);
		Chart chart = NewChart(noColour);
		chart.BorderColor = Color.Cyan;
		Bitmap b = Draw(chart);
		// A series with no colour takes palette entry 0.
		Assert.True(Count(b, Chart.color[0], Canvas(chart)) > 1000);
		Assert.True(Count(b, Color.Cyan, Canvas(chart)) > 100);
		chart.ShowBorder = false;
		Assert.Equal(0, Count(Draw(chart), Color.Cyan, Canvas(chart)));

		Bitmap image = new Bitmap(50, 40);
		using (Graphics g = Graphics.FromImage(image))
			g.Clear(Color.Pink);
		chart = NewChart();
		chart.BackImage = image;
		// The default image style covers more than three quarters of the canvas with the 50x40
		// image.
		Assert.True(Count(Draw(chart), Color.Pink, Canvas(chart)) > Canvas(chart).Width * Canvas(chart).Height * 3 / 4);
		chart.ImageStyle = ImageStyle.Centered;
		chart.ChartAreaBackColor = Color.Lavender;
		b = Draw(chart);
		// Centred, the image appears once, at most 50x40 = 2000 pixels, and the canvas corner
		// shows the chart area colour.
		Assert.InRange(Count(b, Color.Pink, Canvas(chart)), 1000, 2000);
		Assert.Equal(Color.Lavender.ToArgb(), b.GetPixel(Canvas(chart).Left + 1, Canvas(chart).Top + 1).ToArgb());

		chart.BackColor = Color.White;
		chart.GradientColor = Color.Black;
		chart.GradientDirection = GradientDirection.Horizontal;
		b = Draw(chart);
		// White to black means red near 255 at one end and near 0 at the other.
		Assert.True(b.GetPixel(0, 0).R > 240 && b.GetPixel(b.Width - 1, 0).R < 15);
		chart.GradientDirection = GradientDirection.Vertical;
		b = Draw(chart);
		Assert.True(b.GetPixel(0, 0).R > 240 && b.GetPixel(0, b.Height - 1).R < 15);
	}

	[Fact]
	public void WatermarkIsOnEveryChart()
	{
		// Draw checks for it, on a chart with no series and on a pie, which draws no scale.
		Draw(NewChart());
		Draw(NewChart(NewSeries(SeriesType.Pie, Color.Red, 1)));
	}

	[Fact]
	public void PriceUpdatePluginChartsEachSymbolAsASeries()
	{
		Chart chart = NewChart();
		IPriceUpdatePlugin plugin = new PriceChartPlugin(chart, SeriesType.Bar);
		DateTime day = new DateTime(2026, 12, 7);
		plugin.Execute(new PriceInfo[] { new PriceInfo("ABC", day, 20m, 0), new PriceInfo("DEF", day, 10m, 0) });
		// The second call reuses the ABC series made by the first, so ABC gets a second point and
		// no new series is added.
		plugin.Execute(new PriceInfo[] { new PriceInfo("ABC", day.AddDays(1), 30m, 10) });

		Assert.Equal(2, chart._SeriesContainer.Count);
		Series abc = chart._SeriesContainer[0];
		Assert.Equal("ABC", abc.SeriesLabel);
		Assert.Equal(SeriesType.Bar, abc.SeriesType);
		Assert.Equal(30.0, ((PointObject)abc[1]).val);
		// The label is the price date formatted month-day, one day after the first point.
		Assert.Equal("12-08", ((PointObject)abc[1]).label);
		Bitmap b = Draw(chart);
		// Series take palette entries in the order their symbols first arrive: ABC entry 0 and DEF
		// entry 1.
		Assert.True(Count(b, Chart.color[0], Canvas(chart)) > 1000);
		Assert.True(Count(b, Chart.color[1], Canvas(chart)) > 1000);
		plugin.Dispose();
	}
}

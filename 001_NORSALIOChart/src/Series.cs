using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace NORSALIO.Chart
{
	/// <summary>
	/// A series is a list of PointObject items; callers cast entries back, so anything else added
	/// breaks drawing.
	/// </summary>
	public class Series:ArrayList
	{
		private System.Drawing.Color _SeriesColor;

		/// <summary>Gets or sets the series color.
		/// </summary>
		public System.Drawing.Color SeriesColor
		{
			get { return _SeriesColor; }
			set { _SeriesColor = value; }
		}

		private string _SeriesLabel = "";
		/// <summary>Gets or sets the series label.
		/// </summary>
		public string SeriesLabel
		{
			get { return _SeriesLabel; }
			set { _SeriesLabel = value; }
		}
	
		private  SeriesType _SeriesType = SeriesType.Bar;

		/// <summary>Gets or sets the series type.
		/// </summary>
		public SeriesType SeriesType
		{
			get { return _SeriesType; }
			set { _SeriesType = value; }
		}

		private ScatterShape _ScatterShape = ScatterShape.Square;
		/// <summary>Gets or sets the shape of the scatter points.
		/// </summary>
		public ScatterShape ScatterShape
		{
			get { return _ScatterShape; }
			set { _ScatterShape = value; }
		}

		private float _LineWidth = 1;
		/// <summary>Gets or sets the width of lines for scatter graphs.
		/// </summary>
		public float LineWidth
		{
			get { return _LineWidth; }
			set { _LineWidth = value; }
		}


		private bool _Filled = true;

		/// <summary>Gets or sets whether the series object is filled
		/// </summary>
		public bool Filled
		{
			get { return _Filled; }
			set { _Filled = value; }
		}
		private bool _DrawScatterLine;

		/// <summary>Gets or sets whether the series object draws a line in scatter graphs</summary>
		public bool DrawScatterLine
		{
			get { return _DrawScatterLine; }
			set { _DrawScatterLine = value; }
		}

		/// <summary>
		/// Constructors that omit the color leave it Empty, which makes the chart pick a palette
		/// color.
		/// </summary>
		public Series(System.Drawing.Color color, SeriesType seriesType)
		{
			this.SeriesColor = color;
			this.SeriesType = seriesType;
		}

		/// <summary>
		/// Sets the series color and type.
		/// </summary>
		/// <param name="color"></param>
		/// <param name="seriesType"></param>
		/// <param name="scatterShape"></param>
		public Series(System.Drawing.Color color, SeriesType seriesType, ScatterShape scatterShape)
		{
			this.SeriesColor = color;
			this.SeriesType = seriesType;
			this.ScatterShape = scatterShape;
		}

		/// <summary>
		/// Constructors that omit the label leave it empty, so the legend shows no text for that
		/// series.
		/// </summary>
		public Series(string seriesLabel, SeriesType seriesType)
		{
			this.SeriesLabel = seriesLabel;
			this.SeriesType = seriesType;
		}

		/// <summary>
		/// Gives the series a label and type
		/// </summary>
		/// <param name="seriesLabel"></param>
		/// <param name="seriesType"></param>
		/// <param name="scatterShape"></param>
		public Series(string seriesLabel, SeriesType seriesType, ScatterShape scatterShape)
		{
			this.SeriesLabel = seriesLabel;
			this.SeriesType = seriesType;
			this.ScatterShape = scatterShape;
		}

		public Series(string seriesLabel, System.Drawing.Color color, SeriesType seriesType)
		{
			this.SeriesLabel = seriesLabel;
			this.SeriesColor = color;
			this.SeriesType = seriesType;
		}

		/// <summary>
		/// Gives the series a label, color and type.
		/// </summary>
		/// <param name="seriesLabel"></param>
		/// <param name="color"></param>
		/// <param name="seriesType"></param>
		/// <param name="scatterShape"></param>
		public Series(string seriesLabel, System.Drawing.Color color, SeriesType seriesType, ScatterShape scatterShape)
		{
			this.SeriesLabel = seriesLabel;
			this.SeriesColor = color;
			this.SeriesType = seriesType;
			this.ScatterShape = scatterShape;
		}

		public Series()
		{
		}

		/// <summary>
		/// Add an X value to the series containing no y-value.
		/// </summary>
		/// <param name="xValue"></param>
		public void AddXY(double xValue)
		{
			AddXY(xValue, "");
		}

		/// <summary>
		/// Add an x and y value to a series object.
		/// </summary>
		/// <param name="xValue"></param>
		/// <param name="yValue"></param>
		public void AddXY(double xValue, string yValue)
		{
			this.Add(new PointObject(xValue, yValue));
		}
	}

	internal class SeriesContainer<T>:ArrayList
	{
		internal SeriesContainer() : base()
		{
		}
	
		/// <summary>
		/// Hides the ArrayList indexer to return T typed; setting items still goes through the base
		/// indexer, which is not checked.
		/// </summary>
		public new  T this[int index] 
		{	
			get{return (T)base[index];}
		}
	
	}


	internal class PointObject
	{
		public string label;
		public double val;
	
		internal PointObject()
		{
		}

		/// <summary>
		/// x is stored as the value and y as the label.
		/// </summary>
		internal PointObject(double x, string y)
		{
			this.val = x;
			this.label = y;
		}
	}
}

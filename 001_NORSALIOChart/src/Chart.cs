using System.Resources;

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
}

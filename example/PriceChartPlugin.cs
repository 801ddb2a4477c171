using System.Collections.Generic;
using NORSALIO.Chart;
using Ralriza.PocketInvestor.Plugin;

namespace PriceChart
{
	/// <summary>
	/// Price-update plug-in that charts the prices it receives, one series per symbol.
	/// </summary>
	public class PriceChartPlugin : IPriceUpdatePlugin
	{
		private Chart _Chart;
		private SeriesType _SeriesType;
		private Dictionary<string, Series> _Series = new Dictionary<string, Series>();

		public PriceChartPlugin(Chart chart, SeriesType seriesType)
		{
			_Chart = chart;
			_SeriesType = seriesType;
		}

		/// <summary>
		/// Adds each price to its symbol's series, made on first sight, then redraws the chart.
		/// </summary>
		/// <param name="prices">array of updated prices</param>
		public void Execute(PriceInfo[] prices)
		{
			foreach (PriceInfo price in prices)
			{
				Series s;
				if (!_Series.TryGetValue(price.Symbol, out s))
				{
					s = new Series(price.Symbol, _SeriesType);
					_Series.Add(price.Symbol, s);
					_Chart.AddSeries(s);
				}
				s.AddXY((double)price.Value, price.Date.ToString("MM-dd"));
			}
			_Chart.Invalidate();
		}

		public void Dispose()
		{
			_Chart = null;
		}
	}
}

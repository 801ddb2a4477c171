using System;
using System.Windows.Forms;
using NORSALIO.Chart;
using Ralriza.PocketInvestor.Plugin;

namespace PriceChart
{
	/// <summary>
	/// Plays the host program's part: a window with a chart, the plug-in, and a few price updates.
	/// </summary>
	static class Program
	{
		/// <param name="args">the series type: Line (the default), Bar, Pyramid, Pie or Scatter</param>
		[STAThread]
		static void Main(string[] args)
		{
			SeriesType type = args.Length > 0 ? (SeriesType)Enum.Parse(typeof(SeriesType), args[0], true) : SeriesType.Line;
			Form form = new Form();
			form.Text = "Prices";
			Chart chart = new Chart();
			chart.Dock = DockStyle.Fill;
			form.Controls.Add(chart);

			IPriceUpdatePlugin plugin = new PriceChartPlugin(chart, type);
			DateTime day = new DateTime(2026, 12, 7);
			decimal[] abc = { 24.5m, 26.1m, 25.3m, 27.8m };
			decimal[] def = { 18.0m, 19.5m, 17.2m, 16.4m };
			decimal[] ghi = { 12.2m, 11.4m, 13.9m, 14.6m };
			for (int i = 0; i < abc.Length; i++)
			{
				plugin.Execute(new PriceInfo[] {
					new PriceInfo("ABC", day.AddDays(i), abc[i], i == 0 ? 0 : (double)(abc[i] - abc[i - 1])),
					new PriceInfo("DEF", day.AddDays(i), def[i], i == 0 ? 0 : (double)(def[i] - def[i - 1])),
					new PriceInfo("GHI", day.AddDays(i), ghi[i], i == 0 ? 0 : (double)(ghi[i] - ghi[i - 1]))
				});
			}

			Application.Run(form);
			plugin.Dispose();
		}
	}
}

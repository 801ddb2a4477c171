/*
 * Holds one symbol's dated price and change, the record that custom update plug-ins return and
 * price update plug-ins receive in arrays.
 */
using System;

namespace Ralriza.PocketInvestor.Plugin
{
	public class PriceInfo
	{
		private DateTime dt;
		private string symbol;
		private decimal val;
		private double chg;
		
		public DateTime Date
		{
			set
			{
				dt = value;
			}
			get
			{
				return dt;
			}
		}

		public string Symbol
		{
			set
			{
				symbol = value;
			}
			get
			{
				return symbol;
			}
		}

		public decimal Value
		{
			set
			{
				val = value;
			}
			get
			{
				return val;
			}
		}

		public double Change
		{
			set
			{
				chg = value;
			}
			get
			{
				return chg;
			}
		}

		/// <summary>
		/// Leaves Symbol null, Date at DateTime.MinValue, and Value and Change at zero until set.
		/// </summary>
		public PriceInfo()
		{
		}

		public PriceInfo( string symbol , DateTime date , decimal value , double change )
		{
			this.Symbol		= symbol;
			this.Date		= date;
			this.Value		= value;
			this.Change		= change;
		}
	}
}

// Stand-in for NinjaTrader 8's NinjaTrader.Cbi: orders, executions, position and instrument.
#region Using declarations
using System;
#endregion

namespace NinjaTrader.Cbi
{
	public enum OrderAction
	{
		Buy,
		BuyToCover,
		Sell,
		SellShort
	}

	public enum OrderType
	{
		Limit,
		Market,
		StopMarket
	}

	/// <summary>
	/// Only three states here, where NinjaTrader's OrderState also has others such as Submitted,
	/// Accepted, CancelPending, PartFilled and Rejected.
	/// </summary>
	public enum OrderState
	{
		Working,
		Filled,
		Cancelled
	}

	public enum MarketPosition
	{
		Flat,
		Long,
		Short
	}

	public enum ErrorCode
	{
		NoError
	}

	public enum TimeInForce
	{
		Gtc
	}

	public class Order
	{
		public string		Name				{ get; set; }
		public OrderState	OrderState			{ get; set; }
		public OrderAction	OrderAction			{ get; set; }
		public OrderType	OrderType			{ get; set; }
		public int			Quantity			{ get; set; }
		public double		LimitPrice			{ get; set; }
		public double		StopPrice			{ get; set; }
		public string		Oco					{ get; set; }
		public double		AverageFillPrice	{ get; set; }
	}

	public class Execution
	{
		public Order	Order	{ get; set; }
		public string	Name	{ get; set; }
	}

	public class Position
	{
		public MarketPosition	MarketPosition	{ get; set; }
		public int				Quantity		{ get; set; }
	}

	public class Instrument
	{
		public MasterInstrument MasterInstrument { get; set; }
	}

	public class MasterInstrument
	{
		public double TickSize { get; set; }

		public double RoundToTickSize(double value)
		{
			return Math.Round(value / TickSize) * TickSize;
		}
	}
}

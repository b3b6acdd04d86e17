// Stand-in for NinjaTrader 8's Strategy base: its settings, bar data, chart brushes and unmanaged orders, and a historical run over bars.
#region Using declarations
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
#endregion

namespace NinjaTrader.NinjaScript.Strategies
{
	public class Strategy
	{
		// Every order event in the order raised: the bar's time, the order, its state then
		public readonly List<(DateTime Time, Order Order, OrderState State)> OrderEvents = new List<(DateTime Time, Order Order, OrderState State)>();
		// Each bar's brushes, by bar index
		public readonly List<Brush> BarBrushes	= new List<Brush>();
		public readonly List<Brush> BackBrushes	= new List<Brush>();
		private int positionQuantity;

		protected Strategy()
		{
			CurrentBars	= new int[1];
			Position	= new Position();
			Time		= new Series<DateTime>(barsAgo => Bars.Data[Bars.CurrentBar - barsAgo].Time);
			Times		= new[] { Time };
			Open		= new Series<double>(barsAgo => Bars.Data[Bars.CurrentBar - barsAgo].Open);
			High		= new Series<double>(barsAgo => Bars.Data[Bars.CurrentBar - barsAgo].High);
			Low			= new Series<double>(barsAgo => Bars.Data[Bars.CurrentBar - barsAgo].Low);
			Close		= new Series<double>(barsAgo => Bars.Data[Bars.CurrentBar - barsAgo].Close);
			// Defaults come when the strategy is made, before its inputs are set
			SetState(State.SetDefaults);
		}

		#region Settings
		public string Description { get; set; }
		public string Name { get; set; }
		public Calculate Calculate { get; set; }
		public int EntriesPerDirection { get; set; }
		public EntryHandling EntryHandling { get; set; }
		public bool IsExitOnSessionCloseStrategy { get; set; }
		public int ExitOnSessionCloseSeconds { get; set; }
		public bool IsUnmanaged { get; set; }
		public bool IsFillLimitOnTouch { get; set; }
		public MaximumBarsLookBack MaximumBarsLookBack { get; set; }
		public OrderFillResolution OrderFillResolution { get; set; }
		public int Slippage { get; set; }
		public StartBehavior StartBehavior { get; set; }
		public TimeInForce TimeInForce { get; set; }
		public bool TraceOrders { get; set; }
		public RealtimeErrorHandling RealtimeErrorHandling { get; set; }
		public StopTargetHandling StopTargetHandling { get; set; }
		public int BarsRequiredToTrade { get; set; }
		public bool IsInstantiatedOnEachOptimizationIteration { get; set; }
		#endregion

		public State State { get; private set; }
		public Bars Bars { get; private set; }
		public Instrument Instrument { get; private set; }
		public Position Position { get; private set; }
		public int[] CurrentBars { get; private set; }
		public Series<DateTime> Time { get; private set; }
		public Series<DateTime>[] Times { get; private set; }
		public Series<double> Open { get; private set; }
		public Series<double> High { get; private set; }
		public Series<double> Low { get; private set; }
		public Series<double> Close { get; private set; }

		public int BarsInProgress
		{
			get { return 0; }
		}

		public double TickSize
		{
			get { return Instrument.MasterInstrument.TickSize; }
		}

		public Brush BarBrush
		{
			get { return BarBrushes[CurrentBars[0]]; }
			set { BarBrushes[CurrentBars[0]] = value; }
		}

		public Brush BackBrush
		{
			get { return BackBrushes[CurrentBars[0]]; }
			set { BackBrushes[CurrentBars[0]] = value; }
		}

		// Historical data: bid and ask are the bar's close
		public double GetCurrentBid()
		{
			return Close[0];
		}

		public double GetCurrentAsk()
		{
			return Close[0];
		}

		public Order SubmitOrderUnmanaged(int selectedBarsInProgress, OrderAction orderAction, OrderType orderType, int quantity, double limitPrice, double stopPrice, string oco, string signalName)
		{
			// The order starts as Working with a single update, where NinjaTrader first passes it
			// through submitted and accepted states, each with its own update.
			Order order = new Order { Name = signalName, OrderState = OrderState.Working, OrderAction = orderAction, OrderType = orderType, Quantity = quantity, LimitPrice = limitPrice, StopPrice = stopPrice, Oco = oco };
			RaiseOrderUpdate(order);
			return order;
		}

		public void CancelOrder(Order order)
		{
			if (order.OrderState != OrderState.Working)
				return;
			// Cancelled at once here, where NinjaTrader first reports a pending cancel and
			// confirms it in a later update.
			order.OrderState = OrderState.Cancelled;
			RaiseOrderUpdate(order);
		}

		// Runs the strategy over historical bars, as the host does, the last bar being the live edge
		public void Run(IList<(DateTime Time, double Open, double High, double Low, double Close, double Volume)> bars, double tickSize)
		{
			Instrument = new Instrument { MasterInstrument = new MasterInstrument { TickSize = tickSize } };
			SetState(State.Configure);
			Bars = new Bars(bars);
			SetState(State.DataLoaded);
			SetState(State.Historical);
			for (int i = 0; i < bars.Count; i++)
			{
				Bars.CurrentBar = CurrentBars[0] = i;
				BarBrushes.Add(null);
				BackBrushes.Add(null);
				FillWorkingOrders();
				OnBarUpdate();
			}
			// No realtime bars are processed: the run goes straight through Realtime to
			// Terminated, whereas NinjaTrader stays in Realtime while live data arrives.
			SetState(State.Transition);
			SetState(State.Realtime);
			SetState(State.Terminated);
		}

		private void SetState(State state)
		{
			State = state;
			OnStateChange();
		}

		private void RaiseOrderUpdate(Order order)
		{
			OrderEvents.Add((Time[0], order, order.OrderState));
			// Fills are always whole here, so filled is the full quantity or zero, where
			// NinjaTrader can report part fills.
			OnOrderUpdate(order, order.LimitPrice, order.StopPrice, order.Quantity, order.OrderState == OrderState.Filled ? order.Quantity : 0, order.AverageFillPrice, order.OrderState, Time[0], ErrorCode.NoError, null);
		}

		// Fills the orders working from earlier bars against the current bar
		private void FillWorkingOrders()
		{
			var bar = Bars.Data[Bars.CurrentBar];
			foreach (Order order in OrderEvents.Select(e => e.Order).Distinct().ToList())
			{
				bool buy = order.OrderAction == OrderAction.Buy || order.OrderAction == OrderAction.BuyToCover;
				double price;
				if (order.OrderState != OrderState.Working)
					continue;
				if (order.OrderType == OrderType.Market)
					price = bar.Open;
				else if (order.OrderType == OrderType.StopMarket && buy && bar.High >= order.StopPrice)
					price = Math.Max(bar.Open, order.StopPrice);
				else if (order.OrderType == OrderType.StopMarket && !buy && bar.Low <= order.StopPrice)
					price = Math.Min(bar.Open, order.StopPrice);
				else if (order.OrderType == OrderType.Limit && !buy && (bar.High > order.LimitPrice || IsFillLimitOnTouch && bar.High == order.LimitPrice))
					price = Math.Max(bar.Open, order.LimitPrice);
				else if (order.OrderType == OrderType.Limit && buy && (bar.Low < order.LimitPrice || IsFillLimitOnTouch && bar.Low == order.LimitPrice))
					price = Math.Min(bar.Open, order.LimitPrice);
				else
					continue;

				order.OrderState		= OrderState.Filled;
				order.AverageFillPrice	= price;
				positionQuantity		+= buy ? order.Quantity : -order.Quantity;
				Position.Quantity		= Math.Abs(positionQuantity);
				Position.MarketPosition	= positionQuantity > 0 ? MarketPosition.Long : positionQuantity < 0 ? MarketPosition.Short : MarketPosition.Flat;
				RaiseOrderUpdate(order);
				// Execution and order ids are passed as null, where NinjaTrader supplies id
				// strings.
				OnExecutionUpdate(new Execution { Order = order, Name = order.Name }, null, price, order.Quantity, Position.MarketPosition, null, Time[0]);

				// One fill cancels the others of its OCO group
				foreach (Order other in OrderEvents.Select(e => e.Order).Where(o => o.Oco == order.Oco).Distinct().ToList())
					CancelOrder(other);
			}
		}

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		protected virtual void OnOrderUpdate(Order order, double limitPrice, double stopPrice, int quantity, int filled, double averageFillPrice, OrderState orderState, DateTime time, ErrorCode error, string comment)
		{
		}

		protected virtual void OnExecutionUpdate(Execution execution, string executionId, double price, int quantity, MarketPosition marketPosition, string orderId, DateTime time)
		{
		}
	}
}

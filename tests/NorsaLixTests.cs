/*
 * Runs NorsaLix over a synthetic day of 5-minute bars and checks its painting and its orders: the
 * colour strings, the inside-bar and session brushes, the OCO entry pair, the target and stop
 * placed on a fill, their OCO cancel and the session-end cancel. Run builds the bars, Orders picks
 * named orders from the event log, and Bar turns a close time into an index into the brush lists.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.NinjaScript.Strategies;
using Xunit;
#endregion

namespace NinjaTrader.Tests
{
	public class NorsaLixTests
	{
		private static readonly DateTime Day0 = new DateTime(2026, 12, 1);

		// A day of 5-minute bars, 04:00 to 12:00 (50 warm-up bars first); bars not given alternate so that none is inside the one before
		private static NorsaLix Run(NorsaLix strategy, params (string Time, double Open, double High, double Low, double Close)[] given)
		{
			var bars = new List<(DateTime Time, double Open, double High, double Low, double Close, double Volume)>();
			// Close times run from 04:00 to 12:00 inclusive: 8 hours of 12 bars plus one, 97 bars.
			for (DateTime time = Day0.AddHours(4); time <= Day0.AddHours(12); time = time.AddMinutes(5))
			{
				// With no match, FirstOrDefault gives the default tuple, whose Time is null, so
				// the filler bar is used.
				var bar = given.FirstOrDefault(b => b.Time == time.ToString("HH:mm"));
				// Filler ranges alternate 100.10/99.90 and 100.09/99.89, so each filler bar pokes
				// out above or below the one before.
				bool odd = bars.Count % 2 == 1;
				bars.Add(bar.Time != null ? (time, bar.Open, bar.High, bar.Low, bar.Close, 100) : (time, 100, odd ? 100.09 : 100.10, odd ? 99.89 : 99.90, 100, 100));
			}
			strategy.Run(bars, 0.01);
			return strategy;
		}

		private static List<Order> Orders(NorsaLix strategy, string name)
		{
			// An order appears once for each event it raises, so Distinct keeps it once, in the
			// order it was first raised; [0] is therefore the earliest order of that name.
			return strategy.OrderEvents.Select(e => e.Order).Distinct().Where(o => o.Name == name).ToList();
		}

		// The index of the bar that closes at this time
		private static int Bar(string time)
		{
			return (int)(TimeSpan.Parse(time) - TimeSpan.FromHours(4)).TotalMinutes / 5;
		}

		[Fact]
		public void ColorInputsSaveAndRestoreThroughTheirStrings()
		{
			NorsaLix strategy = new NorsaLix { S1ColorSerialize = "#FF010203", S2ColorSerialize = "#80040506", UpColorSerialize = "#FF070809", DnColorSerialize = "#000A0B0C" };

			Assert.Equal(new uint[] { 0xFF010203, 0x80040506, 0xFF070809, 0x000A0B0C }, new[] { strategy.S1Color.Color, strategy.S2Color.Color, strategy.UpColor.Color, strategy.DnColor.Color });
			Assert.Equal(new[] { "#FF010203", "#80040506", "#FF070809", "#000A0B0C" }, new[] { strategy.S1ColorSerialize, strategy.S2ColorSerialize, strategy.UpColorSerialize, strategy.DnColorSerialize });
		}

		[Fact]
		public void InsideBarsAndSessionsArePainted()
		{
			// The 08:55 bar lies inside the 08:50 filler (100.10/99.90) but is expected unpainted;
			// 09:25 and 10:30 lie inside the bar before them, one closing above its open and the
			// other below.
			NorsaLix strategy = Run(new NorsaLix(),
				("08:55", 100, 100.05, 99.95, 100.02),
				("09:20", 100, 100.20, 99.80, 100), ("09:25", 99.90, 100.15, 99.85, 100.10),
				("10:25", 100, 100.20, 99.80, 100), ("10:30", 100.10, 100.15, 99.85, 99.90));

			var painted = Enumerable.Range(0, strategy.BarBrushes.Count).Where(i => strategy.BarBrushes[i] != null);
			Assert.Equal(new[] { "09:25", "10:30" }, painted.Select(i => Day0.AddHours(4).AddMinutes(5 * i).ToString("HH:mm")));
			Assert.Same(strategy.UpColor, strategy.BarBrushes[Bar("09:25")]);
			Assert.Same(strategy.DnColor, strategy.BarBrushes[Bar("10:30")]);
			// Background is expected on bars closing from 09:05 to 10:00 and from 10:05 to 11:00,
			// with the bars just outside those spans left unpainted.
			Assert.Equal(new[] { null, strategy.S1Color, strategy.S1Color, strategy.S2Color, strategy.S2Color, null }, new[] { "09:00", "09:05", "10:00", "10:05", "11:00", "11:05" }.Select(t => strategy.BackBrushes[Bar(t)]));
		}

		[Fact]
		public void InsideBarInSession1BringsOneOcoPairPerSession()
		{
			// The 09:50 bar is inside the 09:45 filler (100.09/99.89), yet only one pair is
			// expected; the pair sits one tick outside the 09:25 bar, at 100.15 + 0.01 and 99.85 -
			// 0.01.
			NorsaLix strategy = Run(new NorsaLix(),
				("09:20", 100, 100.20, 99.80, 100), ("09:25", 99.90, 100.15, 99.85, 100.10),
				("09:50", 100, 100.05, 99.95, 100.02));

			Order entryLong = Orders(strategy, "LongStopEntry").Single();
			Order entryShort = Orders(strategy, "ShortStopEntry").Single();
			Assert.Equal((OrderAction.Buy, OrderType.StopMarket, 100.16), (entryLong.OrderAction, entryLong.OrderType, Math.Round(entryLong.StopPrice, 6)));
			Assert.Equal((OrderAction.SellShort, OrderType.StopMarket, 99.84), (entryShort.OrderAction, entryShort.OrderType, Math.Round(entryShort.StopPrice, 6)));
			Assert.Equal(entryLong.Oco, entryShort.Oco);
		}

		[Theory]
		[InlineData(true, 99.84, 100.16, "Long", 100.48, 99.84)]
		[InlineData(true, 99.76, 100.24, "Long", 100.50, 99.81)]
		[InlineData(false, 99.84, 100.16, "Short", 99.52, 100.16)]
		[InlineData(false, 99.76, 100.24, "Short", 99.50, 100.19)]
		public void EntryFillBringsTargetAndStop(bool up, double sourceLow, double sourceHigh, string side, double target, double stop)
		{
			// The 09:30 bar trips one entry: up reaches 100.20, past 100.16, and down reaches
			// 99.80, past 99.84. A 32-tick source bar gives a target 32 ticks from the entry and a
			// stop at its far side; a 48-tick bar gives 34 and 35 ticks, e.g. 100.16 + 0.34 =
			// 100.50.
			NorsaLix strategy = Run(new NorsaLix(),
				("09:20", 100, sourceHigh, sourceLow, 100), ("09:25", 99.90, 100.15, 99.85, 100.10),
				up ? ("09:30", 100.05, 100.20, 100, 100.18) : ("09:30", 99.95, 100, 99.80, 99.82));

			Order profitTarget = Orders(strategy, side + "ProfitTarget").Single();
			Order stopLoss = Orders(strategy, side + "StopLoss").Single();
			Assert.Equal((OrderType.Limit, target), (profitTarget.OrderType, Math.Round(profitTarget.LimitPrice, 6)));
			Assert.Equal((OrderType.StopMarket, stop), (stopLoss.OrderType, Math.Round(stopLoss.StopPrice, 6)));
			Assert.Equal(profitTarget.Oco, stopLoss.Oco);
			Assert.Equal(up ? MarketPosition.Long : MarketPosition.Short, strategy.Position.MarketPosition);
		}

		[Fact]
		public void FurtherInsideBarLeavesTheWorkingEntrysTargetAndStop()
		{
			// The 09:40 bar is inside the 09:35 bar and comes before the 09:50 fill, yet the
			// expected prices are those that the 48-tick 09:20 bar gives.
			NorsaLix strategy = Run(new NorsaLix(),
				("09:20", 100, 100.24, 99.76, 100), ("09:25", 99.90, 100.15, 99.85, 100.10),
				("09:35", 100, 100.14, 99.86, 100), ("09:40", 100, 100.12, 99.88, 100.05), ("09:50", 100.05, 100.20, 100, 100.18));

			Assert.Equal(100.50, Orders(strategy, "LongProfitTarget").Single().LimitPrice, 6);
			Assert.Equal(99.81, Orders(strategy, "LongStopLoss").Single().StopPrice, 6);
		}

		[Fact]
		public void TargetFillCancelsStopAndRearmsForSession2()
		{
			NorsaLix strategy = Run(new NorsaLix(),
				("09:20", 100, 100.16, 99.84, 100), ("09:25", 99.90, 100.15, 99.85, 100.10), ("09:30", 100.05, 100.20, 100, 100.18), ("09:35", 100.20, 100.50, 100.10, 100.40),
				("10:20", 100, 100.16, 99.84, 100), ("10:25", 99.90, 100.15, 99.85, 100.10), ("10:30", 100.05, 100.20, 100, 100.18));

			// The 09:35 bar's high of 100.50 passes the 100.48 limit and the bar opens at 100.20,
			// so the fill is max(100.20, 100.48) = 100.48.
			Assert.Equal(100.48, Orders(strategy, "LongProfitTarget")[0].AverageFillPrice, 6);
			Assert.Equal(OrderState.Cancelled, Orders(strategy, "LongStopLoss")[0].OrderState);
			Assert.Equal(2, Orders(strategy, "LongStopEntry").Count);
			Assert.Equal(OrderState.Working, Orders(strategy, "LongProfitTarget")[1].OrderState);
		}

		[Fact]
		public void EntryStillHeldAtSessionEndIsCancelled()
		{
			NorsaLix strategy = Run(new NorsaLix(),
				("10:50", 100, 100.20, 99.80, 100), ("10:55", 99.90, 100.15, 99.85, 100.10));

			// The 11:00 filler (100.10/99.90) triggers neither 100.16 nor 99.84, so both entries
			// are still working when they are expected to be cancelled on that bar, the last one
			// painted for the second session.
			Assert.Contains((Day0.AddHours(11), Orders(strategy, "LongStopEntry").Single(), OrderState.Cancelled), strategy.OrderEvents);
			Assert.Contains((Day0.AddHours(11), Orders(strategy, "ShortStopEntry").Single(), OrderState.Cancelled), strategy.OrderEvents);
		}
	}
}

/*
 * Reads a bar file of semicolon-separated lines and runs a NorsaLix strategy over the bars with
 * the given tick size. It then prints the strategy's name, each painted bar, the order events and
 * the final position. One cursor walks the order events alongside the bars, so each event prints
 * under the first bar whose close time is at or past it.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.Strategies;
#endregion

// Does NinjaTrader's part: runs NorsaLix over a bar file and prints what it did.
// dotnet run --project example -- BARFILE [TICKSIZE]
// BARFILE: one bar a line, yyyyMMdd HHmmss;open;high;low;close;volume (the time is the bar's close)
namespace NinjaTrader.Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			CultureInfo invariant	= CultureInfo.InvariantCulture;
			double tickSize			= args.Length > 1 ? double.Parse(args[1], invariant) : 0.01;
			var bars				= new List<(DateTime Time, double Open, double High, double Low, double Close, double Volume)>();
			foreach (string line in File.ReadLines(args[0]).Where(l => l.Trim().Length > 0))
			{
				string[] fields = line.Split(';');
				// The first field is the time, and the next five parse as open, high, low, close
				// and volume; a line with fewer fields throws when values is indexed.
				double[] values = fields.Skip(1).Select(v => double.Parse(v, invariant)).ToArray();
				bars.Add((DateTime.ParseExact(fields[0], "yyyyMMdd HHmmss", invariant), values[0], values[1], values[2], values[3], values[4]));
			}

			NorsaLix strategy = new NorsaLix();
			strategy.Run(bars, tickSize);

			// Prices to the tick
			string price = "F" + tickSize.ToString(invariant).SkipWhile(c => c != '.').Skip(1).Count();
			Console.WriteLine(strategy.Name);
			int next = 0;
			for (int i = 0; i < bars.Count; i++)
			{
				if (strategy.BarBrushes[i] != null || strategy.BackBrushes[i] != null)
					Console.WriteLine("{0:yyyy-MM-dd HH:mm}  bar {1}  back {2}", bars[i].Time, ToText(strategy.BarBrushes[i]), ToText(strategy.BackBrushes[i]));
				// next is never reset, so each event prints once, under the first bar whose time
				// reaches it.
				for (; next < strategy.OrderEvents.Count && strategy.OrderEvents[next].Time <= bars[i].Time; next++)
				{
					var e = strategy.OrderEvents[next];
					// Prices use price, which is F followed by the count of digits after the point
					// in the tick size: 0.01 and 0.25 give F2, while 1 gives F0.
					Console.WriteLine("{0:yyyy-MM-dd HH:mm}  {1} {2} {3} {4} limit {5} stop {6} oco {7} {8}{9}", e.Time, e.Order.Name, e.Order.OrderAction, e.Order.OrderType, e.Order.Quantity,
						e.Order.LimitPrice.ToString(price, invariant), e.Order.StopPrice.ToString(price, invariant), e.Order.Oco, e.State,
						e.State == Cbi.OrderState.Filled ? " at " + e.Order.AverageFillPrice.ToString(price, invariant) : "");
				}
			}
			Console.WriteLine("Position: {0} {1}", strategy.Position.MarketPosition, strategy.Position.Quantity);
		}

		private static string ToText(Brush brush)
		{
			return brush == null ? "-" : Serialize.BrushToString(brush);
		}
	}
}

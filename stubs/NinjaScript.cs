// Stand-in for NinjaTrader 8's NinjaTrader.NinjaScript: states, settings enums, series and base types.
#region Using declarations
using System;
#endregion

namespace NinjaTrader.NinjaScript
{
	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute
	{
	}

	public class PerformanceMetricBase
	{
	}

	public enum State
	{
		SetDefaults,
		Configure,
		DataLoaded,
		Historical,
		Transition,
		Realtime,
		Terminated
	}

	public enum Calculate
	{
		OnBarClose
	}

	public enum EntryHandling
	{
		AllEntries
	}

	public enum MaximumBarsLookBack
	{
		TwoHundredFiftySix
	}

	public enum OrderFillResolution
	{
		High
	}

	public enum StartBehavior
	{
		WaitUntilFlat
	}

	public enum RealtimeErrorHandling
	{
		IgnoreAllErrors
	}

	public enum StopTargetHandling
	{
		PerEntryExecution
	}

	// Values by bars ago, from the current bar
	public class Series<T>
	{
		private readonly Func<int, T> valueBarsAgo;

		public Series(Func<int, T> valueBarsAgo)
		{
			this.valueBarsAgo = valueBarsAgo;
		}

		/// <summary>
		/// This series is read-only and is computed by the function on each read, where
		/// NinjaTrader's Series also stores a value set for the current bar.
		/// </summary>
		public T this[int barsAgo]
		{
			get { return valueBarsAgo(barsAgo); }
		}
	}
}

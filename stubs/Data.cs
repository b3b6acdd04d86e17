// Stand-in for NinjaTrader 8's NinjaTrader.Data: the bar series and its sessions, calendar days (24/7).
#region Using declarations
using System;
using System.Collections.Generic;
#endregion

namespace NinjaTrader.Data
{
	public class Bars
	{
		internal readonly IList<(DateTime Time, double Open, double High, double Low, double Close, double Volume)> Data;
		internal int CurrentBar;

		internal Bars(IList<(DateTime Time, double Open, double High, double Low, double Close, double Volume)> data)
		{
			Data = data;
		}

		public bool IsFirstBarOfSession
		{
			get { return CurrentBar == 0 || SessionIterator.SessionEnd(Data[CurrentBar].Time) != SessionIterator.SessionEnd(Data[CurrentBar - 1].Time); }
		}
	}

	public class SessionIterator
	{
		public SessionIterator(Bars bars)
		{
		}

		public DateTime ActualSessionEnd { get; private set; }

		// A bar stamped at midnight closes the day before it
		internal static DateTime SessionEnd(DateTime time)
		{
			// Sessions here end at midnight, unlike NinjaTrader, which takes them from trading
			// hours.
			return time.AddTicks(-1).Date.AddDays(1);
		}

		public void GetNextSession(DateTime time, bool includesEndTimeStamp)
		{
			ActualSessionEnd = includesEndTimeStamp ? SessionEnd(time) : time.Date.AddDays(1);
		}
	}
}

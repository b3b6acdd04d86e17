/*
 * Declares an internal enum with two values, Time as 0 and Price as 1, in the drawing-tools
 * namespace.
 */
#region Using declarations
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Data;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	internal enum RegionHighlightMode
	{
		Time = 0,
		Price = 1
	}
}

// Stand-in for NinjaTrader 8: NinjaTrader.Gui (property editor attribute, brush serialization) and the namespaces src/ only names.
#region Using declarations
using System;
using System.Globalization;
using System.Windows.Media;
#endregion

namespace NinjaTrader.Gui
{
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string editorKey)
		{
		}
	}

	public static class Serialize
	{
		// A brush as #AARRGGBB
		public static string BrushToString(Brush brush)
		{
			return "#" + brush.Color.ToString("X8", CultureInfo.InvariantCulture);
		}

		public static Brush StringToBrush(string value)
		{
			return new Brush(uint.Parse(value.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
		}
	}
}

// src/ only names this namespace in a using line
namespace NinjaTrader.Gui.Chart
{
	internal class ChartNamespace
	{
	}
}

// src/ only names this namespace in a using line
namespace NinjaTrader.Core.FloatingPoint
{
	internal class FloatingPointNamespace
	{
	}
}

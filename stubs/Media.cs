// Stand-in for WPF's brushes (System.Windows.Media): a brush is its colour.
namespace System.Windows.Media
{
	public class Brush
	{
		public Brush(uint color)
		{
			Color = color;
		}

		// The colour as 0xAARRGGBB
		public uint Color { get; private set; }
	}

	public static class Brushes
	{
		public static readonly Brush LightGray	= new Brush(0xFFD3D3D3);
		public static readonly Brush LightGreen	= new Brush(0xFF90EE90);
		public static readonly Brush Lime		= new Brush(0xFF00FF00);
		public static readonly Brush Red		= new Brush(0xFFFF0000);
	}
}

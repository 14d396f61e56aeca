/*
 * Holds a width and a height as doubles, both zero by default.
 */
namespace MSAvalon.Windows
{
	public class Size
	{
		public double Width = 0.0;
		public double Height = 0.0;
		
		public Size()
		{
		}

		public Size(double width, double height)
		{
			Width = width;
			Height = height;
		}
	}
}

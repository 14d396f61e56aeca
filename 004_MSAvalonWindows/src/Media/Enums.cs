namespace MSAvalon.Windows.Media
{
	public enum PenLineJoin
	{
		Miter,
		Bevel,
		Round
	}

	public enum PenLineCap
	{
		Flat,
		Square,
		Round,
		Triangle
	}

	/// <summary>
	/// How an image brush fits its picture to the area it fills.
	/// </summary>
	public enum Stretch
	{
		None,
		Fill,
		Uniform,
		UniformToFill
	}

	public enum HorizontalAlignment
	{
		Left,
		Right,
		Center
	}

	public enum VerticalAlignment
	{
		Top,
		Bottom,
		Center
	}
}

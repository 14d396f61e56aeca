namespace MSAvalon.Windows
{
	/// <summary>
	/// Visible is 0: the controls skip drawing for any other value.
	/// </summary>
	public enum Visibility
	{
		Visible = 0,
		Hidden,
		Collapsed
	}

	/// <summary>
	/// Whether a Length is in pixels or a fraction of the parent.
	/// </summary>
	public enum UnitType
	{
		Pixel,
		Percent
	}

	public enum FontWeight
	{
		Normal,
		Bold
	}

	public delegate void StartingUpCancelEventHandler(object sender, StartingUpCancelEventArgs e);
	public delegate void ShuttingDownEventHandler(object sender, ShuttingDownEventArgs e);
}

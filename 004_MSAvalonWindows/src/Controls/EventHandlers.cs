namespace MSAvalon.Windows.Controls
{
	public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	/// <summary>
	/// The side of a DockPanel that a child is docked to.
	/// </summary>
	public enum Dock
	{
		Left,
		Top,
		Right,
		Bottom,
		Fill
	}
}

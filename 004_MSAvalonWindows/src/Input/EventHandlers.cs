/*
 * Delegate types for the input events (mouse moves, mouse buttons, clicks, double clicks, focus
 * changes and keys), each taking the sender and its own event-args type.
 */
namespace MSAvalon.Windows.Input
{
	public delegate void MouseEventHandler(object sender, MouseEventArgs e);
	public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
	public delegate void ClickEventHandler(object sender, MSAvalon.Windows.Controls.ClickEventArgs e);
	public delegate void FocusChangedEventHandler(object sender, FocusChangedEventArgs e);
	public delegate void MouseDoubleClickEventHandler(object sender, MouseDoubleClickEventArgs e);
	public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}

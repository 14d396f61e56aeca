/*
 * Signature of CheckedChanged handlers, which receive the check box as sender.
 */
namespace MSAvalon.Windows.Controls
{
    public delegate void CheckedChangedEventHandler(object sender, CheckedChangedEventArgs e);
}

/*
 * An event argument type that carries no data.
 */
namespace MSAvalon.Windows.Controls
{
    public class ClickEventArgs
    {
        public ClickEventArgs()
        {
        }
    }
}

/*
 * Event-argument type for focus changes; it carries no data and has only a parameterless
 * constructor.
 */
using System.Windows.Forms;

namespace MSAvalon.Windows.Input
{
    public class FocusChangedEventArgs
    {
        public FocusChangedEventArgs()
        {
        }       
    }

}

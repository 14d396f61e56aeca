/*
 * Carries a check box's value before and after a toggle; the public constructor leaves both values
 * false.
 */
namespace MSAvalon.Windows.Controls
{ 
    public class CheckedChangedEventArgs
    {
        private bool _newValue = false;
        private bool _oldValue = false;

        public CheckedChangedEventArgs()
        {
        }

        internal CheckedChangedEventArgs(bool OldVal, bool NewVal)
        {
            _oldValue = OldVal;
            _newValue = NewVal;
        }

        public bool NewValue
        {
            get { return _newValue; }
        }

        public bool OldValue
        {
            get { return _oldValue; }
        }

    }
}

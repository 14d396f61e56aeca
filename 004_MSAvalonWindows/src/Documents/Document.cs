/*
 * Document keeps its children in the inherited child list and gives each FrameworkElement child
 * this document as its parent. Other objects are stored without that step, and text passed to
 * AddText is dropped. Content is a separate slot that AddChild never fills. FixedPage is a Canvas
 * with nothing added.
 */
using MSAvalon.Windows;
using MSAvalon.Windows.Serialization;
using MSAvalon.Windows.Controls;

namespace MSAvalon.Windows.Documents
{
    /// <summary>
    /// Top-level document element; its children are drawn in the order they are added.
    /// </summary>
    public class Document : FrameworkElement, IAddChild
    {
        public Document()
        {
        }

        #region IAddChild

        public void AddChild(object o)
        {
            FrameworkElement fe = o as FrameworkElement;
            if (fe != null)
            {
                fe.OnNewParent(this);
            }
            _children.Add(o);
        }

        public void AddText(string s)
        {
        }

        #endregion     

        private FrameworkElement _content = null;
        public FrameworkElement Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }            
        }
    }
    
    public class FixedPage : Canvas
    {
        public FixedPage()
        {
        }     
    }
}

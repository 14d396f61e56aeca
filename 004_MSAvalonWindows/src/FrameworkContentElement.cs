using System.Collections;
using MSAvalon.Windows.Input;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;

namespace MSAvalon.Windows
{    
    /// <summary>
    /// Base for non-visual content in the document tree.
    /// </summary>
    public class ContentElement : DependencyObject
    {
        public ContentElement()
        {
        }
    }

    /// <Summary>
    ///     Content element that keeps track of its logical parent and children.
    /// </Summary>
    public class FrameworkContentElement : ContentElement, ILogicalTreeNode
    {
        public FrameworkContentElement()
        {
        }

        /// <Summary>
        ///     The logical parent of this element.
        /// </Summary>
        public ILogicalTreeNode Parent { get { return _parent; } }
        /// <summary>
        /// Set only through OnNewParent; null until the element is attached.
        /// </summary>
        ILogicalTreeNode _parent = null;
        public void OnNewParent(ILogicalTreeNode newParent) { _parent = newParent; OnParentChanged(); }
        public void OnParentChanged() { }

        /// <summary>
        /// Protected so subclasses such as TextElement can append children directly.
        /// </summary>
        protected ArrayList _children = new ArrayList();
        /// <summary>
        /// Returns a fresh enumerator on each read.
        /// </summary>
        public System.Collections.IEnumerator Children { get { return _children.GetEnumerator(); } }
        internal ArrayList GetChildren() { return _children; }
    }
}

/*
 * TextRange is a content element with a public Text string and one markup attribute name,
 * BORDERTHICKNESS. DependencyPropertyFromString returns null for every other name, because there
 * is no base mapping to defer to. TextElement adds child handling: FrameworkElement children get
 * this element as their parent, and every object goes into the inherited child list that Table
 * enumerates through Cell.Children. AddText drops text.
 */
using MSAvalon.Windows;
using MSAvalon.Windows.Serialization;

using MSAvalon.Windows.Media;
using NORROTO;


namespace MSAvalon.Windows.Documents
{
    public class TextRange : FrameworkContentElement
    {
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string Text = "";

        public TextRange()
        {
        }

        internal virtual DependencyProperty DependencyPropertyFromString(string DepName)
        {
            switch (DepName)
            {
                case "BORDERTHICKNESS":
                    return BorderThicknessProperty;
                default:
                    break;
            }
            return null;
        }
        internal virtual bool LoadAttribute(object dp, string AttributeValue)
        {
            if (dp == BorderThicknessProperty)
            {
            }
            return true;
        }

        public static DependencyProperty BorderThicknessProperty = new DependencyProperty("BORDERTHICKNESS");
    }



    public class TextElement : TextRange, IAddChild
    {
        public TextElement()
        {
        }

        #region IAddChild
        // Always allow StringOrObject's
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
        #endregion IAddChild	

    }
}

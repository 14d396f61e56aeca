/*
 * Keeps an ordered list of FixedPage objects, separate from the child elements that the Panel base
 * draws.
 */
using System.Collections;
using System.Windows;
using System.Xml.Serialization;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


using MSAvalon.Windows.Serialization;

using MSAvalon.Windows.Media.Animation;

using MSAvalon.Windows.Controls;

using MSAvalon.Windows.Documents;

namespace MSAvalon.Windows.Controls
{
    public class FixedPanel : Panel
    {
        ArrayList objectList = new ArrayList();
        
		public FixedPanel()
		{
		}		

		/// <summary>
		/// Returns the zero-based index at which the page was stored.
		/// </summary>
		public int Add(FixedPage page)
		{
			return(objectList.Add(page));
		}

        public FixedPage[] Pages
        {
            // Builds a new array on each read, in the order the pages were added; editing the
            // array leaves the panel's list unchanged.
            get
            {
                FixedPage[] pa = new FixedPage[objectList.Count];
                for (int i = 0; i < objectList.Count; i++)
                {
                    pa[i] = objectList[i] as FixedPage;
                }
                return (pa);
            }
        }

 
    }
}

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using MSAvalon.Windows.Media.Animation;

namespace MSAvalon.Windows.Media
{
	// Summary:
	//     Provides support for the retained rendering layer.
	public class RetainedVisual : Visual
	{
		/// <summary>
		/// This adds nothing to Visual. Hit-test state and property access come from the base
		/// classes.
		/// </summary>
		public RetainedVisual() {}
	}
}

/*
 * One history entry: a url, and whether the web view rather than the markup view shows it.
 */
namespace XAMLBrowser {
	internal class MRUItem {
		internal string url;
		internal bool bIsIE = false;

		public MRUItem(bool isIE, string strURL) {
			bIsIE = isIE;
			url = strURL;
		}
	}
}

/*
 * Menu entry that shows a link's name and keeps its url for the click handler.
 */
using System;
using System.Windows.Forms;
using XAMLView;
using System.Resources;

namespace XAMLBrowser {
	internal class FavoriteMenuItem : MenuItem {
		public string url;
		public FavoriteMenuItem(Link link, EventHandler ea) : base(link.name, ea) {
			url = link.url;
		}
	}
}

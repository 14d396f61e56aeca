using System;
using System.Collections;
using System.Collections.Specialized;
using AxSHDocVw;
using XAMLView;

namespace XAMLBrowser
{
	internal class MRUManager :  StringCollection {
		#region Data Members.

		private Stack _backStack = new Stack();
		private Stack _forewardStack = new Stack();
		
		private MRUItem _item;

		private MRUItem _lastItem;

		internal XAMLViewControl xamlViewControl;
		internal AxWebBrowser webBrowser;
		#endregion

		/// <summary>
		/// The current page moves onto the back stack; the first added item only becomes current.
		/// </summary>
		public void Add(MRUItem item) {
			if(_lastItem != null) {
				_backStack.Push(_lastItem);
			}

			_lastItem = item;
		}

		public void GoBack() {
			if(_lastItem != null) {
				_forewardStack.Push(_lastItem);
			}

			// Stack.Pop throws InvalidOperationException on an empty back stack, so the null check
			// only covers null entries.
			_item = _backStack.Pop() as MRUItem;
			if(_item == null) {
				return;
			}

			_lastItem = _item;
			ChangingURL(false);
		}

		/// <summary>
		/// Forward entries are never cleared by Add, so an old forward target stays reachable after
		/// new navigation.
		/// </summary>
		public void GoForward() {
			if(_lastItem != null) {
				_backStack.Push(_lastItem);	
			}

			_item = _forewardStack.Pop() as MRUItem;
			_lastItem = _item;

			ChangingURL(true);
		}

		/// <summary>
		/// This routine has to be here because refresh is apparently not implmented on
		/// Xaml Controller
		/// </summary>
		public void Refresh() {
			if(webBrowser.Visible) {
				webBrowser.Refresh();
			} else {
				// Reassigning src reloads the markup view.
				xamlViewControl.src = xamlViewControl.src;
			}
		}

		private void ChangingURL(bool forward) {
			if(_item.bIsIE) {
				xamlViewControl.Visible = false;
				webBrowser.Visible = true;

				webBrowser.BringToFront();
			} else {
				webBrowser.Visible = false;
				xamlViewControl.Visible = true;
				xamlViewControl.BringToFront();
			}

			// Navigation failures are swallowed; the chosen view is already visible.
			try {
				if(_item.bIsIE) {
					if(forward) webBrowser.GoForward(); else webBrowser.GoBack();
				} else {
					xamlViewControl.src = _item.url;
				}
			} catch(Exception) {
			}
		}
	}
}

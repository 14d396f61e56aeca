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
		private Stack _forwardStack = new Stack();
		
		private MRUItem _item;

		private MRUItem _lastItem;

		internal XAMLViewControl xamlViewControl;
		internal AxWebBrowser webBrowser;
		#endregion

		/// <summary>
		/// The current page moves onto the back stack and the forward history ends; the first added
		/// item only becomes current.
		/// </summary>
		public void Add(MRUItem item) {
			if(_lastItem != null) {
				_backStack.Push(_lastItem);
			}

			_lastItem = item;
			_forwardStack.Clear();
		}

		/// <summary>
		/// On the first page nothing changes.
		/// </summary>
		public void GoBack() {
			if(_backStack.Count == 0) {
				return;
			}
			if(_lastItem != null) {
				_forwardStack.Push(_lastItem);
			}

			_item = _backStack.Pop() as MRUItem;
			if(_item == null) {
				return;
			}

			_lastItem = _item;
			ChangingURL(false);
		}

		/// <summary>
		/// On the last page nothing changes.
		/// </summary>
		public void GoForward() {
			if(_forwardStack.Count == 0) {
				return;
			}
			if(_lastItem != null) {
				_backStack.Push(_lastItem);	
			}

			_item = _forwardStack.Pop() as MRUItem;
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
					// A step from a markup page left the web view where it was.
					if(webBrowser.LocationURL != _item.url) {
						if(forward) webBrowser.GoForward(); else webBrowser.GoBack();
					}
				} else {
					xamlViewControl.src = _item.url;
				}
			} catch(Exception) {
			}
		}
	}
}

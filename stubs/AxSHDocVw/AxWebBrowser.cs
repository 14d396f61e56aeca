// Stand-in for AxSHDocVw.AxWebBrowser, Internet Explorer's ActiveX web browser control, which
// cannot exist here. It renders no page: it raises BeforeNavigate2 for every address it is sent,
// as the real control does, keeps its own history, and shows the address it went to.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);

	public class DWebBrowserEvents2_BeforeNavigate2Event
	{
		public object uRL;
		public bool cancel = false;

		public DWebBrowserEvents2_BeforeNavigate2Event(object uRL)
		{
			this.uRL = uRL;
		}
	}

	public class AxWebBrowser : Control, ISupportInitialize
	{
		private ArrayList history = new ArrayList();
		private int current = -1;
		private AxHost.State ocxState = null;
		private bool rightToLeft = false;

		public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;

		public AxWebBrowser()
		{
			BackColor = Color.White;
		}

		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		public new bool RightToLeft
		{
			get { return rightToLeft; }
			set { rightToLeft = value; }
		}

		/// <summary>
		/// The address shown, or "" before the first navigation.
		/// </summary>
		public string LocationURL
		{
			get { return current < 0 ? "" : (string) history[current]; }
		}

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			DWebBrowserEvents2_BeforeNavigate2Event e = new DWebBrowserEvents2_BeforeNavigate2Event(URL);
			if (BeforeNavigate2 != null) BeforeNavigate2(this, e);
			if (e.cancel) return;

			history.RemoveRange(current + 1, history.Count - current - 1);
			history.Add(URL);
			current++;
			Invalidate();
		}

		public void GoBack()
		{
			if (current > 0) current--;
			Invalidate();
		}

		public void GoForward()
		{
			if (current < history.Count - 1) current++;
			Invalidate();
		}

		/// <summary>
		/// Shows the current address again.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
		}

		public void BeginInit() {}
		public void EndInit() {}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawString(LocationURL, Font, Brushes.Black, 10, 10);
		}
	}
}

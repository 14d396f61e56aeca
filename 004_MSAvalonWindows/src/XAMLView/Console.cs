using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace XAMLView
{
	/// <summary>
	/// A window with what the library writes to Trace: the code of a page and its compiler's
	/// messages. One listener collects it from the first XAMLViewControl on.
	/// </summary>
	public class Console : Form
	{
		private static Console singleton = null;
		private static StringBuilder written = null;
		private TextBox text;

		private class Listener : TraceListener
		{
			public override void Write(string message)
			{
				message = message.Replace("\r\n", "\n").Replace("\n", "\r\n");
				written.Append(message);
				if (singleton != null && !singleton.IsDisposed)
					singleton.text.AppendText(message);
			}

			public override void WriteLine(string message)
			{
				Write(message + "\r\n");
			}
		}

		internal static void Listen()
		{
			if (written != null) return;
			written = new StringBuilder();
			Trace.Listeners.Add(new Listener());
		}

		public static Console GetSingleton()
		{
			Listen();
			if (singleton == null || singleton.IsDisposed)
				singleton = new Console();
			return singleton;
		}

		private Console()
		{
			Text = "Console";
			Size = new Size(600, 400);
			text = new TextBox();
			text.Multiline = true;
			text.ReadOnly = true;
			text.ScrollBars = ScrollBars.Both;
			text.Dock = DockStyle.Fill;
			text.Text = written.ToString();
			Controls.Add(text);
		}
	}
}

using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Multimedia {
	/// <summary>
	/// A media file played through the MCI string commands of winmm. Each instance opens its
	/// file, on first use, under an alias of its own.
	/// </summary>
	internal abstract class MediaFile : IDisposable {
		[DllImport("winmm.dll", CharSet = CharSet.Auto)]
		private static extern int mciSendString(string command, StringBuilder returnString, int returnLength, IntPtr callback);

		private static int aliasCount = 0;
		private string file;
		private string alias;
		private string timeFormat = "";
		private bool opened = false;
		private bool paused = false;
		private bool repeat = false;
		private int volume = 1000;
		private int playbackSpeed = 1000;

		public MediaFile(string file) {
			this.file = file;
			alias = "media" + (++aliasCount);
		}

		/// <summary>
		/// The message string that opens the file.
		/// </summary>
		protected virtual string GetOpenString() {
			return "OPEN " + File + " ALIAS " + Alias;
		}

		public string File {
			get { return file; }
		}

		public string Alias {
			get { return alias; }
		}

		/// <summary>
		/// The unit of Length and Position, e.g. "ms".
		/// </summary>
		public string TimeFormat {
			get { return timeFormat; }
			set {
				timeFormat = value;
				if (opened) Send("SET " + alias + " TIME FORMAT " + timeFormat);
			}
		}

		protected bool IsOpen {
			get { return opened; }
		}

		/// <summary>
		/// Sends a command about this file, opening it first.
		/// </summary>
		protected string Command(string command) {
			if (!opened) {
				Send(GetOpenString());
				opened = true;
				if (timeFormat != "") Send("SET " + alias + " TIME FORMAT " + timeFormat);
			}
			return Send(command);
		}

		private static string Send(string command) {
			StringBuilder returnString = new StringBuilder(128);
			int error = mciSendString(command, returnString, returnString.Capacity, IntPtr.Zero);
			if (error != 0) throw new MediaException("MCI error " + error + " on \"" + command + "\"");
			return returnString.ToString();
		}

		public virtual void Play() {
			Command("PLAY " + alias + (repeat ? " REPEAT" : ""));
			paused = false;
		}

		public void Stop() {
			Command("STOP " + alias);
			paused = false;
		}

		public bool Paused {
			get { return paused; }
			set {
				Command((value ? "PAUSE " : "RESUME ") + alias);
				paused = value;
			}
		}

		/// <summary>
		/// From 0 to 1000.
		/// </summary>
		public int Volume {
			get { return volume; }
			set {
				Command("SETAUDIO " + alias + " VOLUME TO " + value);
				volume = value;
			}
		}

		/// <summary>
		/// 1000 is normal speed.
		/// </summary>
		public int PlaybackSpeed {
			get { return playbackSpeed; }
			set {
				Command("SET " + alias + " SPEED " + value);
				playbackSpeed = value;
			}
		}

		/// <summary>
		/// Whether Play starts the file again when it ends.
		/// </summary>
		public bool Repeat {
			get { return repeat; }
			set { repeat = value; }
		}

		public int Length {
			get { return Convert.ToInt32(Command("STATUS " + alias + " LENGTH")); }
		}

		public int Position {
			get { return Convert.ToInt32(Command("STATUS " + alias + " POSITION")); }
			set { Command("SEEK " + alias + " TO " + value); }
		}

		public void Dispose() {
			if (opened) Send("CLOSE " + alias);
			opened = false;
		}
	}

	/// <summary>
	/// A video file shown in a window inside its owner control.
	/// </summary>
	internal class VideoFile : MediaFile {
		private System.Windows.Forms.Control owner;
		private int left, top, width, height;

		public VideoFile(string file, System.Windows.Forms.Control owner) : base(file) {
			this.owner = owner;
			TimeFormat = "ms";
		}

		protected override string GetOpenString() {
			return "OPEN \"" + File + "\" TYPE MPEGVideo ALIAS " + Alias
					+ " PARENT " + owner.Handle.ToInt64() + " STYLE CHILD";
		}

		public override void Play() {
			base.Play();
			PutWindow();
		}

		public int Left {
			get { return left; }
			set { left = value; PutWindow(); }
		}

		public int Top {
			get { return top; }
			set { top = value; PutWindow(); }
		}

		public int Width {
			get { return width; }
			set { width = value; PutWindow(); }
		}

		public int Height {
			get { return height; }
			set { height = value; PutWindow(); }
		}

		/// <summary>
		/// Places the video window once the file is open; until then the place is kept.
		/// </summary>
		private void PutWindow() {
			if (IsOpen) Command("PUT " + Alias + " WINDOW AT " + left + " " + top + " " + width + " " + height);
		}
	}
}

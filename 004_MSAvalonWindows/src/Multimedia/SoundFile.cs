using System;

namespace Multimedia {
	internal class MediaException : Exception {
		public MediaException(string Message) : base(Message) {}
		public MediaException() : base("An error occured while accessing the media file.") {
		}
		/// <summary>
		/// Returns a <see cref='System.String'/> containing the full qualified name of 
		/// this exception and it's message.
		/// </summary>
		/// <returns>
		/// A <see cref='System.String'/> containing a fully qualified type name.
		/// </returns>
		public override string ToString() {
			return "MediaException: " + Message + " " + StackTrace;
		}
	}
	internal class SoundFile : MediaFile {
		public SoundFile(string file) : base(file) {
			// Times for this file are set in milliseconds, so position and length values passed
			// with later commands are read in that unit.
			TimeFormat = "ms";
		}

		/// <summary>
		/// Generate the message string to open the sound file for playback.
		/// </summary>
		protected override string GetOpenString() {
			// The command names the file, in quotes since its path may hold blanks, the device type
			// that plays it, and the alias that later commands use to refer to the opened device.
			return "OPEN \"" + File
					+ "\" TYPE MPEGVideo ALIAS "
					+ Alias;
		}
	}
}

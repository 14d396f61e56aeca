/*
 * Media data wrapping a Multimedia.VideoFile, where volume, speed, position, pause and repeat pass
 * straight through to it. The constructor only records the source path in FileName.
 */
using System;

using MSAvalon.Windows.Media.Animation;

namespace MSAvalon.Windows.Media
{
	public class VideoData : MediaData
	{
		/// <summary>
		/// This must be assigned before any member is used, because each one dereferences it.
		/// </summary>
		internal Multimedia.VideoFile video = null;
		internal string FileName = "";
		
		public VideoData(){}
		public VideoData(string source)
		{
			this.FileName = source;
		}

		public double Volume
		{
			get{ return this.video.Volume; }
			// The value is truncated to int when stored, so 2.7 becomes 2. Speed is truncated the
			// same way.
			set{ this.video.Volume = (int)value; }
		}

		public void Play()
		{
			this.video.Play();
		}

		public Time MediaDuration
		{
			get{ return new Time(this.video.Length); }
		}

		public bool IsPaused
		{
			get{ return this.video.Paused; }
		}
		public void Pause()
		{
			this.video.Paused = true;
		}

		public double Progress
		{
			// Gives the fraction played, so Position 30 of Length 120 gives 0.25. The cast makes
			// the division floating-point.
			get{ return (double)this.video.Position / this.video.Length; }
		}

		public double Speed
		{
			get{ return this.video.PlaybackSpeed; }
			set{ this.video.PlaybackSpeed = (int)value; }
		}

		public void Seek(int offset, object origin)
		{
			// origin is not used, and offset is always taken as an absolute position.
			this.video.Position= offset;
		}

		internal bool Repeat
		{
			get{ return this.video.Repeat; }
			set{ this.video.Repeat = value; }
		}

		internal void Stop()
		{
			this.video.Stop();
		}
	}
}

using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using XAMLView;
using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Media;

namespace Tests
{
	/// <summary>
	/// Audio and Video elements, loaded as the browser loads pages, against the MCI stand-in.
	/// </summary>
	public class MediaTests
	{
		static Type MediaFile = typeof(XAMLViewControl).Assembly.GetType("Multimedia.MediaFile");

		static object Player(string element, string field)
		{
			return typeof(XAMLViewControl).Assembly.GetType("MSAvalon.Windows.Controls." + element)
				.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		/// <summary>
		/// The stand-in's own word for the player: playing, paused or stopped.
		/// </summary>
		static string Mode(object player)
		{
			string alias = (string) MediaFile.GetProperty("Alias").GetValue(player, null);
			return (string) MediaFile.GetMethod("Command", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(player, new object[] {"STATUS " + alias + " MODE"});
		}

		[Fact]
		public void AudioPlaysPausesAndStopsWhenThePageIsLeft()
		{
			// From a folder whose name holds a blank.
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "a folder");
			System.IO.Directory.CreateDirectory(folder);
			foreach (string file in new string[] {"audio.xaml", "tone.wav"})
				System.IO.File.Copy(PageTests.PagePath(file), System.IO.Path.Combine(folder, file), true);
			XAMLViewControl view = new XAMLViewControl();
			PageTests.Render(view, System.IO.Path.Combine(folder, "audio.xaml"));
			object sound = Player("Audio", "Sound");
			Assert.Equal("playing", Mode(sound));

			MediaFile.GetProperty("Paused").SetValue(sound, true, null);
			Assert.Equal("paused", Mode(sound));

			// A new source stops the sound of the one it replaces.
			((Audio) view.NavigationApplication.FindResource("tone")).Source = new AudioData(PageTests.PagePath("tone.wav"));
			Assert.Equal("stopped", Mode(sound));
			sound = Player("Audio", "Sound");

			view.src = PageTests.PagePath("second.xaml");
			Assert.Equal("stopped", Mode(sound));
		}

		[Fact]
		public void VideoPanelsStandWhereThePageSaysUntilThePageIsLeft()
		{
			XAMLViewControl view = new XAMLViewControl();
			PageTests.Render(view, "video.xaml");
			Assert.Equal(new Rectangle(40, 60, 160, 120), view.Controls[0].Bounds);
			Assert.Equal(new Rectangle(220, 60, 160, 120), view.Controls[1].Bounds);
			object[] clips = ((System.Collections.ArrayList) Player("Video", "Clips")).ToArray();
			Assert.Equal(2, clips.Length);
			foreach (object clip in clips)
				Assert.Equal("playing", Mode(clip));

			// A new source stops the player of the one it replaces.
			((Video) view.NavigationApplication.FindResource("first")).Source = new VideoData(PageTests.PagePath("clip.mpg"));
			Assert.Equal("stopped", Mode(clips[0]));
			clips = ((System.Collections.ArrayList) Player("Video", "Clips")).ToArray();
			Assert.Equal(2, clips.Length);

			view.src = PageTests.PagePath("second.xaml");
			Assert.Empty(view.Controls);
			foreach (object clip in clips)
				Assert.Equal("stopped", Mode(clip));
		}

		[Fact]
		public void ProgressIsTheSharePlayed()
		{
			// The stand-in makes a file one millisecond long for each of its bytes.
			XAMLViewControl view = new XAMLViewControl();
			PageTests.Render(view, "audio.xaml");
			AudioData sound = ((Audio) view.NavigationApplication.FindResource("tone")).Source;
			sound.Pause();
			sound.Seek(411, null);
			Assert.Equal(0.25, sound.Progress, 3);

			PageTests.Render(view, "video.xaml");
			VideoData clip = ((Video) view.NavigationApplication.FindResource("second")).Source;
			clip.Pause();
			clip.Seek(1, null);
			Assert.Equal(0.25, clip.Progress, 3);
		}
	}
}

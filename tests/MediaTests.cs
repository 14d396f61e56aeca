using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using XAMLView;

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
			XAMLViewControl view = new XAMLViewControl();
			PageTests.Render(view, "audio.xaml");
			object sound = Player("Audio", "Sound");
			Assert.Equal("playing", Mode(sound));

			MediaFile.GetProperty("Paused").SetValue(sound, true, null);
			Assert.Equal("paused", Mode(sound));

			view.src = PageTests.PagePath("second.xaml");
			Assert.Equal("stopped", Mode(sound));
		}

		[Fact]
		public void VideoPanelStandsWhereThePageSaysUntilThePageIsLeft()
		{
			XAMLViewControl view = new XAMLViewControl();
			PageTests.Render(view, "video.xaml");
			Assert.Equal(new Rectangle(40, 60, 160, 120), view.Controls[0].Bounds);
			object clip = Player("Video", "Clip");
			Assert.Equal("playing", Mode(clip));

			view.src = PageTests.PagePath("second.xaml");
			Assert.Empty(view.Controls);
			Assert.Equal("stopped", Mode(clip));
		}
	}
}

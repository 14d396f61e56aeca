/*
 * Declares a media element that plays a sound file and carries timing settings as dependency
 * properties. Markup attributes come in as upper-case names, which DependencyPropertyFromString
 * maps to properties; LoadAttribute then parses the text and stores the value. A Source attribute
 * is loaded only when the file exists locally. Reset starts playback of the current source at the
 * element's Volume. Reset also records the playing sound in the static Sound field, which all
 * Audio instances share. OnDispose stops the sound.
 */
using System;
using MSAvalon.Windows;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;
using System.IO;
using NORROTO;
using MSAvalon.Windows.Controls.Primitives;

namespace MSAvalon.Windows.Controls
{
	/// <summary>
	/// Summary description for Audio.
	/// </summary>

	public class Audio :FrameworkElement
	{
		/// <summary>
		/// Shared by every Audio instance: holds the sound of whichever instance ran Reset most
		/// recently.
		/// </summary>
		internal static Multimedia.SoundFile Sound=null;
		public static DependencyProperty SourceProperty=new DependencyProperty("SOURCE");
		public static DependencyProperty BeginProperty=new DependencyProperty("BEGIN");
		public static DependencyProperty EndProperty=new DependencyProperty("END");
		public static DependencyProperty DurationProperty=new DependencyProperty("DURATION");
		public static DependencyProperty MuteProperty=new DependencyProperty("MUTE");
		public static DependencyProperty RepeatCountProperty=new DependencyProperty("REPEATCOUNT");
		public static DependencyProperty VolumeProperty=new DependencyProperty("VOLUME");
		public Audio()
		{
		}
		/// <summary>
		/// Upper-case attribute name to property; any name not listed here is passed to the base
		/// class.
		/// </summary>
		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch(DepName)
			{
				case "SOURCE":
					return SourceProperty;
				case "BEGIN":
					return BeginProperty;
				case "END":
					return EndProperty;
				case "DURATION":
					return DurationProperty;
				case "MUTE":
					return MuteProperty;
				case "REPEATCOUNT":
					return RepeatCountProperty;
				case "VOLUME":
					return VolumeProperty;
				default :
				return base.DependencyPropertyFromString (DepName);
			}
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			if(dp==SourceProperty)
			{
				// A missing file leaves Source unset, yet the method still returns true, so the
				// attribute counts as handled.
				Uri uriToLoad=MiscWeb.URIFromString(AttributeValue);
				if(File.Exists(uriToLoad.LocalPath))
				{
					AudioData audio=new AudioData(uriToLoad.LocalPath);
					SetValue(dp,audio);
				}
			}
			else
				if((dp==BeginProperty)||(dp==EndProperty))
			{
				// Begin and End wrap the parsed Time in a TimeSyncValue, while Duration keeps the
				// bare Time.
				SetValue(dp,new TimeSyncValue(new Time(AttributeValue)));
			}
			else
				if(dp==DurationProperty)
			{
				SetValue(dp,new Time(AttributeValue));
			}
			else
				if(dp==MuteProperty)
			{

			}
			else if(dp==VolumeProperty)
			{
				SetValue(dp,System.Convert.ToDouble(AttributeValue));
			}
			else if(dp==RepeatCountProperty)
			{
			}
			else
				return base.LoadAttribute (dp, AttributeValue);
		
			return true;
		}

		public TimeSyncValue Begin
		{
			get 
			{
				return GetTimeSyncValue(BeginProperty);
			}
			set {SetValue(BeginProperty,value);}
		}
	
		public TimeSyncValue End
		{
			get 
			{
				return GetTimeSyncValue(EndProperty);
			}
			set {SetValue(EndProperty,value);}
		}	

		public Time Duration
		{
			get 
			{
				return GetTimeValue(DurationProperty);
			}
			set {SetValue(DurationProperty,value);}
		}

		public AudioData Source
		{
			get { return GetValue(SourceProperty) as AudioData;}
			// Setting Source restarts playback through Reset, after the sound of the source it
			// replaces has stopped.
			set
			{
				AudioData old=Source;
				if(old!=null && old!=value)
					old.Stop();
				SetValue(SourceProperty,value);Reset();
			}
		}

		public double Volume
		{
			get 
			{
 
				// With no stored value the volume is 5.
				object o=GetValue(VolumeProperty);
				if(o==null)
					return 5;
				else
					return (double)o;

			}
			set {SetValue(VolumeProperty,value);}
		}
		
		public override void Reset()
		{
			base.Reset ();
			AudioData audioData=Source;
			if(audioData==null)
				return ;
		
			// Volume is applied after Play, on the sound that is already started.
			audioData.Play();
			audioData.Volume=Volume;
			Sound=audioData.sound;
		}

		protected override void OnDispose()
		{
			AudioData audioData=Source;
			if(audioData==null)
				return ;
			audioData.Stop();
		}

	}
}

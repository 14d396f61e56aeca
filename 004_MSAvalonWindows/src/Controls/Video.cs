/*
 * Video places a Windows Forms panel at the element's canvas position and plays the file named by
 * its SOURCE attribute in it, looping. Markup attributes arrive by name through
 * DependencyPropertyFromString, are parsed by LoadAttribute and stored as dependency values.
 * Setting Source or calling Reset tears down the current player and builds a new panel and player.
 * Every player created here is also kept in the static Clips list so it can be stopped from
 * outside the element. Source and Reset remove a player from Clips when they stop it, and add the
 * new one once it plays.
 */
#pragma warning disable 1634, 1691  // suppressing PreSharp warnings
using System;
using System.IO;
using System.Windows.Forms;

using NORROTO;

using MSAvalon.Windows;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;

namespace MSAvalon.Windows.Controls
{
    public class Video : FrameworkElement
    {        
        /// <summary>
        /// Static, like Audio.Sound: the players that the Video elements of the page started, which
        /// the next page's load stops.
        /// </summary>
        internal static System.Collections.ArrayList Clips = new System.Collections.ArrayList();

        public Video()
        {
        }

        /// <summary>
        /// Maps the upper-case attribute names used in markup to this element's properties. Any
        /// other name, including a lower-case spelling of these, goes to the base class.
        /// </summary>
        internal override DependencyProperty DependencyPropertyFromString(string DepName)
        {
            switch (DepName)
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
                default:
                    break;
            }
            return base.DependencyPropertyFromString(DepName);
        }

        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            if (dp == SourceProperty)
            {
                // The value is resolved to a URI and its local path is checked. A path that does
                // not exist leaves Source unset, yet the attribute still counts as handled because
                // the method returns true at the end.
                System.Uri FullStreamPath = MiscWeb.URIFromString(AttributeValue);
                if (File.Exists(FullStreamPath.LocalPath))
                {
                    VideoData dpv = new VideoData(FullStreamPath.LocalPath);
                    SetValue(dp, dpv);
                }
            }
            else if (dp == BeginProperty || dp == EndProperty)
            {
                // BEGIN and END share one parse: the text becomes a Time wrapped in a
                // TimeSyncValue, which the Begin and End getters read back.
                SetValue(dp, new TimeSyncValue(new MSAvalon.Windows.Media.Animation.Time(AttributeValue)));
            }
            else if (dp == DurationProperty)
            {
                SetValue(dp, new MSAvalon.Windows.Media.Animation.Time(AttributeValue));
            }
            else if (dp == MuteProperty)
            {
            }
            else if (dp == VolumeProperty)
            {
                SetValue(dp, System.Convert.ToDouble(AttributeValue));
            }
            else if (dp == RepeatCountProperty)
            {
            }

            else
            {
                // Only names not matched above reach the base class, and its result is returned
                // unchanged.
                return base.LoadAttribute(dp, AttributeValue);
            }
            return true;
        }

        public static DependencyProperty SourceProperty = new DependencyProperty("SOURCE");
        public static DependencyProperty BeginProperty = new DependencyProperty("BEGIN");
        public static DependencyProperty EndProperty = new DependencyProperty("END");
        public static DependencyProperty DurationProperty = new DependencyProperty("DURATION");
        public static DependencyProperty MuteProperty = new DependencyProperty("MUTE");
        public static DependencyProperty RepeatCountProperty = new DependencyProperty("REPEATCOUNT");
        public static DependencyProperty VolumeProperty = new DependencyProperty("VOLUME");

        public TimeSyncValue Begin
        {
            get
            {
                return GetTimeSyncValue(BeginProperty);
            }
            set
            {
                SetValue(BeginProperty, value);
            }
        }

        public TimeSyncValue End
        {
            get
            {
                return GetTimeSyncValue(EndProperty);
            }
            set
            {
                SetValue(EndProperty, value);
            }
        }

        public Time Duration
        {
            get
            {
                return GetTimeValue(DurationProperty);
            }
            set
            {
                SetValue(DurationProperty, value);
            }
        }       

        public VideoData Source
        {
            get
            {
                return (GetValue(SourceProperty) as VideoData);
            }
            set
            {
                // The player of the source that is replaced stops with it.
                VideoData old = Source;
                // Replacing the source with the same VideoData skips this block, but Reset below
                // still stops, disposes and recreates that player.
                if (old != null && old.video != null && old != value)
                {
                    old.video.Stop();
                    old.video.Dispose();
                    Clips.Remove(old.video);
                }
                SetValue(SourceProperty, value);
                // Reset builds the panel and player for the new source. With a null value it
                // returns right after the base reset.
                Reset();
            }
        }

        public double Volume
        {
            get
            {
                object o = GetValue(VolumeProperty);
                // With no VOLUME stored, the getter reports 5.
                if (o == null)
                    return 5;
                return (double)o;
            }
            set
            {
                SetValue(VolumeProperty, value);
            }
        }

        /// <summary>
        /// Host panel for the player. Each Reset removes the previous one from the parent control
        /// and creates a new one.
        /// </summary>
        private System.Windows.Forms.Panel _videoWindow = null;

        public override void Reset()
        {
            // The base reset runs first, even when there is no source to play.
            base.Reset();


            VideoData vd = Source;
            if (vd == null)
                return;

            // Stop and release the current video
            if (vd.video != null)
            {
                // The old player is stopped and dropped from Clips before either early return
                // below, so a Reset that cannot create a new player still leaves nothing playing.
                vd.video.Stop();
                vd.video.Dispose();
                Clips.Remove(vd.video);
            }


            // Add the video-window to the screen
            System.Windows.Forms.Control ParentControl = Application.Current.XAMLUserControl;
            // Without a host control, no panel or player is created.
            if (ParentControl == null)
                return;

            if (_videoWindow != null)
            {
                ParentControl.Controls.Remove(_videoWindow);
            }

            _videoWindow = null;
            _videoWindow = new System.Windows.Forms.Panel();

            // Canvas position and size are truncated to whole pixels, so a Left of 12.7 gives a
            // panel at x 12.
            _videoWindow.Left = (int)GetDoubleValue(Canvas.LeftProperty);
            _videoWindow.Top = (int)GetDoubleValue(Canvas.TopProperty);
            _videoWindow.Width = (int)this.Width.Value;
            _videoWindow.Height = (int)this.Height.Value;
            ParentControl.Controls.Add(_videoWindow);

            // The panel stays on screen even when the file is missing; only the player is skipped.
            if (!File.Exists(vd.FileName))
                return;

            
            // Create the video
            Multimedia.VideoFile test = new Multimedia.VideoFile(vd.FileName, _videoWindow);
            // The player loops and copies the panel's bounds, so the clip fills the panel.
            test.Repeat = true;
            test.Left = _videoWindow.Left;
            test.Top = _videoWindow.Top;
            test.Width = _videoWindow.Width;
            test.Height = _videoWindow.Height;
            test.Play();  
      
            // The player is stored on the VideoData so the next Reset or Source change can stop
            // it, and it is added to Clips so it can be stopped from outside.
            vd.video = test;
            Clips.Add(test);
        }
    }    
}

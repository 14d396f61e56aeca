using System;
using System.Xml;
using NORROTO;
using MSAvalon.Windows.Media.Animation;
using System.ComponentModel; //typeconverter attribute

namespace MSAvalon.Windows.Media
{
	/// <summary>
	/// A base class that represents a segment of a path.
	/// </summary>
		[TypeConverter(typeof(PathSegmentConverter))]
		public class PathSegment : Animatable
	{
		public PathSegment()
			:
			base()
		{}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			// The base result is ignored, so this method reports every attribute as handled.
			base.LoadAttribute(dp, AttributeValue);
			return true;
		}


		/// <summary>
		/// Determines whether this segment is stroked.
		/// </summary>
		public bool IsStroked
		{
			get
			{ 
				// The getter always returns false, and the setter discards its value. A stroke
				// flag passed to a segment is therefore never kept.
				return false;
			}
			
			set
			{ 
			
			}
		}

	}

	/// <summary>
	/// Represents a segment of an elliptical arc between two points.
	/// </summary>
		[TypeConverter(typeof(ArcSegmentConverter))]
		public class ArcSegment : PathSegment
	{
		private bool _largeArc = false;
		private Point _point = new Point();
		private bool _sweepFlag = false;
		public double RadiusX = 0.0;
		public double RadiusY = 0.0;
		private double _xRotation = 0.0;

		public ArcSegment()
			:
			base()
		{
		}

		/// <summary>
		/// Arc attributes such as the radii and flags are not parsed here. Everything goes to the
		/// base class.
		/// </summary>
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			base.LoadAttribute(dp, AttributeValue);
			return true;
		}

		/// <summary>
		/// Gets or sets whether the arc should be greater than or equal to 180 degrees.
		/// </summary>
		public bool LargeArc
		{
			get { return _largeArc; }
			set { _largeArc = value; }
		}

		/// <summary>
		/// Gets or sets the endpoint of the arc.
		/// </summary>
		public Point Point
		{
			get { return _point; }
			set { _point = value; }
		}

		/// <summary>
		/// Gets or sets whether the arc sweep is clockwise or counterclockwise.
		/// </summary>
		public bool SweepFlag
		{
			get { return _sweepFlag; }
			set { _sweepFlag = value; }
		}

		/// <summary>
		/// Gets or sets the X-drift from ellipse
		/// </summary>
		public double XRotation
		{
			get { return _xRotation; }
			set { _xRotation = value; }
		}
		/// <summary>
		/// Only the base serialization runs, so the arc's own fields are not written.
		/// </summary>
		internal override void Serialize(XmlNode parentNode)
		{
			base.Serialize(parentNode);
		}
	}


	/// <summary>
	/// Class for media content such as audio, video.
	/// </summary>
	[TypeConverter(typeof(MediaDataConverter))]
	public class MediaData
	{
		/// <summary>
		/// Constructs a MediaData.
		/// </summary>
		public MediaData()
		{
		}

		/// <summary>
		/// Specifies the location from which to get the media data.
		/// </summary>
		protected String _source = "";
	}

	/// <summary>
	/// Represents sound media data.
	/// </summary>
		[TypeConverter(typeof(AudioDataConverter))]
		public class AudioData : MediaData
	{
		internal Multimedia.SoundFile sound = null;

		/// <summary>
		/// Constructs an AudioData.
		/// </summary>
		public AudioData()
			:
			base()
		{
		}

		/// <summary>
		/// Constructs an AudioData.
		/// </summary>
		/// <param name="source"></param>
		public AudioData(String source)
			:
			base()
		{
			// Only this constructor creates sound. After the parameterless constructor, every
			// member that uses sound throws NullReferenceException until sound is set.
			sound = new Multimedia.SoundFile(source);
		}

		/// <summary>
		/// Gets or sets the audio volume. [0.0 ... 1.0]
		/// Devices that do not support volume control will always report maximum volume.
		/// </summary>
		public double Volume 
		{
			get 
			{
				return sound.Volume;
			} 
			set 
			{
				// The cast truncates toward zero, so any fraction is dropped. For example, 0.5
				// becomes 0 and only 1.0 reaches 1.
				sound.Volume = (int) value;
			}
		}

		/// <summary>
		/// Plays the audio stream.
		/// </summary>
		public void Play()
		{
			sound.Play();
		}

		/// <summary>
		/// Gets the duration of the audio stream.
		/// </summary>
		public Time MediaDuration 
		{
			// Length is wrapped as a normal Time. A length of -1 would read back as Unspecified,
			// per the Time constructor.
			get { return new Time(sound.Length); } 
		}

		/// <summary>
		/// Gets whether the audio stream is paused or playing.
		/// </summary>
		public bool IsPaused 
		{
			get { return sound.Paused; } 
		}

		/// <summary>
		/// Pauses playback of the audio stream.
		/// </summary>
		public void Pause()
		{
			sound.Paused = true;
		}

		/// <summary>
		/// Gets what percentage or completion the audio stream has played.
		/// </summary>
		public double Progress
		{
			get { return (double) sound.Position / sound.Length; }
		}

		/// <summary>
		/// Gets or sets the audio stream playback speed.
		/// </summary>
		public double Speed 
		{
			get { return sound.PlaybackSpeed; } 
			// As with Volume, the fraction is dropped, so a speed of 1.5 is stored as 1.
			set { sound.PlaybackSpeed = (int) value; } 
		}

		/// <summary>
		/// Seeks the timeline to the specified position, from the origin point.
		/// </summary>
		/// <param name="offset">The offset to seek to.</param>
		/// <param name="origin">The origin point to offset seek from.</param>
		public void Seek(int offset, object origin)
		{
			// origin is ignored, so offset is always taken as an absolute position.
			sound.Position = offset;
		}

		internal bool Repeat 
		{
			get { return sound.Repeat; } 
			set { sound.Repeat = value; } 
		}

		internal void Stop ()
		{
			sound.Stop ();
		}
	}

	/// <summary>
	/// Represents a cubic Beziér curve drawn between two points.
	/// </summary>
		[TypeConverter(typeof(BezierSegmentConverter))]
		public class BezierSegment : PathSegment
	{
		private Point _point1 = new Point();
		private Point _point2 = new Point();
		private Point _point3 = new Point();

		/// <summary>
		/// Constructs a BezierSegment.
		/// </summary>
		public BezierSegment()
			:
			base()
		{}

		/// <summary>
		/// Constructs a BezierSegment.
		/// </summary>
		/// <param name="point1">A Point that specifies the first control point</param>
		/// <param name="point2">A Point that specifies the second control point.</param>
		/// <param name="point3">A Point that specifies the end point.</param>
		/// <param name="isStroked">Whether the segment is stroked when rendered.</param>
		public BezierSegment (Point point1, Point point2, Point point3, bool isStroked)
			:
			base()
		{
			// Copies are made, so later changes to the caller's points do not move the curve.
			_point1 = new Point (point1);
			_point2 = new Point (point2);
			_point3 = new Point (point3);
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			// Attribute keys are matched by their upper-case ToString text. Any other key falls
			// through to the base loader.
			switch (dp.ToString())
			{
				case "POINT1":
					// Point.PointFromString decides how malformed text is handled. Whatever it
					// returns replaces the stored point.
					_point1 = Point.PointFromString(AttributeValue); 
					break;

				case "POINT2":
					_point2 = Point.PointFromString(AttributeValue); 
					break;

				case "POINT3":
					_point3 = Point.PointFromString(AttributeValue);
					break;

				default:
					base.LoadAttribute(dp, AttributeValue);
					break;
			}
			return true;
		}

		/// <summary>
		/// Defines the first control point for the curve.
		/// </summary>
		public Point Point1 
		{
			get { return _point1; } 
			set { _point1 = value; } 
		}

		/// <summary>
		/// Defines the second control point for the curve.
		/// </summary>
		public Point Point2
		{
			get { return _point2; } 
			set { _point2 = value; } 
		}

		/// <summary>
		/// Defines the end point for the curve.
		/// </summary>
		public Point Point3 
		{
			get { return _point3; } 
			set { _point3 = value; } 
		}

		internal override void Serialize(XmlNode parentNode)
		{
			// Only the three points are written. Attributes handled by the base class are not
			// written here, because base.Serialize is not called.
			XmlElement thisElement = AddXmlElement(Name, parentNode);
			AddPointAttribute(thisElement, "Point1", _point1);
			AddPointAttribute(thisElement, "Point2", _point2);
			AddPointAttribute(thisElement, "Point3", _point3);
		}
	}

	/// <summary>
	/// Describes how to paint an area.
	/// </summary>
		[TypeConverter(typeof(BrushConverter))]
		public class Brush : Animatable
	{
		protected double _opacity;

		/// <summary>
		/// Constructs a Brush.
		/// </summary>
		public Brush()
		{
			// Brushes start fully opaque. The float literal 1.0f converts exactly to the double
			// 1.0.
			_opacity = 1.0f;
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			switch (dp.ToString())
			{
				case "OPACITY":
					_opacity = Convert.ToDouble(AttributeValue); 
					break;

				default:
					base.LoadAttribute (dp, AttributeValue);
					break;
			}
			return true;
		}

		/// <summary>
		/// Gets or sets a value that describes the opacity of a brush. Values are from 0.0 to 1.0, inclusive.
		/// </summary>
		public double Opacity 
		{
			get 
			{
				return _opacity;
			} 
			set 
			{
				_opacity = value; 
			} 
		}

		internal static void AddXmlAttributes (string attrName, Brush brush, XmlElement thisElement)
		{
			// Only solid brushes produce an attribute. Any other brush type, or null, writes
			// nothing.
			SolidColorBrush solid = brush as SolidColorBrush;
			if (solid != null)
			{
				// create a colour attribute
				string str = MiscGraphics.MakeColorRGB (solid.Color);
				// An empty colour string means no attribute is written at all, rather than an
				// empty one.
				if (str.Length > 0)
				{
					XmlAttribute attr = thisElement.OwnerDocument.CreateAttribute(attrName);
					attr.Value = str;
					thisElement.Attributes.Append(attr);
				}
			}
		}
	}
}

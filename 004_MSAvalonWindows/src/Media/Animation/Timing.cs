using System;
using System.Collections;
using System.ComponentModel; // TypeConverterAttribute

namespace MSAvalon.Windows.Media.Animation
{
	/// <summary>
	/// Represents a time value.
	/// </summary>
		public struct Time
	{
		//allowed values are -1 or 0 <= t <= long.max
		internal Int64 Value;

		/// <summary>
		/// _timeType tells Unspecified, Indefinite and normal times apart. Value alone only partly
		/// does, since -1 and -2 are also stored in it.
		/// </summary>
		private TimeType _timeType;

		/// <summary>
		/// The times that the constructors give for "-1" and "Indefinite".
		/// </summary>
		public static Time Unspecified = new Time(-1);
		public static Time Indefinite = new Time("Indefinite");

		/// <summary>
		/// The global timer.
		/// </summary>
		public static Time CurrentGlobalTime;

		public Time(Int64 value)
		{
			_timeType = TimeType.TIME_TYPE_NORMAL;
			Value = value;
			// -1 is the sentinel for an unspecified time, so new Time(-1) compares like a time
			// parsed from "-1". Every other value, negative ones included, is kept as a normal
			// time.
			if (Value == -1) // behaves like Unspecified
			{
				_timeType = TimeType.TIME_TYPE_UNSPECIFIED;
			}
		}

		/// <summary>
		/// Parses markup text. "Indefinite" gives Value -2 and "-1" gives Unspecified. Anything
		/// else goes through Convert.ToInt32, so "1500" gives 1500. Text that is not an integer or
		/// does not fit in 32 bits throws, and so does null.
		/// </summary>
		internal Time(String strTime)
		{
			// Value is assigned first because a struct constructor must assign every field before
			// it returns.
			Value = -1;
			if (strTime == "Indefinite")
			{
				_timeType = TimeType.TIME_TYPE_INDEFINITE;
				Value = -2;
			}
			else if (strTime == "-1")
			{
				_timeType = TimeType.TIME_TYPE_UNSPECIFIED;
				Value = -1;
			}
			else
			{
				_timeType = TimeType.TIME_TYPE_NORMAL;
				// Parsing as Int32 caps parsed times at int.MaxValue, even though Value itself is
				// Int64.
				Value = Convert.ToInt32(strTime);				
			}
		}
	}

	/// <summary>
	/// A continuously varying value, such as the volume of a video. Timeline objects have
	/// a well-defined duration and can be composed into a sequence node,for example.
	/// Timelines have speed, beginning, and ending conditions and this contributes to controlling the passage of time. 
	/// </summary>
	[TypeConverter(typeof(TimelineConverter))]
		public class Timeline : Changeable, ITimingControl
	{
		protected TimeSyncValue _begin;

		private int currentRepeat = 0;

		private TimeFill _fill = TimeFill.Default;

		private TimeFill _fillDefault = TimeFill.Default;

		private Time _currentTime;

		private TimeSyncValue _end;

		private Timeline _parentTimeline;
		private TimeRestart _restart;
		private TimeRestart _restartDefault;

		private double _progress = 0.0;

		private Time _duration; // time for a single iteration
		private Time _repeatDuration; // total duration to play for
		private double _repeatCount = 0.0; // how may times
		private ArrayList objectList;

		// get the root of all timelines
		public static Timeline Root = null;

		/// <summary>
		/// Constructs a Timeline.
		/// </summary>
		public Timeline() {}

		/// <summary>
		/// Gets or sets the beginning time value of the timeline .
		/// </summary>
		public TimeSyncValue Begin 
		{
			get { return _begin; } 
			set { _begin = value; }
		}

		/// <summary>
		/// Represents the current repeat number by the Timeline.
		/// </summary>
		public int CurrentRepeat
		{
			get { return currentRepeat; } 
		}

		/// <summary>
		/// Gets the current time of the timeline.
		/// </summary>
		public Time CurrentTime 
		{ 
			get { return _currentTime; }
		}

		/// <summary>
		/// Gets or sets the ending time of the timeline.
		/// </summary>
		public TimeSyncValue End
		{
			get { return _end; }
			set { _end = value; }
		}

		/// <summary>
		/// Gets or sets the timeline fill behavior value.
		/// </summary>
		public TimeFill Fill 
		{
			get 
			{ 
				return _fill;
			} 
			set 
			{ 
				_fill = value; 
			} 
		}

		/// <summary>
		/// Gets the timeline fill default behavior value.
		/// </summary>
		public TimeFill FillDefault 
		{
			get { return _fillDefault; } 
			set { _fillDefault = value; } 
		}

		/// <summary>
		/// Begins the Timeline at the specified offset. Currently has no effect.
		/// </summary>
		/// <param name="offset">The offset, in milliseconds.</param>
		public void BeginIn(int offset)
		{
		}

		/// <summary>
		/// Gets or sets the timeline parent timeline.
		/// </summary>
		public Timeline ParentTimeline
		{
			get { return _parentTimeline; } 
			set { _parentTimeline = value; }
		}

		/// <summary>
		/// Gets the timeline progress percentage complete.
		/// </summary>
		public double Progress 
		{ 
			get { return _progress; }
		}

		/// <summary>
		/// Gets or sets how many times to play the important timeline.
		/// </summary>
		public double RepeatCount 
		{
			get { return _repeatCount; } 
			set { _repeatCount = value; }
		}

		/// <summary>
		/// Gets or sets the restart value.
		/// </summary>
		public TimeRestart Restart 
		{
			get 
			{ 
				return _restart;
			} 
			set 
			{
				_restart = value;
			} 
		}

		/// <summary>
		/// Gets or sets the restart default setting. Absolutely essential to the timing model.
		/// Controls the default restart behavior for child Timeline objects.
		/// </summary>
		public TimeRestart RestartDefault 
		{
			get { return _restartDefault; } 
			set { _restartDefault = value; }
		}

		/// <summary>
		/// Disable the timing tree. Currently has no effect.
		/// </summary>
		public void Disable()
		{
		}

		/// <summary>
		/// Enable the timing tree.
		/// </summary>
		public void Enable()
		{
			if (objectList == null)
				return;
			
			// This recurses into every child, so a cycle in the child lists would recurse without
			// end.
			foreach (Timeline t in objectList)
			{
				t.Enable();
			}
		}

		/// <summary>
		/// Adds this instance to the specified timeline, and enables it.
		/// </summary>
		public void Enable(Timeline timeline)
		{
			// Add also sets ParentTimeline, so this assignment is repeated there. A null timeline
			// throws on the Add call after the parent is already set.
			ParentTimeline = timeline;
			// Nothing checks for duplicates. Enabling the same child twice under one parent lists
			// it twice, and a later Enable on the parent then visits it twice.
			timeline.Add(this);
			
			if (objectList == null)
				return;
			
			foreach (Timeline t in objectList)
			{
				t.Enable();
			}
		}

		/// <summary>
		/// Ends the Timeline at the specified offset. Currently has no effect.
		/// </summary>
		public void EndIn(int offset)
		{
		}

		/// <summary>
		/// Pauses the timeline. Currently has no effect.
		/// </summary>
		public void Pause()
		{
		}

		/// <summary>
		/// Gets or sets the declared Duration of the Timeline.
		/// </summary>
		public Time Duration 
		{
			get { return _duration; } 
			set { _duration = value; }
		}

		/// <summary>
		/// Gets or sets the total duration over which the Timeline is played.
		/// </summary>
		public Time RepeatDuration 
		{
			get { return _repeatDuration; } 
			set { _repeatDuration = value; }
		}

		/// <summary>
		/// Adds a child timeline object.
		/// </summary>
		internal int Add(Timeline childTimeline)
		{
			// The child list is created lazily, so a timeline with no children keeps it null.
			// Enable checks for that null.
			if (objectList == null)
				objectList = new ArrayList();

			childTimeline.ParentTimeline = this;
			// Returns the index the child was stored at, for example 0 for the first child added.
			return objectList.Add(childTimeline);
		}
	}

	/// <summary>
	/// Enumeration of the timing resync behaviors
	/// </summary>
	[Flags]
		public enum TimeRestart 
	{
		/// <summary>
		/// Not defined. Default behavior.
		/// </summary>
		Default 		= 0x0000,
		/// <summary>
		/// If there is a syncbase, set my starttime to the next time at which the syncbase reaches my old starttime
		/// </summary>
		WhenNotActive	= 0x0001,
		/// <summary>
		/// Always resync if my syncbase restarts
		/// </summary>
		Always 			= 0x0002,
		/// <summary>
		/// Never resync my starttime
		/// </summary>
		Never 			= 0x0004
	}

	/// <summary>
	/// Enumeration of the time fill values used by Timelines. Determines the
	/// behavior of a timeline when the timeline reaches its end.
	/// </summary>
	[Flags]
		public enum TimeFill 
	{
		/// <summary>
		/// Not defined. Use default behavior.
		/// </summary>
		Default = 0x0000,

		/// <summary>
		/// Freeze at the current value.
		/// </summary>
		Freeze 	= 0x0001,

		/// <summary>
		/// End at next endsync.
		/// </summary>
		EndSync = 0x0002,

		/// <summary>
		/// Not supported.
		/// </summary>
		Lingering = 0x0004,

		/// <summary>
		/// Keep running until the next StartOf.
		/// </summary>
		Restart = 0x0008, 

		/// <summary>
		/// Leave. Undefines the timeline behavior.
		/// </summary>
		Remove = 0x0016
	}

	/// <summary>
	/// Represents a proxy for a time sync point within a continuous space of time.
	/// This class contains references to the media time period between media time values.
	/// For example, video may be represented by many continuous frames of time, so synchronization markers
	/// perhaps on the beginning of a frame or on the end of a frame will mark the time period of a frame, per iteration.
	/// </summary>
	public class TimeSyncValue 
	{
		/// <summary>
		/// _syncBase always stays Begin, because nothing here ever changes it.
		/// </summary>
		private Time _offset;
		private TimeSyncBase _syncBase = TimeSyncBase.Begin;
		/// <summary>
		/// Each sync value creates its own new Timeline. That timeline is not attached to any
		/// parent or to Root.
		/// </summary>
		private Timeline syncTimeline = new Timeline();

		/// <summary>
		/// Constructs the TimeSyncValue.
		/// </summary>
		public TimeSyncValue(Time time)
		{
			_offset = time;
		}

		/// <summary>
		/// The offset from the syncbase time to this syncpoint. 
		/// This is because the child's timeline can be defined without a syncbase, but then it defaults to the beginning of the parent's time line. 
		/// If there is an offset from that beginning time, it is specified here.
		/// </summary>
		public Time Offset 
		{ 
			get { return _offset; }
		}

		public TimeSyncBase SyncBase 
		{
			get { return _syncBase; } 
		}

		public Timeline SyncTimeline 
		{
			get { return syncTimeline; } 
		}
	}
}

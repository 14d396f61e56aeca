using System;

namespace MSAvalon.Windows.Media.Animation
{
	/// <summary>
	/// Timing core for all animations. It works out progress from the wall-clock tick count rather
	/// than from any timeline.
	/// </summary>
	public abstract class Modifier : Changeable, IModifier, ITimingControl
	{	
		protected long _internalBegin;
		protected long _internalCurrentTime;
		private bool _usesBaseValue;		
		public bool AutoReverse;
		protected bool _isReversed;
		protected TimeSyncValue _begin;
		public int _currentRepeat;          
		protected Time _currentTime;
		protected Time _duration;
		private TimeSyncValue _end;
		private TimeFill _fill;
		private TimeFill _fillDefault;       
		private Time _repeatDuration;
		private TimeRestart _restart;
		private TimeRestart _restartDefault;
		private Timeline _timeline;
		private Timeline _parentTimeline;             
		protected double _progress;             
		private double _repeatCount;
		/// <summary>
		/// Elapsed time is measured in milliseconds, while Begin offset and Duration are multiplied
		/// by 1000, so they are read as seconds. Progress counts from the end of the Begin offset.
		/// </summary>
		public virtual object GetValue(object baseValue)
		{
			// Unspecified (-1) and Indefinite (-2) are no delay.
			long delay = 0;
			if(_begin != null && _begin.Offset.Value > 0)
				delay = _begin.Offset.Value * 1000;
			_internalCurrentTime = Environment.TickCount - _internalBegin - delay;
			// Before the Begin offset has passed, the base value is returned unchanged.
			if(_internalCurrentTime < 0)
				return baseValue;
			
			// Without a Duration the animation stays at its start.
			if(_duration.Value <= 0)
				return OnGetValue(baseValue);
			// For a Duration of 2 and 500 ms elapsed, progress is 0.25.
			_progress = (_internalCurrentTime / (double)(_duration.Value * 1000));
			// Past the end, the repeat count goes up, the direction flips if AutoReverse is set,
			// the clock restarts, and the method runs again from the start of the new cycle, which
			// follows at once: the Begin offset delays only the first.
			if(_progress > 1)
			{
				// A RepeatCount ends the animation at the end of its last cycle, where it stays;
				// with AutoReverse a cycle runs forward and back.
				if(_repeatCount > 0 && _currentRepeat + 1 >= _repeatCount * (AutoReverse ? 2 : 1))
				{
					_progress = (AutoReverse && _isReversed) ? 0 : 1;
					return OnGetValue(baseValue);
				}
				_currentRepeat += 1;
				if(AutoReverse)
					_isReversed = !_isReversed;
				_internalBegin = Environment.TickCount - delay;
				return GetValue(baseValue);
			}
			// On a reversed pass, progress runs from 1 down to 0.
			if(AutoReverse && _isReversed)
				_progress = 1 - _progress;
			return OnGetValue(baseValue);
		}
		
		/// <summary>
		/// Reads the timing attributes, their names upper-cased. Times are whole seconds, or
		/// "Indefinite"; FILL and RESTART take the names of TimeFill and TimeRestart.
		/// </summary>
		internal virtual bool LoadAttribute(object dp, string AttributeValue)
		{
			switch(dp.ToString())
			{
				case "BEGIN": _begin = new TimeSyncValue(new Time(AttributeValue));
					break;
				case "END": _end = new TimeSyncValue(new Time(AttributeValue));
					break;
				case "DURATION": _duration = new Time(AttributeValue);
					break;
				case "REPEATDURATION": _repeatDuration = new Time(AttributeValue);
					break;
				case "AUTOREVERSE": AutoReverse = Convert.ToBoolean(AttributeValue);
					break;
				case "REPEATCOUNT": _repeatCount = Convert.ToDouble(AttributeValue);
					break;
				case "FILL": _fill = (TimeFill)Enum.Parse(typeof(TimeFill), AttributeValue, true);
					break;
				case "RESTART": _restart = (TimeRestart)Enum.Parse(typeof(TimeRestart), AttributeValue, true);
					break;
				default: return false;
			}
			return true;
		}

		protected virtual object OnGetValue(object baseValue)
		{
			return null;
		}
		
		public bool UsesBaseValue
		{
			get 
            {
                return _usesBaseValue;
            }
		}

		public bool IsReversed
		{
			get 
            {
                return _isReversed;
            }
		}
		
		/// <summary>
		/// Restarts the clock at the current tick count.
		/// </summary>
		internal virtual void Reset()
		{			
			_internalBegin = Environment.TickCount;
		}
		public TimeSyncValue Begin
		{
			get 
            {
                return _begin;
            }
			set 
			{
				_begin = value;
			}
		}
		public int CurrentRepeat
		{
			get 
            {
                return _currentRepeat;
            }
		}
		public Time CurrentTime
		{
			get 
            {
                return _currentTime;
            }
		}
		public TimeSyncValue End
		{
			get 
            {
                return _end;
            }
			set 
			{
				_end = value;
			}
		}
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
		public TimeFill FillDefault
		{
			get 
            {
                return _fillDefault;
            }
			set 
			{
				_fillDefault = value;
			}
		}
		public void BeginIn(int offset)
		{
		}
		public Timeline ParentTimeline
		{
			get 
            {
                return _parentTimeline;
            }
			set 
			{
				_parentTimeline = value;
			}
		}
		
		public virtual void SetDefaultParentTimeline(Timeline defaultParentTimeline)
		{
			_parentTimeline = defaultParentTimeline;
		}
		
		public double Progress
		{
			get 
            {
                return _progress;
            }
		}
		public double RepeatCount
		{
			get 
            {
                return _repeatCount;
            }
			set 
			{
				_repeatCount = value;
			}
		}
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
		public TimeRestart RestartDefault
		{
			get 
            {
                return _restartDefault;
            }
			set 
			{
				_restartDefault = value;
			}
		}
		public Timeline Timeline
		{
			get 
            {
                return _timeline;
            }
		}
		public void Disable()
		{
		}
		public void Enable()
		{
		}
		public void Enable(Timeline timeline)
		{
		}
		public void EndIn(int offset)
		{
		}
		public void Pause()
		{
		}
		public Time Duration
		{
			get 
            {
                return _duration;
            }
			set 
			{
				_duration = value;
			}
		}
		public Time RepeatDuration
		{
			get 
            {
                return _repeatDuration;
            }
			set 
			{
				_repeatDuration = value;
			}
		}
	}	
}

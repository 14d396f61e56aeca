/*
 * Animates a color from From to To by interpolating each ARGB channel as a float, using the
 * progress kept by the Modifier base. Reset copies both colors into per-channel floats, so it has
 * to run after From and To are set and before GetValue is called. OnGetValue wraps the resulting
 * color in a SolidColorBrush.
 */
using System;
using System.Drawing;

namespace MSAvalon.Windows.Media.Animation
{
	public class ColorAnimation : ColorTimedModifier
	{
		#region Private
		private Color _from;
		private Color _to;        
		
		protected float _fromValueR = 0;
		protected float _toValueR = 0;
		protected float _newValueR = 0;
		protected float _fromValueG = 0;
		protected float _toValueG = 0;
		protected float _newValueG = 0;
		protected float _fromValueB = 0;
		protected float _toValueB = 0;
		protected float _newValueB = 0;
		protected float _fromValueA = 0;
		protected float _toValueA = 0;
		protected float _newValueA = 0;  
		#endregion

		public ColorAnimation() : base() {}
		
		#region Properties

		public Color From 
		{
			get { return _from; }
			set { _from = value; }
		}

		public Color To
		{
			get { return _to; }
			set { _to = value; }
		}
		#endregion
		/// <summary>
		/// base.Reset restarts the clock first, and then the channel copies are refreshed, so later
		/// changes to From or To take effect only on the next Reset.
		/// </summary>
		internal override void Reset()
		{
			base.Reset ();
			_fromValueR = Convert.ToSingle(_from.R);
			_fromValueG = Convert.ToSingle(_from.G);
			_fromValueB = Convert.ToSingle(_from.B);
			_fromValueA = Convert.ToSingle(_from.A);
			_toValueR = Convert.ToSingle(_to.R);
			_toValueG = Convert.ToSingle(_to.G);
			_toValueB = Convert.ToSingle(_to.B);
			_toValueA = Convert.ToSingle(_to.A);
		}

		/// <summary>
		/// baseValue is not used; the result depends only on the channel fields and _progress.
		/// </summary>
		public override Color GetValue(Color baseValue)
		{
			// Worked example for one channel: with a From red of 0, a To red of 200 and progress
			// 0.25, this gives 0 + 200 × 0.25 = 50. Convert.ToInt32 then rounds to the nearest
			// whole number.
			_newValueR = _fromValueR + (_toValueR - _fromValueR) * (float)_progress;
			_newValueG = _fromValueG + (_toValueG - _fromValueG) * (float)_progress;
			_newValueB = _fromValueB + (_toValueB - _fromValueB) * (float)_progress;
			_newValueA = _fromValueA + (_toValueA - _fromValueA) * (float)_progress;
			return Color.FromArgb(Convert.ToInt32(_newValueA), Convert.ToInt32(_newValueR), Convert.ToInt32(_newValueG), Convert.ToInt32(_newValueB));
		}
		
		/// <summary>
		/// GetValue ignores its argument, so passing _from has no effect on the result.
		/// </summary>
		protected override object OnGetValue(object baseValue)
		{
			return new SolidColorBrush(GetValue(_from));
		}
		
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			// The attribute names are matched upper-cased. Any name not matched here is passed to
			// the base, which handles the timing attributes.
			switch(dp.ToString())
			{
				case "FROM": _from = NORROTO.MiscGraphics.ColorFromString(AttributeValue, 1.0);
					break;
				case "TO": _to = NORROTO.MiscGraphics.ColorFromString(AttributeValue, 1.0);
					break;
				default: return base.LoadAttribute(dp, AttributeValue);
			}
			return true;
		}
	}
	
}

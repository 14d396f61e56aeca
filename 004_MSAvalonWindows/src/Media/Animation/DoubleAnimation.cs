/*
 * Linearly interpolates a double between From and To, using the base's progress. OnGetValue treats
 * a null base value as 0, although GetValue ignores the base value in any case.
 */
using System;

namespace MSAvalon.Windows.Media.Animation
{
	public class DoubleAnimation : DoubleTimedModifier
	{
		#region Private
		private double _from = 0;
		private double _to = 0;        
		#endregion

		public DoubleAnimation() : base() {}
		
		#region Properties

		public double From 
		{
			get { return _from; }
			set { _from = value; }
		}

		public double To
		{
			get { return _to; }
			set { _to = value; }
		}
		#endregion

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			switch(dp.ToString())
			{
				case "FROM": _from = Convert.ToDouble(AttributeValue);
					break;
				case "TO": _to = Convert.ToDouble(AttributeValue);
					break;
				default: return base.LoadAttribute(dp, AttributeValue);
			}
			return true;
		}
		
		protected override object OnGetValue(object baseValue)
		{
			if(baseValue == null)
				return GetValue(0);
			return GetValue((double)baseValue);
		}
		
		public override double GetValue(double baseValue)
		{
			// Worked example: with From 10, To 30 and progress 0.5, the range is 20 and the result
			// is 10 + 20 × 0.5 = 20. If To is less than From, the range is negative and the value
			// falls as progress rises.
			double totalRange = _to - _from;
			return  _from + (totalRange * _progress);
		}

		internal override void Reset()
		{
			// Unlike the base, this override does not read the tick count. It takes the start from
			// the parent timeline's Begin offset, so ParentTimeline and its Begin have to be set
			// before this is called.
			_internalBegin = ParentTimeline.Begin.Offset.Value;
		}
	}	
}

/*
 * Linearly interpolates a Length between From and To, using the base's progress. A null base value
 * is replaced with Length 0, and GetValue does not read the base value.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public class LengthAnimation : LengthTimedModifier
	{
		#region Private
		private Length _from;
		private Length _to;        
		#endregion

		#region Properties
		public Length From 
		{
			get { return _from; }
			set { _from = value; }
		}

		public Length To
		{
			get { return _to; }
			set { _to = value; }
		}
		#endregion

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			switch(dp.ToString())
			{
				case "FROM": _from = new Length(AttributeValue);
					break;
				case "TO": _to = new Length(AttributeValue);
					break;
				default: return base.LoadAttribute(dp, AttributeValue);
			}
			return true;
		}

		protected override object OnGetValue(object baseValue)
		{
			if(baseValue == null)
				return GetValue(new Length(0));
			return GetValue((Length)baseValue);
		}

		public override Length GetValue(Length baseValue)
		{
			// Worked example: with a From value of 5, a To value of 15 and progress 0.3, this
			// gives 5 + 10 × 0.3 = 8, returned as a new Length.
			double totalRange = (double)(_to.Value - _from.Value);
			return new Length(_from.Value + (totalRange * _progress));
		}
	}	
}

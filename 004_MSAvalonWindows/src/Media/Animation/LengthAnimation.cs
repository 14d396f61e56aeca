namespace MSAvalon.Windows.Media.Animation
{
	/// <summary>
	/// Interpolates the Length value linearly from From to To.
	/// </summary>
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
		protected override object OnGetValue(object baseValue)
		{
			if(baseValue == null)
				return GetValue(new Length(0));
			return GetValue((Length)baseValue);
		}

		/// <summary>
		/// baseValue is unused. For From 10, To 30 and progress 0.25, the result is Length 15.
		/// </summary>
		public override Length GetValue(Length baseValue)
		{
			double totalRange = (double)(_to.Value - _from.Value);
			return new Length(_from.Value + (totalRange * _progress));
		}
	}	
}

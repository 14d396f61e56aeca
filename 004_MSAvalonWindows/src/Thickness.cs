namespace MSAvalon.Windows
{
	public struct Thickness
	{
		public Length Left;
		public Length Top;
		public Length Bottom;
		public Length Right;

		/// <summary>
		/// The same length on every side.
		/// </summary>
		public Thickness(double uniformLength)
		{
			Left = Top = Bottom = Right = new Length(uniformLength);
		}

		/// <summary>
		/// "n" gives n on every side; "l,t,r,b" gives each side its own length.
		/// </summary>
		public Thickness(string lengths)
		{
			string[] parts = lengths.Split(',');
			Left = new Length(parts[0]);
			if (parts.Length < 4)
			{
				Top = Bottom = Right = Left;
			}
			else
			{
				Top = new Length(parts[1]);
				Right = new Length(parts[2]);
				Bottom = new Length(parts[3]);
			}
		}

		/// <summary>
		/// Compares only the numeric values, ignoring units and percentage flags.
		/// </summary>
		internal bool SameLength()
		{
			if(Top.Value == Left.Value && Bottom.Value == Left.Value && Right.Value == Left.Value)
				return true;
			return false;
		}
	}
}

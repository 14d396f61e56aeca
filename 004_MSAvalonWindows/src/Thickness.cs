namespace MSAvalon.Windows
{
	public struct Thickness
	{
		public Length Left;
		public Length Top;
		public Length Bottom;
		public Length Right;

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

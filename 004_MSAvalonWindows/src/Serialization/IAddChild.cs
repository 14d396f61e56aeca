namespace MSAvalon.Windows.Serialization
{
	/// <summary>
	/// A container that takes the child elements and the text read from markup.
	/// </summary>
	public interface IAddChild
	{
		void AddChild(object o);
		void AddText(string s);
	}
}

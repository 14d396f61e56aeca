namespace MSAvalon.Windows
{
	/// <summary>
	/// An element of the logical tree: containers tell a child its new parent through it.
	/// </summary>
	public interface ILogicalTreeNode
	{
		void OnNewParent(ILogicalTreeNode newParent);
		void OnParentChanged();
	}
}

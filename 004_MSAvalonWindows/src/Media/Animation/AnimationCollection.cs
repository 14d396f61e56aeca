/*
 * A list of Modifier objects stored in an ArrayList, so indexing, range errors and equality-based
 * Remove all follow ArrayList behavior.
 */
using System.Collections;

namespace MSAvalon.Windows.Media.Animation
{
	public abstract class AnimationCollection : Changeable
	{
		private ArrayList objectList = new ArrayList();
		public AnimationCollection() {}
		public int Add(Modifier value) 
		{
			return objectList.Add(value);
		}
		public void Clear() 
		{
			objectList.Clear();
		}
		public int Count 
		{
			get 
			{
				return objectList.Count;
			}
		}
		public Modifier this[int Value] 
		{
			get 
			{
				// The "as" cast yields null for a slot that holds a null Modifier instead of
				// throwing.
				return objectList[Value] as Modifier;
			}
			set 
			{
				objectList[Value] = value;
			}
		}
		public void Insert(int index, Modifier value) 
		{
			objectList.Insert(index, value);
		}
		public void Remove(Modifier value) 
		{
			objectList.Remove(value);
		}
		public void RemoveAt(int index) 
		{
			objectList.RemoveAt(index);
		}
	}
}

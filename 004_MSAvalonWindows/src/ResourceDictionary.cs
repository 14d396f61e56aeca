/*
 * Wraps a Hashtable as a key/value store, passing lookups, removal, enumeration and counts
 * straight through to it.
 */
using System;
using System.Collections;

namespace MSAvalon.Windows
{
	public class ResourceDictionary
	{
		private Hashtable hashTable = new Hashtable();

		public ResourceDictionary()
		{
		}

		public IDictionaryEnumerator GetEnumerator()
		{
			return hashTable.GetEnumerator();
		}

		/// <summary>
		/// Unlike Hashtable.Add, adding a key that already exists replaces its value instead of
		/// throwing, the same as assigning through the indexer.
		/// </summary>
		public void Add(object key, object value)
		{
			if(hashTable.Contains(key))
				hashTable[key] = value;
			else
				hashTable.Add(key, value);
		}

		public void Clear()
		{
			hashTable.Clear();
		}

		public bool Contains(object key)
		{
			return hashTable.Contains(key);
		}

		public bool ContainsKey(object key)
		{
			return hashTable.ContainsKey(key);
		}

		public bool ContainsValue(object value)
		{
			return hashTable.ContainsValue(value);
		}

		public void Remove(object key)
		{
			hashTable.Remove(key);
		}

		public ICollection Keys
		{
			get { return hashTable.Keys; }
		}

		public ICollection Values
		{
			get { return hashTable.Values; }
		}

		public int Count
		{
			get { return hashTable.Count; }
		}

		public object this[object key]
		{
			// Reading a key that is not present returns null rather than throwing.
			get { return hashTable[key]; }
			set { hashTable[key] = value; }
		}
	}
}

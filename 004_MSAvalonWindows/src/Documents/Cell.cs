/*
 * Cell is a table cell whose content comes from the children it receives as a TextElement.
 * CellCollection is a typed list over an ArrayList; Row.Cells exposes it and Table reads it by
 * index. Add returns the new index, and Remove of an absent cell does nothing. RemoveAt and the
 * indexer throw for an index outside 0 to Count − 1.
 */
using System.Collections;

using MSAvalon.Windows;
using MSAvalon.Windows.Serialization;

using MSAvalon.Windows.Media;
using NORROTO;
using MSAvalon.Windows.Controls;

namespace MSAvalon.Windows.Documents
{
    public class Cell : TextElement
    {
        public Cell()
        {
        }
    }

    public sealed class CellCollection
    {
        public CellCollection()
        {
            objectList = new ArrayList();
        }

        public int Add(Cell value)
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

        public Cell this[int Value]
        {
            get
            {
                return (Cell)objectList[Value];
            }
            set
            {
                objectList[Value] = value;
            }
        }

        public void Insert(int index, Cell value)
        {
            objectList.Insert(index, value);
        }

        public void Remove(Cell value)
        {
            objectList.Remove(value);
        }

        public void RemoveAt(int index)
        {
            objectList.RemoveAt(index);
        }

        ArrayList objectList;
    }
}

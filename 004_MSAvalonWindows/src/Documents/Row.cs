/*
 * Row is a table row: markup can set its HEIGHT and BACKGROUND, and its Cells collection holds the
 * cells that Table measures and draws. Table writes each measured row height back into
 * HeightProperty while drawing, so Height reads the last laid-out value unless it is set again.
 * RowCollection is the typed list that RowGroup.Rows uses.
 */
using System.Collections;

using MSAvalon.Windows;
using MSAvalon.Windows.Serialization;

using MSAvalon.Windows.Media;
using NORROTO;
using MSAvalon.Windows.Controls;

namespace MSAvalon.Windows.Documents
{
    public class Row : FrameworkElement, IAddChild
    {
        public Row() : base()
        {                   
        }

        /// <summary>
        /// Both names resolve to the properties declared in this class, which are the same ones the
        /// Height override and Table.DrawXAML use.
        /// </summary>
        internal override DependencyProperty DependencyPropertyFromString(string DepName)
        {
            switch (DepName)
            {
                case "HEIGHT":
                    return HeightProperty;
                case "BACKGROUND":
                    return BackgroundProperty;
                default:
                    break;
            }
            return base.DependencyPropertyFromString(DepName);
        }

        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            if (dp == BackgroundProperty)
            {
                // A known color name is tried first. Any other text is handed to the
                // SolidColorBrush string constructor.
                Brush objSB = Brushes.SolidColorBrushFromName(AttributeValue);
                if (objSB == null)
                    objSB = new SolidColorBrush(AttributeValue);
                SetValue(dp, objSB);
            }
            else
            {
                // Every other property, including HEIGHT, is parsed by the base class.
                base.LoadAttribute(dp, AttributeValue);
            }
            return true;
        }

        public static DependencyProperty HeightProperty = new DependencyProperty("HEIGHT");
        public static DependencyProperty BackgroundProperty = new DependencyProperty("BACKGROUND");

        public Brush Background
        {
            get
            {
                return (GetValue(BackgroundProperty) as Brush);
            }
            set
            {
                SetValue(BackgroundProperty, value);
            }
        }

        public override Length Height
        {
            get
            {
                // Reads the HeightProperty declared in this class, which is the one Table.DrawXAML
                // writes after measuring.
                return GetLengthValue(HeightProperty);
            }
            set
            {
                SetValue(HeightProperty, value);
            }
        }

        /// <summary>
        /// Cells is filled only through the collection itself. AddChild puts objects in the child
        /// list, not here, and Table reads only Cells.
        /// </summary>
        private CellCollection _cells = new CellCollection();
        public CellCollection Cells
        {
            get
            {
                return _cells;
            }
        }

        #region IAddChild
        // Always allow StringOrObject's
        public void AddChild(object o)
        {
            // A FrameworkElement child is told its new parent before it is stored; any other
            // object is stored as it is.
            FrameworkElement fe = o as FrameworkElement;
            if (fe != null)
            {
                fe.OnNewParent(this);
            }
            _children.Add(o);
        }
     
        public void AddText(string s)
        {
        }
        #endregion     

    }

    /// <summary>
    /// The same typed wrapper as CellCollection, holding Row objects.
    /// </summary>
    public sealed class RowCollection
    {
        public RowCollection()
        {
            objectList = new ArrayList();
        }

        public int Add(Row value)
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

        public Row this[int Value]
        {
            get
            {
                return (Row)objectList[Value];
            }
            set
            {
                objectList[Value] = value;
            }
        }

        public void Insert(int index, Row value)
        {
            objectList.Insert(index, value);
        }

        public void Remove(Row value)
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

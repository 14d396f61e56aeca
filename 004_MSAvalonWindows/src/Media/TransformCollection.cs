/*
 * A composite transform that keeps an ordered list of child transforms. Point mapping, Graphics
 * application, Reset and serialization are all forwarded to each child in list order, and the
 * class also offers list-style editing.
 */
using System.Drawing;
using System.Collections;
using System.Xml;

namespace MSAvalon.Windows.Media
{
	public sealed class TransformCollection : Transform
	{
		/// <summary>
		/// Items are stored as object. The public members accept Transform and cast back with as.
		/// </summary>
		private System.Collections.ArrayList objectList;

		public TransformCollection() : base()
		{
			this.objectList = new System.Collections.ArrayList();
		}
		
		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{
			base.LoadAttribute(dp, AttributeValue);		
			return true;
		}

		internal override System.Drawing.PointF ApplyTransform(float x, float y)
		{
			PointF _pt = new PointF(x, y);
			// Each child maps the point produced by the previous child, so with children A then B
			// the result is B applied to A's output. An empty list returns the point unchanged.
			for (int i=0; i<this.objectList.Count; i++)
			{
				Transform t = this.objectList[i] as Transform;
				_pt = t.ApplyTransform(_pt.X, _pt.Y);
			}			

			return _pt;
		}
		
		/// <summary>
		/// With more than one child, each child's matrix is put before the Graphics transform in
		/// turn, as a single child applies itself, so the last child acts on the points first.
		/// </summary>
		internal override void ApplyTransform(Graphics g )
		{
			// Graphics.Transform returns a copy, so the running matrix has to be assigned back
			// after each prepend to take effect. An empty list leaves g untouched.
			System.Drawing.Drawing2D.Matrix original = g.Transform;
			for (int i=0; i<this.objectList.Count; i++)
			{
				Transform t = this.objectList[i] as Transform;
				System.Drawing.Drawing2D.Matrix m = t.Matrix.CreateDrawingMatrix();
				if (objectList.Count>1)
				{
					original.Multiply(m, System.Drawing.Drawing2D.MatrixOrder.Prepend);
					g.Transform = original;
				}
				else
				{
					// A lone child applies itself to g directly.
					t.ApplyTransform(g);
				}

			}
		}
		/// <summary>
		/// ArrayList.Add returns the zero-based index of the new item.
		/// </summary>
		public int Add(MSAvalon.Windows.Media.Transform value)
		{
			return this.objectList.Add(value);
		}

		public void Clear()
		{
			this.objectList.Clear();
		}

		public int Count
		{
			get
			{
				return this.objectList.Count;
			}
		}

		/// <summary>
		/// An index outside 0 to Count minus 1 throws ArgumentOutOfRangeException from ArrayList.
		/// </summary>
		public MSAvalon.Windows.Media.Transform this[int Value]
		{
			get
			{
				return this.objectList[Value] as MSAvalon.Windows.Media.Transform;
			}
		   set
			{
				this.objectList[Value] = value;
			}
		}
		public void Insert(int index, MSAvalon.Windows.Media.Transform value)
		{
			this.objectList.Insert(index, value);
		}
		public void Remove(MSAvalon.Windows.Media.Transform value)
		{
			this.objectList.Remove(value);
		}
		public void RemoveAt(int index)
		{
			this.objectList.RemoveAt(index);
		}

		private void value_Changed(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Reset is forwarded to each child in order.
		/// </summary>
		internal override void Reset()
		{
			for (int i=0; i<this.objectList.Count; i++)
			{
				(this.objectList[i] as Transform).Reset();
			}
		}

		internal override void AddXmlAttributes(System.Xml.XmlElement thisElement) 
		{
			base.AddXmlAttributes(thisElement);	

			// Each child writes its own element under this collection's element, in list order.
			for (int i=0; i<this.objectList.Count; i++)
			{
				Transform t = this.objectList[i] as Transform;
				t.Serialize(thisElement);
			}

		}		

			
	}
}

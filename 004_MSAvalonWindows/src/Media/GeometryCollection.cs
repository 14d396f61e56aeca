/*
 * Groups child geometries in a list and builds its own GraphicsPath by appending each child's
 * path. List methods pass straight through to the ArrayList; Reset is forwarded to every child,
 * UpdateGraphicsPath copies their paths, and Serialize writes one element holding each child's
 * serialized form.
 */
using System;
using System.Xml;
using System.Collections;
using MSAvalon.Windows.Media.Animation;
namespace MSAvalon.Windows.Media
{
	/// <summary>
	/// Summary description for GeometryCollection.
	/// </summary>
	public class GeometryCollection:Geometry
	{
		private System.Collections.ArrayList objectList;
		public GeometryCollection():base()
		{
			objectList = new ArrayList();
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			base.LoadAttribute (dp, AttributeValue);
			return true;
		}
		public int Add
		(
			Geometry value
		)
		{
			return objectList.Add(value);
		}
 
 
		public void Clear
		()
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
 
		public Geometry this[int Value] 
		{
			get
			{
				return objectList[Value] as Geometry;
			}
			set
			{
				objectList[Value]=value;
			}
		}

		public void Insert
		(
			int index, Geometry value
		)
		{
			objectList.Insert(index, value);
		}

		public void Remove
		(
			Geometry value
		)
		{
			objectList.Remove(value);
		}
 
		public void RemoveAt
		(
			int index
		)
		{
			objectList.RemoveAt(index);
		}

		private void value_Changed(object sender, System.EventArgs e)
		{
		}
		internal override void UpdateGraphicsPath()
		{
			//copy points from all objects into this path
			graphicsPath.Reset();
			// Passing false to AddPath keeps each child's figures unconnected to the previous
			// ones; every entry must be non-null here, and the copy reflects the children's paths
			// as they are when this runs.
			for(int i=0; i<objectList.Count; i++)
				graphicsPath.AddPath((objectList[i] as Geometry).graphicsPath, false);
		}

		internal override void Reset()
		{
			// Only the children are rebuilt; this collection's own path changes only when
			// UpdateGraphicsPath runs afterwards.
			for(int i=0; i<objectList.Count; i++)
				(objectList[i] as Geometry).Reset();
		}
		internal override void Serialize(XmlNode parentNode)
		{
			XmlElement ThisElement = AddXmlElement(Name, parentNode);
			for(int i=0; i<objectList.Count; i++)
			{
				Geometry cc = objectList[i] as Geometry;
				// Null entries, which Add and Insert accept, are skipped rather than written.
				if (cc != null)
					cc.Serialize(ThisElement);
			}
		}
	}
}

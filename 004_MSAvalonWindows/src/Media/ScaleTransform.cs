/*
 * A scale transform with separate X and Y factors that default to 1.0, meaning no scaling. Any
 * change builds a scaling matrix for the base Recalculate, and both factors are written as
 * attributes.
 */
using System.Xml;

namespace MSAvalon.Windows.Media
{
	public sealed class ScaleTransform : Transform
	{
		private double _ScaleX = 1.0;
		private double _ScaleY = 1.0;

		public ScaleTransform() : base(){}

		public double ScaleX {get {return _ScaleX;} set {_ScaleX = value ; this.Recalculate();}}
		public double ScaleY {get {return _ScaleY;} set {_ScaleY = value ; this.Recalculate();}}

		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{
			switch(dp.ToString()) 
			{
				case "SCALEX":
					this.ScaleX = System.Convert.ToDouble(AttributeValue);
					// Besides the rebuild done by the setter, the factor is written straight into
					// M11 of _value, or into M22 for SCALEY.
					this._value.M11 = this.ScaleX;
					break;
				case "SCALEY":
					this.ScaleY = System.Convert.ToDouble(AttributeValue);
					this._value.M22 = this.ScaleY;
					break;
				default:
					base.LoadAttribute(dp, AttributeValue);
					break;
			}
			// This runs for every key, including those handled by the base.
			this.Recalculate();
			return true;
		}

		private void Recalculate()
		{
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
			// For example, ScaleX 2 and ScaleY 0.5 map (4,4) to (8,2).
			matrix.Scale((float)this._ScaleX, (float)this._ScaleY);
			base.Recalculate(matrix);
		}

		internal override void AddXmlAttributes(System.Xml.XmlElement thisElement) 
		{
			base.AddXmlAttributes(thisElement);	
			// The factors are formatted with ToString in the current culture.
			AddAttribute(thisElement, "ScaleX", this._ScaleX.ToString());
			AddAttribute(thisElement, "ScaleY", this._ScaleY.ToString());
		}
	}
}

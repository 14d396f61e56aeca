/*
 * A translation transform that offsets by X and Y. It builds a translation matrix for the base
 * whenever either value changes or an attribute loads, and it writes both offsets as attributes.
 */
using System.Drawing.Drawing2D;
using System.Xml;

using NORROTO;

namespace MSAvalon.Windows.Media
{
	public sealed class TranslateTransform : Transform
	{
		private double _X = 0.0;
		private double _Y = 0.0;


		public TranslateTransform() : base(){}

		public double X {get {return _X;} set {_X = value; this.Recalculate();}}
		public double Y {get {return _Y;} set {_Y = value; this.Recalculate();}}

		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{		
			switch(dp.ToString()) 
			{
				case "X":
					// The property setter already rebuilds the matrix. The rebuild after the
					// switch also covers keys handled by the base.
					this.X = System.Convert.ToDouble(AttributeValue);
					break;
				case "Y":
					this.Y = System.Convert.ToDouble(AttributeValue);
					break;
				default:
					base.LoadAttribute(dp, AttributeValue);
					break;
			}
			this.Recalculate();
			return true;
		}

		private void Recalculate()
		{
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
			// For example, X 3 and Y -2 map (1,1) to (4,-1).
			matrix.Translate((float)this._X, (float)this._Y);
			base.Recalculate(matrix);
		}
	
		internal override void AddXmlAttributes(System.Xml.XmlElement thisElement) 
		{
			base.AddXmlAttributes(thisElement);	
			AddAttribute(thisElement, "X", this._X.ToString());
			AddAttribute(thisElement, "Y", this._Y.ToString());
		}
	}
}

/*
 * A solid brush holding one System.Drawing.Color, which can be set from a name string, a Color
 * value or a COLOR attribute. String forms go through MiscGraphics.ColorFromString with 1.0 as its
 * second argument.
 */
using System.Drawing;
using MSAvalon.Windows;

using NORROTO;


namespace MSAvalon.Windows.Media
{
	/// <summary>
	/// Specifies a solid color brush.
	/// </summary>
	public class SolidColorBrush : Brush
	{
		/// <summary>
		/// The parameterless constructor leaves this as default(Color), which is Color.Empty.
		/// </summary>
		protected System.Drawing.Color _color;
	
		public SolidColorBrush() : base(){}

		public SolidColorBrush(string colorName) : base()
		{
			_color = MiscGraphics.ColorFromString(colorName, 1.0);
		}
		public SolidColorBrush(System.Drawing.Color color) : base()
		{
			_color = color;
		}

		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{
			// Only the exact upper-case key COLOR is handled here, and other keys go to the base.
			switch(dp.ToString()) 
			{
				case "COLOR":
					this._color = MiscGraphics.ColorFromString(AttributeValue, 1.0);
					break;
				default:
					base.LoadAttribute(dp, AttributeValue);
					break;
			}
			return true;
		}

		public System.Drawing.Color Color
		{
			get {return this._color;} 
			set {this._color = value;}
		}
	}
}

/*
 * Draws a Button itself as a rounded rectangle that is filled and outlined only while the mouse is
 * over it, with an image at the left and the text toward the right. Init runs once, on the first
 * paint, to build the outline path from the control size and corner radii and to derive the colors
 * from SystemColors.Control. The mouse and focus overrides only update the hover flag and fill
 * color and call Invalidate, so OnPaint redraws from that state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
   
namespace SVGBrowser
{
	public class PictureBoxButton : System.Windows.Forms.Button 
	{
		Color colorDark;
		Color colorLight;
		Color colorButtonFill;
		SolidBrush _fillBrush = null;
		Pen _borderPen = null;

		GraphicsPath GraphicsPathObject = new GraphicsPath();
		Region region = null;
		RectangleF rect = new RectangleF();
		bool _mouseInControl = false;
		bool _bInit = false;

		/// <summary>
		/// These are the corner radii, and Init may shrink them to fit the control.
		/// </summary>
		float Rx=5;
		float Ry=5;
		float X=0;
		float Y=0;

		public PictureBoxButton()
		{
		}

		/// <summary>
		/// Runs only once, so the path keeps the size from the first paint. Each radius is clamped
		/// to half the side, so width 8 turns Rx 5 into 4. For a 100x30 control with radius 5, the
		/// top edge runs from (5,0) to (95,0), and the 270-degree arc box starts at (90,0) with
		/// size 10x10. Each later arc and line is placed from GetLastPoint, so the order of these
		/// calls matters.
		/// </summary>
		private void Init()
		{
			if(Rx==0)
				Rx=Ry;
			if(Ry==0)
				Ry=Rx;
			GraphicsPathObject.FillMode = FillMode.Alternate;
			if(Rx*2 > rect.Width)
				Rx = rect.Width/2;
			if(Ry*2 > rect.Height)
				Ry = rect.Height/2;
			GraphicsPathObject.AddLine(X+Rx,Y,X+rect.Width - Rx,Y);
			GraphicsPathObject.AddArc(GraphicsPathObject.GetLastPoint().X - Rx, GraphicsPathObject.GetLastPoint().Y, Rx * 2, Ry*2, 270, 90);
			GraphicsPathObject.AddLine(GraphicsPathObject.GetLastPoint().X, GraphicsPathObject.GetLastPoint().Y, X+ rect.Width, Y+ rect.Height - Ry);
			GraphicsPathObject.AddArc(GraphicsPathObject.GetLastPoint().X - Rx*2, GraphicsPathObject.GetLastPoint().Y - Ry,Rx*2, Ry * 2, 0, 90);
			GraphicsPathObject.AddLine(GraphicsPathObject.GetLastPoint().X, GraphicsPathObject.GetLastPoint().Y, X+Rx, Y + rect.Height);
			GraphicsPathObject.AddArc(GraphicsPathObject.GetLastPoint().X - Rx, GraphicsPathObject.GetLastPoint().Y - Ry*2, Rx * 2, Ry * 2, 90, 90);
			GraphicsPathObject.AddLine(GraphicsPathObject.GetLastPoint().X, GraphicsPathObject.GetLastPoint().Y, X, Y+Ry);
			GraphicsPathObject.AddArc(GraphicsPathObject.GetLastPoint().X, GraphicsPathObject.GetLastPoint().Y - Ry, Rx * 2, Ry * 2, 180, 90);
			region = new Region(GraphicsPathObject);

			Color backColor = SystemColors.Control;
			// The dark color is half of each Control channel at alpha 50, so channel 200 becomes
			// 100.
			colorDark = Color.FromArgb(50,backColor.R/2,backColor.G/2,backColor.B/2);
			_borderPen = new Pen(colorDark,1);
			// The light color sits halfway to white with integer halving, so channel 200 gives 200
			// + 27 = 227.
			float Rdiff = SystemColors.Control.R+(255-SystemColors.Control.R)/2;
			float Gdiff = SystemColors.Control.G+(255-SystemColors.Control.G)/2;
			float Bdiff = SystemColors.Control.B+(255-SystemColors.Control.B)/2;
			colorLight = Color.FromArgb((int)Rdiff,(int)Gdiff,(int)Bdiff);
			colorButtonFill = colorLight;
			_bInit = true;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			rect.X=0;
			rect.Y=0;
			// This is reset on every paint, so the text and image placement follow the current
			// size.
			rect.Width = this.Width;rect.Height=this.Height;
			Graphics g  = pe.Graphics;
			if(!_bInit)
				Init();

			
			_fillBrush = new SolidBrush(colorButtonFill);
			g.Clear(SystemColors.Control);
			g.Clear(SystemColors.Control);
			// On hover, the fill and outline are drawn, plus three bottom lines offset by 2, 1 and
			// 0 pixels as a shadow.
			if(_mouseInControl)
			{
				g.FillPath(_fillBrush,GraphicsPathObject);
				g.DrawPath(_borderPen,GraphicsPathObject);
				g.DrawLine(_borderPen,rect.X + Rx - 2,rect.Y + rect.Height - 2,rect.X + rect.Width,rect.Y +rect.Height - 2);
				g.DrawLine(_borderPen,rect.X + Rx - 1,rect.Y + rect.Height -1,rect.X + rect.Width,rect.Y +rect.Height -1);
				g.DrawLine(Pens.DarkGray,rect.X + Rx,rect.Y + rect.Height,rect.X + rect.Width,rect.Y +rect.Height);
			}
			if(this.Image!=null)
			{
				// An image shorter than the control is centered vertically at x 5 and drawn 4
				// pixels smaller. For height 30 and a 16-pixel image, that gives y 7 and size
				// 12x12. Otherwise the image is scaled to a square of height minus 4.
				if(this.Image.Height<rect.Height)
					g.DrawImage(this.Image,5,rect.Height/2-Image.Height/2,Image.Width-4,Image.Height-4);
				else
					g.DrawImage(this.Image,5,2,rect.Height-4,rect.Height-4);
			}
			float textWidth = g.MeasureString(this.Text,this.Font).Width;
			// The text starts near mid-width, or earlier if it would overflow. With width 100 and
			// text width 60, min(52.6, 40) gives 40.
			float xPos = Math.Min(rect.X + rect.Width/1.9f,(float)rect.X + rect.Width - textWidth );
			g.DrawString(this.Text,this.Font,Brushes.Black,xPos,rect.Y + rect.Height*0.333f);
		}



		protected override void OnLostFocus(EventArgs e)
		{
			this.Invalidate();
			base.OnLostFocus (e);
		}

		protected override void OnEnter(EventArgs e)
		{
			_mouseInControl=false;
			this.Invalidate();
			base.OnEnter (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			_mouseInControl=true;
			colorButtonFill = colorLight;
			this.Invalidate();
			base.OnMouseMove (e);
		}

		protected override void OnMouseLeave(EventArgs eventargs)
		{
			_mouseInControl=false;
			this.Invalidate();
			base.OnMouseLeave (eventargs);
		}
		protected override void OnMouseHover(EventArgs e)
		{
			_mouseInControl=true;
			this.Invalidate();
			base.OnMouseHover (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			colorButtonFill = colorDark;
			this.Invalidate();
			base.OnMouseDown (e);
		}

		/// <summary>
		/// The fill stays dark after release until the next mouse move resets it to the light
		/// color.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.Invalidate();
			base.OnMouseUp (e);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);
		}

	}
}

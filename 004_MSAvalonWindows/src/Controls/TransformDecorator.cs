/*
 * A container that applies a transform list from a TRANSFORM attribute around the drawing of its
 * children. LoadValuesFromTransform turns text such as translate(10,20) scale(2) into a
 * TransformCollection stored in Transform. DrawXAML applies it to the graphics state and draws
 * each child at its Canvas offset inside that transformed space. AddXmlAttributes writes the
 * transform back out as a property element.
 */
namespace MSAvalon.Windows.Controls
{
	using MSAvalon.Windows;
	using MSAvalon.Windows.Media;

	using System;

	public class TransformDecorator : Decorator
	{
		/// <summary>
		/// Set only by a fully successful parse; null means the children are drawn untransformed.
		/// </summary>
		public MSAvalon.Windows.Media.Transform Transform;

		public TransformDecorator()
		{
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			// The property is matched by its string form, not by reference.
			if (dp.ToString() == "TRANSFORM")
			{
				this.LoadValuesFromTransform(AttributeValue);
			}
			else
			{
				base.LoadAttribute(dp, AttributeValue);
			}
			return true;
		}

		/// <summary>
		/// Resets the decorator and then each child, so each child's own Reset runs as well.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			System.Collections.IEnumerator children = this.Children;
			children.Reset();
			while (children.MoveNext())
			{
				FrameworkElement lc = children.Current as FrameworkElement;
				lc.Reset();
			}
		}

		/// <summary>
		/// Each entry is a name at the very start of a segment, followed by its numbers separated
		/// by spaces or commas. For example, translate(10,20) scale(2) splits on ) into
		/// translate(10,20, then scale(2, then an empty tail that is skipped, giving a translate of
		/// 10,20 and a scale of 2,2. Any unknown name or wrong count returns false and leaves
		/// Transform as it was. Text that is not a number makes Convert.ToSingle throw.
		/// </summary>
		protected bool LoadValuesFromTransform(string styleString)
		{
			MSAvalon.Windows.Media.TransformCollection myTransforms = new MSAvalon.Windows.Media.TransformCollection();
			string[] parts = styleString.Split(')');
			bool skewXaxis = false;
			foreach (string part in parts)
			{
				if (part.Trim().Length == 0)
					continue;
				MSAvalon.Windows.Media.Transform t = null;
				skewXaxis = false;
				string stringToTrim = part.Trim();
				// Names must start the segment exactly and are case-sensitive, so a segment such
				// as Translate(5) fails the whole parse.
				int idx = stringToTrim.IndexOf("translate");
				if (idx == 0)
				{
					idx += "translate".Length;
					t = new MSAvalon.Windows.Media.TranslateTransform();
				}
				else
				{
					idx = stringToTrim.IndexOf("scale");
					if (idx == 0)
					{
						idx += "scale".Length;
						t = new MSAvalon.Windows.Media.ScaleTransform();
					}
					else
					{
						idx = stringToTrim.IndexOf("rotate");
						if (idx == 0)
						{
							idx += "rotate".Length;
							t = new MSAvalon.Windows.Media.RotateTransform();
						}
						else
						{
							idx = stringToTrim.IndexOf("skewX");
							if (idx == 0)
							{
								skewXaxis = true;
								idx += "skewX".Length;
								t = new MSAvalon.Windows.Media.SkewTransform();
							}
							else
							{
								idx = stringToTrim.IndexOf("skewY");
								if (idx == 0)
								{
									idx += "skewY".Length;
									t = new MSAvalon.Windows.Media.SkewTransform();
								}
								else
								{
									idx = stringToTrim.IndexOf("matrix");
									if (idx == 0)
									{
										idx += "matrix".Length;
										t = new MSAvalon.Windows.Media.MatrixTransform();
									}
									else
									{
										return false;
									}
								}
							}
						}
					}

				}


				// Strips the name, turns commas into spaces, drops the opening parenthesis and
				// splits on spaces. Empty pieces from repeated separators are skipped, so 10, 20
				// gives two values.
				string str = stringToTrim.Substring(idx);
				stringToTrim = str.Replace(",", " ");

				str = stringToTrim.Replace("(", "");
				stringToTrim = str.Trim();

				string[] valuesString = stringToTrim.Split(' ');
				System.Collections.Specialized.StringCollection sc =
					new System.Collections.Specialized.StringCollection();
				foreach (string s in valuesString)
				{
					if (s.Length == 0)
						continue;
					sc.Add(s);
				}
				// One value moves along x only; two values give x and y.
				if (t is MSAvalon.Windows.Media.TranslateTransform)
				{
					MSAvalon.Windows.Media.TranslateTransform tt = t as MSAvalon.Windows.Media.TranslateTransform;
					if (sc.Count == 0)
						return false;

					float x = Convert.ToSingle(sc[0]);
					float y = 0;
					if (sc.Count == 2)
						y = Convert.ToSingle(sc[1]);
					else if (sc.Count > 2)
						return false;
					tt.X = x;
					tt.Y = y;
				}
				// A single factor scales both axes equally.
				if (t is MSAvalon.Windows.Media.ScaleTransform)
				{
					MSAvalon.Windows.Media.ScaleTransform st = t as MSAvalon.Windows.Media.ScaleTransform;
					if (sc.Count == 0)
						return false;

					float x = Convert.ToSingle(sc[0]);
					float y = x;
					if (sc.Count == 2)
						y = Convert.ToSingle(sc[1]);
					if (sc.Count > 2)
						return false;
					st.ScaleX = x;
					st.ScaleY = y;
				}
				// The angle comes first, then an optional centre; with two values only the
				// centre's x is set and y stays 0.
				if (t is MSAvalon.Windows.Media.RotateTransform)
				{
					MSAvalon.Windows.Media.RotateTransform rt = t as MSAvalon.Windows.Media.RotateTransform;
					if (sc.Count == 0)
						return false;

					float angle = Convert.ToSingle(sc[0]);
					float x = 0;
					float y = 0;
					if (sc.Count > 1)
						x = Convert.ToSingle(sc[1]);
					if (sc.Count == 3)
						y = Convert.ToSingle(sc[2]);
					if (sc.Count > 3)
						return false;

					rt.Angle = angle;
					rt.Center = new Point(x, y);
				}
				// One to six values are accepted, but only the first is read, as the x or y skew
				// angle depending on the name.
				if (t is MSAvalon.Windows.Media.SkewTransform)
				{
					MSAvalon.Windows.Media.SkewTransform mt = t as MSAvalon.Windows.Media.SkewTransform;
					if (sc.Count == 0)
						return false;
					if (sc.Count > 6)
						return false;
					if (skewXaxis == true)
					{
						mt.AngleX = Convert.ToSingle(sc[0]);
						mt.AngleY = 0;
					}
					else
					{
						mt.AngleY = Convert.ToSingle(sc[0]);
						mt.AngleX = 0;
					}
				}
				// Exactly six values are required, passed in order to the MatrixTransform
				// constructor.
				if (t is MSAvalon.Windows.Media.MatrixTransform)
				{
					MSAvalon.Windows.Media.MatrixTransform mt = t as MSAvalon.Windows.Media.MatrixTransform;
					if (sc.Count != 6)
						return false;
					mt = new MSAvalon.Windows.Media.MatrixTransform(
						Convert.ToSingle(sc[0]), Convert.ToSingle(sc[1]), Convert.ToSingle(sc[2]),
						Convert.ToSingle(sc[3]), Convert.ToSingle(sc[4]), Convert.ToSingle(sc[5]));
					t = mt;
					if (sc.Count > 6)
						return false;
				}

				myTransforms.Add(t);
			}
			this.Transform = myTransforms;
			return true;
		}

		internal override bool DrawXAML(System.Drawing.Graphics g)
		{
			// The outer save undoes the decorator's transform after all children are drawn.
			System.Drawing.Drawing2D.GraphicsState gs = g.Save();
			if (this.Transform != null)
			{
				this.Transform.ApplyTransform(g);
			}

			System.Collections.IEnumerator children = this.Children;
			children.Reset();
			while (children.MoveNext())
			{
				FrameworkElement lc = children.Current as FrameworkElement;

				// Every child is measured and arranged with the decorator's own bounding-box size.
				Size size = new Size(this._bbox.Width, this._bbox.Height);
				double left = lc.GetDoubleValue(Canvas.LeftProperty);
				double top = lc.GetDoubleValue(Canvas.TopProperty);
				System.Drawing.Drawing2D.GraphicsState childState = g.Save();
				// Graphics.Transform returns a copy, so the product is assigned back. Multiply
				// prepends by default, so the Canvas offset is taken in the transformed space:
				// under scale(2), a child at Left 10 lands 20 units across. Restoring childState
				// afterwards keeps the offsets from adding up from one child to the next.
				System.Drawing.Drawing2D.Matrix m = g.Transform;
				m.Multiply(new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, (float)left, (float)top));
				g.Transform = m;
				lc.Measure(size);
				lc.Arrange(size);
				lc.DrawXAML(g);
				g.Restore(childState);

			}

			g.Restore(gs);
			return true;
		}

		internal override void AddXmlAttributes(System.Xml.XmlElement thisElement)
		{
			base.AddXmlAttributes(thisElement);
			// When Transform is set, it serializes itself into the property element created for
			// it.
			System.Xml.XmlElement t = this.AddXmlElement("TransformDecorator.Transform", thisElement);
			if (this.Transform != null)
			{
				this.Transform.Serialize(t);
			}

		}
	}

}

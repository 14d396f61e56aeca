/*
 * Core element of the tree. It keeps dependency-property values in its own Resources dictionary,
 * links parent and children, and handles loading, hit testing, measuring, resetting and XML
 * serialization. OnGetValue resolves a property in order: the element's own Resources, then the
 * Style stored there, then an implicit style keyed by this element's type in the parent's
 * Resources. The static fields are shared by all elements: the mouse-over and focus elements, and
 * the counter used for generated IDs. DrawXAML sets _bbox, and MeasureCore, GetBrush and hit
 * testing all read it, so drawing has to run first for those results to match the current size.
 */
using System;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;
using MSAvalon.Windows.Serialization;
using System.Collections;
using NORROTO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
namespace MSAvalon.Windows
{
	/// <summary>
	/// Summary description for FrameworkElement.
	/// </summary>
	 
	public class FrameworkElement : UIElement, ILogicalTreeNode 
	{
		public static DependencyProperty IDProperty=new DependencyProperty("ID");
		public static DependencyProperty WidthProperty=new DependencyProperty("WIDTH");
		public static DependencyProperty HeightProperty=new DependencyProperty("HEIGHT");
		public static DependencyProperty StyleProperty=new DependencyProperty("STYLE");
		internal static bool SerializeVerbose=false;
		/// <summary>
		/// Counter for generated IDs such as "XAML1", "XAML2"; shared by every element in the
		/// process.
		/// </summary>
		internal static int lastGeneratedID=0;
		/// <summary>
		/// Set by DoHitTest when a hit is found among an element's children.
		/// </summary>
		internal  static FrameworkElement mouseOverElement=null;
		public ResourceDictionary Resources=null;
		internal static FrameworkElement focusedElement=null;
		public event EventHandler Loaded;
		protected bool _isLoaded=false;
		private ILogicalTreeNode _parent=null;
		protected ArrayList _children=new ArrayList();

		public FrameworkElement()
		{
			Resources=new ResourceDictionary();
		}

		internal virtual void OnLoad()
		{
			// Handlers run before _isLoaded is set, so they still see IsLoaded as false.
			if(Loaded!=null)
				Loaded(this,new EventArgs());
			_isLoaded=true;
		}

		
		public bool IsLoaded
		{
			get {return _isLoaded;}
		}

		public string ID
		{
			get
			{
				string s=(string)GetValue(IDProperty);
				if(s==null)
					return "";
				return s;
			}
			set {SetValue(IDProperty,value);}
		}

		public ILogicalTreeNode Parent
		{
			get {return _parent;}
		}

		
		public bool IsMouseOver
		{
			get {return _isMouseOver;}
		}

		public virtual Length  Width
		{
			get {return GetLengthValue(WidthProperty);}
			set {SetValue(WidthProperty, value);}
		}

		public virtual Length Height
		{
			get {return GetLengthValue(HeightProperty);}
			set 
			{
				SetValue(HeightProperty,value);
				
			}
		}

		public Style Style 
		{
			get {return GetValue(StyleProperty) as Style;}
			set {SetValue(StyleProperty,value);}
		}

		public object FindResource(object name)
		{
			// Looks up only at application level, never in this element's own Resources.
			return Application.Current.FindResource(name);
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			if(dp==IDProperty)
			{
				string s=AttributeValue;
				SetValue(dp,s);
				// An empty ID is stored but not registered; for a duplicate ID the table keeps the
				// element registered first.
				if(s.Length>0)
					if(!Application.Current.elementIdHashTable.ContainsKey(s))
						Application.Current.elementIdHashTable.Add(s,this);
			}
			else 
				if((dp==WidthProperty) || (dp==HeightProperty))
					SetValue(dp,new Length(AttributeValue));
			else if(dp==StyleProperty)
			{
				// Strips the braces of a reference: "{ButtonStyle}" becomes the key "ButtonStyle".
				string strippedAttributeValue=AttributeValue.Replace("{","");
				strippedAttributeValue=strippedAttributeValue.Replace("}","");

				// The style is read from the parent's Resources, so Parent must already be set and
				// must be a FrameworkElement when this attribute loads.
				SetValue(dp,(Style)(((FrameworkElement)(Parent)).Resources[strippedAttributeValue]));
			}
			else
				base.LoadAttribute (dp,AttributeValue);
			return true;
		}

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch(DepName)
			{
				// Both upper- and lower-case id map to the same property.
				case "ID":
				case "id":
					return IDProperty;
				case "WIDTH":
					return WidthProperty;
				case "HEIGHT":
					return HeightProperty;
				case "STYLE":
					return StyleProperty;
			default :
				return base.DependencyPropertyFromString (DepName);
			}
		}	

		internal override void OnClearValue(DependencyProperty dp)
		{
			Resources[dp]=null;
		}

		internal override object OnGetValue(DependencyProperty dp)
		{
			// Values live in Resources keyed by the DependencyProperty object, next to any
			// resources keyed by name or type.
			object val=Resources[dp];
			if(val!=null)
			{
				return val;
			}

			// The style is read from Resources directly, without going through GetValue.
			Style style=Resources[StyleProperty] as Style;
			if(style!=null)
			{
				val=style.GetValue(dp);
				if(val!=null)
				{
					return val;
				}
			}

			FrameworkElement fe=(Parent as FrameworkElement);
			if(fe!=null)
			{
				// The implicit style is looked up by the exact runtime type and only one level up;
				// grandparents are not searched.
				style = fe.Resources[this.GetType()] as Style;
				if(style == null)
				{
					return null;
				}
				return style.GetValue(dp);				
			}
			return null;
		}

		internal override void  OnSetValue(DependencyProperty dp, object value)
		{
			Resources.Add(dp,value);
		}

		public void OnNewParent(ILogicalTreeNode newParent)
		{
			_parent=newParent;
			OnParentChanged();
		}

		public void OnParentChanged()
		{
		}

		
		public IEnumerator Children
		{
			get {return _children.GetEnumerator();}
		}

		/// <summary>
		/// Returns the live list, so changes made by callers alter this element's children.
		/// </summary>
		internal ArrayList GetChildren()
		{
			return _children;
		}

		protected System.Drawing.Brush GetBrush(MSAvalon.Windows.Media.Brush sourceBrush)
		{
			if (sourceBrush==null)
				return null;

			System.Drawing.Brush brush=null;
			
			SolidColorBrush scb=sourceBrush as SolidColorBrush;
			if(scb!=null)
			{
				if(scb.Color!=Color.Empty)
					brush = new SolidBrush(Color.FromArgb((int)(scb.Opacity*Opacity*scb.Color.A),scb.Color));
			}
			else
			{
				MSAvalon.Windows.Media.LinearGradientBrush lgb=sourceBrush as MSAvalon.Windows.Media.LinearGradientBrush;
				if(lgb!=null)
				{
					// Only the first two gradient stops are used, spread across _bbox with the
					// brush's mode.
					System.Drawing.Drawing2D.LinearGradientBrush linearGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush
																							(_bbox,lgb.GradientStops[0].Color,
																							lgb.GradientStops[1].Color,
																							lgb.mode);
					brush=linearGradientBrush;
				}
				else
				{
					RadialGradientBrush rgb=sourceBrush as RadialGradientBrush;
					if(rgb!=null)
					{
						// Writes the bounding box centre and size into the markup brush itself, so
						// the brush keeps the values of the last element drawn with it.
						rgb.Center.X=_bbox.X + _bbox.Width/2;
						rgb.Center.Y=_bbox.Y + _bbox.Height/2;
						rgb.RadiusX=_bbox.Width;
						rgb.RadiusY=_bbox.Height;

						GraphicsPath path= new GraphicsPath();
						path.AddEllipse(_bbox.X,_bbox.Y,_bbox.Width,_bbox.Height);
						
						PathGradientBrush radialGradientBrush = new PathGradientBrush(path);
						Color [] colors=new Color[rgb.GradientStops.Count];
						float [] positions=new float[rgb.GradientStops.Count];
						for(int i=0;i<rgb.GradientStops.Count;i++)
						{
							positions[i]=(float)rgb.GradientStops[i].Offset;
							// A stop offset of -1 is replaced by the stop's index.
							if(positions[i]==-1)
								positions[i]=i;
							colors[i]=rgb.GradientStops[i].Color;
						}


						// Sorts positions and moves colors with them. Both are then reversed, the
						// positions measured from the edge, because a PathGradientBrush blend
						// runs from the edge inward, while markup offsets run from the center out.
						Array.Sort(positions,colors,0,rgb.GradientStops.Count);
						// Two stops, red at 0 and blue at 1: after sorting, reversing and taking 1
						// - position, blue sits at 0 (the edge) and red at 1 (the centre).
						ColorBlend cb=new ColorBlend();

						Array.Reverse(colors);
						Array.Reverse(positions);
						for(int i=0;i<positions.Length;i++)
							positions[i]=1-positions[i];

						cb.Colors=colors;
						cb.Positions=positions;
						radialGradientBrush.InterpolationColors=cb;
						brush=radialGradientBrush;
					}
				}
			}
			return brush;
		}

		internal virtual bool DrawXAML(Graphics g)
		{
			// The box always starts at the origin; only its size comes from Width and Height.
			_bbox.X=0;
			_bbox.Y=0;
			_bbox.Width=(float)Width.Value;
			_bbox.Height=(float)Height.Value;

			return true;
		}

	
		protected internal virtual FrameworkElement DoHitTest(float x, float y)
		{
			// Children are tried from last to first, and the first hit is returned, so later
			// children win over earlier ones.
			for(int i=_children.Count-1;i>-1;i--)
			{
				FrameworkElement  fe=_children[i] as FrameworkElement;
				if(fe!=null)
				{
					FrameworkElement happyChild=(fe).DoHitTest(x,y);
					if(happyChild!=null)
					{
						mouseOverElement=happyChild;
						return happyChild;
					}
				}
			}

			// The cheap rectangle test runs first; the exact path test runs under the mutex, which
			// is released on both paths.
			if(HitTestBounds.Contains(x,y))
			{
				_hitTestMutex.WaitOne();
				if(_graphicsPathForHitTest.IsVisible(x,y))
				{
					_hitTestMutex.ReleaseMutex();
					return this;
				}
				_hitTestMutex.ReleaseMutex();
			}
			return null;
		}

		
		protected override Size MeasureCore(Size availableSize)
		{
			// Explicit Width and Height win; otherwise the size of the last drawn _bbox is used.
			object o=GetValue(WidthProperty);
			if(o!=null)
				availableSize.Width=((Length)o).Value;
			else
				availableSize.Width=_bbox.Width;

			o=GetValue(HeightProperty);
			if(o!=null)
				availableSize.Height=((Length)o).Value;
			else
				availableSize.Height=_bbox.Height;

			return availableSize;
		}

		
		public override void Reset()
		{
			// An element that carries event-wiring strings but has no ID gets a generated one,
			// registered through LoadAttribute like a markup ID.
			if((EventsStrings!=null) && (ID.Length==0))
			{
				lastGeneratedID++;
				this.LoadAttribute(IDProperty,"XAML"+lastGeneratedID.ToString());
			}

			// Base reset runs before the animations are re-attached.
			base.Reset ();
			if(animationCollectionsList!=null)
			{
				IDictionaryEnumerator myEnumerator = animationCollectionsList.GetEnumerator();

				while ( myEnumerator.MoveNext() )
				{
					DictionaryEntry a=(DictionaryEntry)myEnumerator.Current;

					// Every entry is expected to be an AnimationCollection; each modifier is
					// attached to the root timeline and then reset.
					AnimationCollection ac=a.Value as AnimationCollection;
					for(int i=0;i<ac.Count;i++)
					{
						Modifier m=ac[i];
						m.SetDefaultParentTimeline(MSAvalon.Windows.Media.Animation.Timeline.Root);
						m.Reset();
					}
				}
			}
		}

		internal override void Serialize(XmlNode parentNode)
		{
			XmlElement thisElement=AddXmlElement(Name,parentNode);
			AddXmlAttributes(thisElement);
			// Writes this element and its attributes, then recurses into each child in order,
			// nesting child XML under this element.
			for(int i=0;i<_children.Count;i++)
			{
				FrameworkElement fe=_children[i] as FrameworkElement;
				fe.Serialize(thisElement);
			}
		}

		internal override void AddXmlAttributes(XmlElement thisElement)
		{
			base.AddXmlAttributes (thisElement);
			// Only ID, Height and Width are written, and each only when GetValue returns a value.
			object o=GetValue(IDProperty);
			if(o!=null)
				AddAttribute(thisElement,"ID",o.ToString());

			o=GetValue(HeightProperty);
			if(o!=null)
				AddAttribute(thisElement,"Height",(Length)o);

			o=GetValue(WidthProperty);
			if(o!=null)
			{
				
				AddAttribute(thisElement,"Width",(Length)o);
			}

		}
	}
}

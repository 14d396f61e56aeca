/*
 * Holds the base input, animation, layout and markup behaviour for visual elements built on
 * RetainedVisual. Mouse, focus and key notifications come in through the internal On* methods.
 * These update the hover, focus and button-down flags, then invoke handlers kept in private
 * delegate fields behind locked event accessors. LoadAttribute turns parsed attribute values into
 * property values, or into event-hookup text collected in EventsStrings. Arrange first runs
 * ArrangeCore, which applies every stored animation to its property, and then sizes the inherited
 * _bbox. The protected Add* helpers write property values back out as XML elements and attributes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using MSAvalon.Windows;
using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Documents;
using MSAvalon.Windows.Input;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;

namespace MSAvalon.Windows
{
	public class UIElement : MSAvalon.Windows.Media.RetainedVisual
	{
		/// <summary>
		/// Each event's handlers live in their own delegate field; a null field means no handler is
		/// attached, and every On* method checks for that before invoking.
		/// </summary>
		private MouseEventHandler _MouseMove = null;
		private MouseButtonEventHandler _MouseLeftButtonDown;
		private MouseButtonEventHandler _MouseLeftButtonUp;
		private MouseButtonEventHandler _MouseRightButtonDown;
		private MouseButtonEventHandler _MouseRightButtonUp;
		private MouseEventHandler _MouseLeave = null;
		private MouseEventHandler _MouseEnter = null;
		private ClickEventHandler _Click = null;
		private FocusChangedEventHandler _GotFocus = null;
		private FocusChangedEventHandler _LostFocus = null;
		private MouseDoubleClickEventHandler _MouseDoubleClick = null;
		private KeyEventHandler _KeyDown;
		private KeyEventHandler _KeyUp;

		/// <summary>
		/// Document this element is attached to; it is not read anywhere in this class.
		/// </summary>
		internal Document parentDocument;

		//
		// Attributes
		// 
		protected bool         _isMouseOver = false;
		/// <summary>
		/// Set by left-button down and GotFocus, cleared only by LostFocus; IsFocused exposes it
		/// read-only.
		/// </summary>
		protected bool         _isFocused = false;
		/// <summary>
		/// Keys are DependencyProperty objects and values are AnimationCollection objects; created
		/// on the first SetAnimations call, so it stays null while no animation has been set.
		/// </summary>
		protected System.Collections.Hashtable animationCollectionsList;


		/// <summary>
		/// Shared by every element; DependencyPropertyFromString also returns it for the stroke and
		/// fill opacity names.
		/// </summary>
		public static DependencyProperty OpacityProperty = new DependencyProperty("OPACITY");
		public Visibility Visibility = Visibility.Visible;
		/// <summary>
		/// True between a left-button down and the following left-button up on this element.
		/// </summary>
		protected bool      _bMouseDown = false;
		
		//Svg UIElement Stuff
		protected string Name = "";
		/// <summary>
		/// Event-hookup text produced by LoadAttribute, one entry per event attribute, in load
		/// order; null until the first entry is added.
		/// </summary>
		internal StringCollection EventsStrings = null;
		public Timeline Timeline = new Timeline();

		#region "Constructors"

		public UIElement()
		{
			// Keeps the short type name: for a runtime type "MSAvalon.Windows.Controls.Button" the
			// last dot is at index 25, and removing 26 characters leaves "Button". A name with no
			// dot gives -1, so Remove(0, 0) keeps it whole.
			Name = this.GetType().ToString();
			int i = Name.LastIndexOf('.');
			Name = Name.Remove(0, i+1);
		}
		#endregion "Constructors"
		#region "Overloads"

		/// <summary>
		/// Maps an upper-case attribute name to its property. Only exact matches are found, so
		/// "Opacity" in mixed case falls to the default and returns null, as does any unknown name.
		/// </summary>
		internal virtual DependencyProperty DependencyPropertyFromString(string DepName)
		{
            switch(DepName)
			{
				case "OPACITY" :
				case "STROKE-OPACITY":
				case "FILL-OPACITY":
					return OpacityProperty;
				case "CANVAS.TOP" :
					return Canvas.TopProperty;
				case "CANVAS.LEFT" :
					return Canvas.LeftProperty;
				case "DOCKPANEL.DOCK":
					return DockPanel.DockProperty;
                default:
                    break;
            }
            return null;
        }
        #endregion "Overloads"



		//
		// Events
		//
		public event MouseEventHandler MouseMove
		{
			// Add and remove lock on the instance, so concurrent subscriptions to the same event
			// cannot lose one another's handlers; the same pattern is repeated for every event
			// below.
			add
			{
				lock (this)
					_MouseMove += value;
			}
			remove
			{
				lock (this)
					_MouseMove -= value;
			}
		}

		public event MouseButtonEventHandler MouseLeftButtonDown
		{
			add
			{
				lock (this)
					_MouseLeftButtonDown += value;
			}
			remove
			{
				lock (this)
					_MouseLeftButtonDown -= value;
			}
		}

		public event MouseButtonEventHandler MouseLeftButtonUp
		{
			add
			{
				lock (this)
					_MouseLeftButtonUp += value;
			}
			remove
			{
				lock (this)
					_MouseLeftButtonUp -= value;
			}
		}

		public event MouseButtonEventHandler MouseRightButtonDown
		{
			add
			{
				lock (this)
					_MouseRightButtonDown += value;
			}
			remove
			{
				lock (this)
					_MouseRightButtonDown -= value;
			}
		}

		public event MouseButtonEventHandler MouseRightButtonUp
		{
			add
			{
				lock (this)
					_MouseRightButtonUp += value;
			}
			remove
			{
				lock (this)
					_MouseRightButtonUp -= value;
			}
		}

		public event MouseEventHandler MouseLeave
		{
			add
			{
				lock (this)
					_MouseLeave += value;
			}
			remove
			{
				lock (this)
					_MouseLeave -= value;
			}
		}
		public event MouseEventHandler MouseEnter
		{
			add
			{
				lock (this)
					_MouseEnter += value;
			}
			remove
			{
				lock (this)
					_MouseEnter -= value;
			}
		}
		public event ClickEventHandler Click
		{
			add
			{
				lock (this)
					_Click += value;
			}
			remove
			{
				lock (this)
					_Click -= value;
			}
		}
		public event FocusChangedEventHandler GotFocus
		{
			add
			{
				lock (this)
					_GotFocus += value;
			}
			remove
			{
				lock (this)
					_GotFocus -= value;
			}
		}
		public event FocusChangedEventHandler LostFocus
		{
			add
			{
				lock (this)
					_LostFocus += value;
			}
			remove
			{
				lock (this)
					_LostFocus -= value;
			}
		}
		public event MouseDoubleClickEventHandler MouseDoubleClick 
		{
			add
			{
				lock (this)
					_MouseDoubleClick += value;
			}
			remove
			{
				lock (this)
					_MouseDoubleClick -= value;
			}
		}
		public event KeyEventHandler KeyDown
		{
			add
			{
				lock (this)
					_KeyDown += value;
			}
			remove
			{
				lock (this)
					_KeyDown -= value;
			}
		}
		public event KeyEventHandler KeyUp
		{
			add
			{
				lock (this)
					_KeyUp += value;
			}
			remove
			{
				lock (this)
					_KeyUp -= value;
			}
		}
    
	
		//
		// Public Properties
		// 


		public bool IsFocused
		{
			get {return _isFocused;}
		}


		/// <summary>
		/// Any mouse movement reaching this element counts as hovering, so the flag is set before
		/// the handlers run and they can already see it.
		/// </summary>
		internal virtual void OnMouseMove(MouseEventArgs e)
		{
			_isMouseOver = true;
			if ( _MouseMove != null )
				_MouseMove (this, e);
		}

		internal virtual void OnMouseLeftButtonUp (MouseButtonEventArgs e)
		{
			_isMouseOver = true;
			// Clearing the button-down flag here ends the press started in OnMouseLeftButtonDown.
			_bMouseDown = false;
			if ( _MouseLeftButtonUp != null )
				_MouseLeftButtonUp (this, e);
		}

		internal virtual void OnMouseLeftButtonDown (MouseButtonEventArgs e)
		{
			_isMouseOver = true;
			// A left press marks the element focused directly, without raising GotFocus.
			_isFocused = true;
			_bMouseDown = true;
			if ( _MouseLeftButtonDown != null )
				_MouseLeftButtonDown (this, e);
		}

		internal virtual void OnMouseRightButtonUp(MouseButtonEventArgs e)
		{
			_isMouseOver = true;
			if ( _MouseRightButtonUp != null )
				_MouseRightButtonUp (this, e);
		}

		internal virtual void OnMouseRightButtonDown(MouseButtonEventArgs e)
		{
			_isMouseOver = true;
			if ( _MouseRightButtonDown != null )
				_MouseRightButtonDown (this, e);
		}

		internal virtual void OnMouseLeave(MouseEventArgs e)
		{
			// The only mouse method that clears the hover flag.
			_isMouseOver = false;
			if ( _MouseLeave != null )
				_MouseLeave (this, e);
		}

		internal virtual void OnMouseEnter(MouseEventArgs e)
		{
			_isMouseOver = true;
			if ( _MouseEnter != null )
				_MouseEnter (this, e);
		}

		/// <summary>
		/// Each raise builds a new, empty ClickEventArgs, so handlers get no position or button
		/// data; OnMouseDoubleClick works the same way.
		/// </summary>
		internal virtual void OnClick()
		{
			if ( _Click != null )
				_Click (this, new ClickEventArgs());
		}

		internal virtual void OnMouseDoubleClick()
		{
			if ( _MouseDoubleClick != null )
				_MouseDoubleClick (this, new MouseDoubleClickEventArgs());
		}

		internal virtual void OnGotFocus(FocusChangedEventArgs e)
		{
			_isFocused = true;
			if ( _GotFocus != null )
				_GotFocus (this, e);
		}

		internal virtual void OnLostFocus(FocusChangedEventArgs e)
		{
			_isFocused = false;
			if ( _LostFocus != null )
				_LostFocus (this, e);
		}

		internal virtual void OnKeyDown(KeyEventArgs e)
		{
			if ( _KeyDown != null )
				_KeyDown (this, e);
		}

		internal virtual void OnKeyUp(KeyEventArgs e)
		{
			if ( _KeyUp != null )
				_KeyUp (this, e);
		}

		#region "Svg Methods Temporarily here"

		/// <summary>
		/// Returns true when the attribute was handled here, otherwise defers to the base class.
		/// Layout and opacity values are stored directly. Event attributes are not bound to a
		/// handler at this point; instead, text naming the handler is queued in EventsStrings.
		/// </summary>
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			// Fills the shared event-name table on first use, so every later call, on any element,
			// reuses it; each name maps to the case number used in the switch below.
			if (XamlSerializerUtil.xmlEventAttributes==null)
			{
				XamlSerializerUtil.xmlEventAttributes = new Hashtable(28,.5f);
				XamlSerializerUtil.xmlEventAttributes.Add("CLICK",0);
				XamlSerializerUtil.xmlEventAttributes.Add("MOUSEMOVE",1);
				XamlSerializerUtil.xmlEventAttributes.Add("MOUSELEFTBUTTONUP",2);
				XamlSerializerUtil.xmlEventAttributes.Add("MOUSELEFTBUTTONDOWN",3);
				XamlSerializerUtil.xmlEventAttributes.Add("MOUSERIGHTBUTTONUP",4);
				XamlSerializerUtil.xmlEventAttributes.Add("MOUSERIGHTBUTTONDOWN",5);
				XamlSerializerUtil.xmlEventAttributes.Add("MOUSELEAVE",6);
				XamlSerializerUtil.xmlEventAttributes.Add("MOUSEENTER",7);
				XamlSerializerUtil.xmlEventAttributes.Add("MOUSEDOUBLECLICK",8);
				XamlSerializerUtil.xmlEventAttributes.Add("GOTFOCUS",9);
				XamlSerializerUtil.xmlEventAttributes.Add("LOSTFOCUS",10);
				XamlSerializerUtil.xmlEventAttributes.Add("KEYDOWN",11);
				XamlSerializerUtil.xmlEventAttributes.Add("KEYUP",12);
			}

			if(dp == Canvas.TopProperty || dp == Canvas.LeftProperty)
			{
				SetValue (dp, Convert.ToDouble(AttributeValue));
				return true;
			}
			if(dp == DockPanel.DockProperty)
			{
                // Matching is case-sensitive, so "left" or any unknown word falls to the default
                // and docks Left rather than failing.
                switch(AttributeValue)
				{
					case "Left":
						SetValue(dp, Dock.Left);
						break;
					case "Top":
						SetValue(dp, Dock.Top);
						break;
					case "Right":
						SetValue(dp, Dock.Right);
						break;
					case "Bottom":
						SetValue(dp, Dock.Bottom);
						break;
					case "Fill":
						SetValue(dp, Dock.Fill);
						break;
					default:
						SetValue(dp, Dock.Left);
						break;
				}
                return true;
			}
			if(dp == OpacityProperty)
			{
				SetValue(dp, Convert.ToDouble(AttributeValue));
				return true;
			}

			string eventString="";
			// The key is dp.ToString(), so dp must print as one of the upper-case event names. A
			// missing key yields null through the int? cast, which lands on the default case and
			// hands the attribute to the base class. For example, AttributeValue "OnOk" under
			// "CLICK" gives ".Click += new MSAvalon.Windows.Input.ClickEventHandler(OnOk);"
			// followed by a newline. The text starts at the dot, with no object named in front of
			// it.
			switch((int?)XamlSerializerUtil.xmlEventAttributes[dp.ToString()])
			{
				case 0:
					eventString = ".Click += new MSAvalon.Windows.Input.ClickEventHandler(" + AttributeValue + ");\n";
					break;
				case 1:
					eventString = ".MouseMove += new MSAvalon.Windows.Input.MouseEventHandler(" + AttributeValue + ");\n";
					break;
				case 2:
					eventString = ".MouseLeftButtonUp += new MSAvalon.Windows.Input.MouseButtonEventHandler(" + AttributeValue + ");\n";
					break;
				case 3:
					eventString = ".MouseLeftButtonDown += new MSAvalon.Windows.Input.MouseButtonEventHandler(" + AttributeValue + ");\n";
					break;
				case 4:
					eventString = ".MouseRightButtonUp += new MSAvalon.Windows.Input.MouseButtonEventHandler(" + AttributeValue + ");\n";
					break;
				case 5:
					eventString = ".MouseRightButtonDown += new MSAvalon.Windows.Input.MouseButtonEventHandler(" + AttributeValue + ");\n";
					break;
				case 6:
					eventString = ".MouseLeave += new MSAvalon.Windows.Input.MouseEventHandler(" + AttributeValue + ");\n";
					break;
				case 7:
					eventString = ".MouseEnter += new MSAvalon.Windows.Input.MouseEventHandler(" + AttributeValue + ");\n";
					break;
				case 8:
					eventString = ".MouseDoubleClick += new MSAvalon.Windows.Input.MouseDoubleClickEventHandler(" + AttributeValue + ");\n";
					break;
				case 9:
					eventString = ".GotFocus += new MSAvalon.Windows.Input.FocusChangedEventHandler(" + AttributeValue + ");\n";
					break;
				case 10:
					eventString = ".LostFocus += new MSAvalon.Windows.Input.FocusChangedEventHandler(" + AttributeValue + ");\n";
					break;
				case 11:
					eventString = ".KeyDown += new MSAvalon.Windows.Input.KeyEventHandler(" + AttributeValue + ");\n";
					break;
				case 12:
					eventString = ".KeyUp += new MSAvalon.Windows.Input.KeyEventHandler(" + AttributeValue + ");\n";
					break;
				default:
					return base.LoadAttribute (dp,AttributeValue);
			}
			AddStringToEventList(eventString);
			return true;
		}
	
		/// <summary>
		/// Empty text is dropped; anything else is appended, duplicates included, and the
		/// collection is created on first need.
		/// </summary>
		protected void AddStringToEventList(string eventString)
		{
			if (eventString.Length > 0)
			{
				if (EventsStrings == null)
				{
					EventsStrings = new StringCollection();
				}
				EventsStrings.Add (eventString);
			}
		}

		#endregion "Svg Specific"


		public double Opacity
		{
			get {
				object result = base.GetValue(OpacityProperty);
				// An opacity that was never set reads as fully opaque, 1.0.
				if (result == null) return 1.0;
				return (double)result;
			}
			set {SetValue (OpacityProperty, value);}
		}

		public bool HasAnimations 
		{
			// False both before any animation is set and when the table exists but is empty.
			get { if(animationCollectionsList == null || animationCollectionsList.Count == 0) return false; return true; }
		}

		public AnimationCollection GetAnimations(DependencyProperty dp)
		{
			if(animationCollectionsList == null) return null;
			// Null when no table exists, when the property has no entry, or when the stored value
			// is not an AnimationCollection.
			return animationCollectionsList[dp] as AnimationCollection;
		}
		public void SetAnimations(DependencyProperty dp, AnimationCollection animations)
		{
			if(animationCollectionsList == null) animationCollectionsList = new Hashtable();
			// Hashtable.Add throws ArgumentException if the property already has animations, so
			// each property can be set only once.
			animationCollectionsList.Add(dp, animations);
		}

		public object GetAnimationBaseValue(DependencyProperty dp)
		{
			// Returns null for every property; no base value is recorded when animations change a
			// property.
			return null;
		}

		public void Measure(Size availableSize)
		{
			// The caller reads the measured size back from availableSize, so a size that
			// MeasureCore returns as a new object is copied into it.
			Size desired = MeasureCore(availableSize);
			availableSize.Width = desired.Width;
			availableSize.Height = desired.Height;
		}

		protected virtual Size MeasureCore(Size availableSize)
		{
			// By default the element accepts exactly the space offered, returned unchanged.
			return availableSize;
		}

	
	
		/// <summary>
		/// Applies each modifier to the property's current value and writes the result straight
		/// back. When one property has several animations, each one starts from the previous one's
		/// output: with opacity 1.0, a modifier returning half its input gives 0.5, and the next
		/// modifier starts from 0.5.
		/// </summary>
		protected virtual void ArrangeCore(Size finalSize)
		{
			// Run all the animations on the element...
			
			if(this.HasAnimations)
			{
				IDictionaryEnumerator i = animationCollectionsList.GetEnumerator();
				i.Reset();

				while(i.MoveNext())
				{
					DictionaryEntry d_e = (DictionaryEntry)i.Current; 
					AnimationCollection animations = d_e.Value as AnimationCollection;

					// Go through each animation...
					for(int j = 0; j < animations.Count; j++)
					{
						// Get the current animation...
						ITimingControl tc = animations[j];
						// Both interfaces are taken from the same collection entry, so an entry is
						// applied only when it converts to both.
						IModifier mod = animations[j];

						if(tc != null && mod != null)
						{
							// Get the animation base value...
							DependencyProperty dp = d_e.Key as DependencyProperty;
							object animationBaseValue = GetValue(dp);
		
							// Set the value of the property to be the output of the modifier...
							animationBaseValue = mod.GetValue(animationBaseValue);
							this.SetValue(dp, animationBaseValue);
						}
					}
				}
			}
		}

		public void Arrange(Size finalSize)
		{
			// Animations run before the size is read, so an animated Width or Height is already in
			// place below.
			ArrangeCore(finalSize);
			
			object widthVal = this.GetValue (FrameworkElement.WidthProperty);
			if (widthVal != null)
			{
				Length length = (Length) widthVal;
				// A percent Length holds a fraction, scaled by the main window's size: Value 0.5
				// with a window 800 wide gives a width of 400. This needs Application.Current and
				// its MainWindow to exist.
				if (length.IsPercent)
				{
					_bbox.Width = (float)length.Value * (float)Application.Current.MainWindow.Width.Value;
				}
				else
				{
					_bbox.Width = (float)length.Value;
				}
			}
			else
			{
				// With no Width set, the width offered by the caller is used.
				_bbox.Width = (float)finalSize.Width;
			}
			
			object heightVal = this.GetValue(FrameworkElement.HeightProperty);
			if (heightVal != null)
			{
				Length length = (Length) heightVal;
				if (length.IsPercent)
				{
					_bbox.Height = (float)length.Value * (float)Application.Current.MainWindow.Height.Value;
				}
				else
				{
					_bbox.Height = (float)length.Value;
				}
			}
			else
			{
				_bbox.Height = (float)finalSize.Height;
			}
		}


		#region "Svg Methods"

		//
		// CREATE THE SERIALIZATION OF THIS UIELEMENT
		// 
		internal virtual void Serialize(System.Xml.XmlNode parentNode)
		{
		}
		


		/// <summary>
		/// Creates the element under the parent's prefix and the fixed XAML namespace, appends it
		/// to the parent and returns it for attributes or children. A document parent creates the
		/// element itself, since XmlDocument.OwnerDocument is null; any other node goes through its
		/// owning document.
		/// </summary>
		protected System.Xml.XmlElement AddXmlElement(string elementName, System.Xml.XmlNode parentNode)
		{
			System.Xml.XmlElement thisElement =null;

			System.Xml.XmlDocument parentDocNode = parentNode as System.Xml.XmlDocument;

			if(parentDocNode!=null)
			{
				thisElement = parentDocNode.CreateElement(parentNode.Prefix,elementName,"http://schemas.microsoft.com/2003/xaml/");
			}
			else
			{
				thisElement = parentNode.OwnerDocument.CreateElement(parentNode.Prefix,elementName,"http://schemas.microsoft.com/2003/xaml/");
			}
			parentNode.AppendChild(thisElement);
			return thisElement;
		}


		//
		// CREATE THE SERIALIZATION OF THIS UIELEMENT
		// 
		internal virtual void AddXmlAttributes(System.Xml.XmlElement thisElement)
		{

		}
		
		/// <summary>
		/// The property is only checked for presence: if it has a value, attrValue is written as
		/// given, not the property's value.
		/// </summary>
		protected void AddAttribute(DependencyProperty dp, System.Xml.XmlElement thisElement, string attrName, string attrValue)
		{
			object val  = this.GetValue(dp);
			if (val == null)
				return;

			AddAttribute(thisElement, attrName, attrValue);
		}


		protected void AddAttribute(System.Xml.XmlElement thisElement, string attrName, string attrValue)
		{
			// Created through the element's owning document and appended to its attribute
			// collection.
			System.Xml.XmlAttribute newAttr =thisElement.OwnerDocument.CreateAttribute(attrName) ;
			newAttr.Value = attrValue;
			thisElement.Attributes.Append(newAttr);
		}


		/// <summary>
		/// Skips unset properties; a set value must be a Length, or the cast throws
		/// InvalidCastException.
		/// </summary>
		protected void AddLengthAttribute(DependencyProperty dp, System.Xml.XmlElement thisElement, string attrName)
		{
			object val  = this.GetValue(dp);
			if (val == null)
				return;

			AddAttribute(thisElement, attrName, (Length)val);
		}

		/// <summary>
		/// Writes the stored value's ToString() text, or nothing when the property is unset.
		/// </summary>
		protected void AddStringAttribute(DependencyProperty dp, System.Xml.XmlElement thisElement, string attrName)
		{
			object val = GetValue(dp);
			if (val == null)
				return;

			AddAttribute(thisElement, attrName, val.ToString());
		}

		protected void AddAttribute(System.Xml.XmlElement thisElement, string attrName, Length attrValue)
		{
			string valString = attrValue.Value.ToString();
			// Percent values are kept as fractions and written scaled up with a sign, so 0.25
			// becomes "25%"; Arrange reads them back the same way.
			if (attrValue.UnitType == UnitType.Percent)
			{
				valString = (attrValue.Value * 100.0).ToString();
				valString += "%";
			}
			
			AddAttribute(thisElement, attrName, valString);
		}

		
		protected void AddAttribute(DependencyProperty dp, System.Xml.XmlElement thisElement, string attrName, double attrValue)
		{
			object val = GetValue(dp);
			// Returns without writing only when dp itself is null; otherwise attrValue is written
			// as text.
			if (dp == null)
				return;

			AddAttribute(thisElement, attrName, attrValue.ToString());
		}
		#endregion "Svg Methods"
	}
}

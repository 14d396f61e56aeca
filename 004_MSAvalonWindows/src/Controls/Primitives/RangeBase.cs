/*
 * Base for controls that hold a numeric value within a range. The constructor seeds the range 0 to
 * 100, value 0, small step 1 and large step 10. Numeric attributes from markup are parsed as
 * doubles. A VALUECHANGED attribute does not set a property; it becomes a line of C# event-wiring
 * text handed to AddStringToEventList. OnValueChanged raises ValueChanged with the old and new
 * values and does nothing without subscribers.
 */
using System;
using MSAvalon.Windows;
using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;
using MSAvalon.Windows.Serialization;
using NORROTO;

namespace MSAvalon.Windows.Controls.Primitives
{
	/// <summary>
	/// Summary description for RangeBase.
	/// </summary>
	public class RangeBase : Control
	{
		public static DependencyProperty MaximumProperty=new DependencyProperty("MAXIMUM");
		public static DependencyProperty MinimumProperty=new DependencyProperty("MINIMUM");
		public static DependencyProperty ValueProperty=new DependencyProperty("VALUE");
		public static DependencyProperty SmallChangeProperty=new DependencyProperty("SMALLCHANGE");
		public static DependencyProperty LargeChangeProperty=new DependencyProperty("LARGECHANGE");

		public RangeBase()
		{
			SetValue(MaximumProperty,100);
			SetValue(MinimumProperty,0);
			SetValue(ValueProperty,0);
			SetValue(SmallChangeProperty,1);
			SetValue(LargeChangeProperty,10);
		}

		/// <summary>
		/// Maps the five range names to properties; other names go to the base class.
		/// </summary>
		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch(DepName)
			{
				case "MAXIMUM":
					return MaximumProperty;
				case "MINIMUM":
					return MinimumProperty;
				case "VALUE":
					return  ValueProperty;
				case "SMALLCHANGE":
					return SmallChangeProperty;
				case "LARGECHANGE":
					return LargeChangeProperty;
			default :
				return base.DependencyPropertyFromString (DepName);
			}
		}
		public double Maximum
		{		
			get {return GetDoubleValue(MaximumProperty);}
			set {SetValue(MaximumProperty,value);}
		}

		public double Minimum
		{
			get {return GetDoubleValue(MinimumProperty);}
			set {SetValue(MinimumProperty,value);}
		}

		public double Value
		{
			get {return GetDoubleValue(ValueProperty);}
			set {SetValue(ValueProperty,value);}
		}

		public double SmallChange
		{
			get {return GetDoubleValue(SmallChangeProperty);}
			set {SetValue(SmallChangeProperty,value);}
		}

		public double LargeChange
		{
			get {return GetDoubleValue(LargeChangeProperty);}
			set {SetValue(LargeChangeProperty,value);}
		}

		public event ValueChangedEventHandler ValueChanged;

		protected virtual void OnValueChanged(double oldValue,double newValue)
		{
			if(ValueChanged!=null)
			{
				ValueChangedEventArgs e=new ValueChangedEventArgs();
				e.NewValue=newValue;
				e.OldValue=oldValue;
				ValueChanged(this,e);
			}
		}
			
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			// All five numeric properties share one path: the text is stored as a double.
			if((dp==ValueProperty)||(dp==MaximumProperty)||(dp==MinimumProperty)||(dp==SmallChangeProperty)||(dp==LargeChangeProperty))
			{
				SetValue(dp,System.Convert.ToDouble(AttributeValue));
			}
			else if(dp.ToString()=="VALUECHANGED")
			{
				string eventCode;
				// For the value "OnChange" this builds ".ValueChanged += new
				// MSAvalon.Windows.Controls.ValueChangedEventHandler(OnChange);\n"; no target name
				// comes first.
				eventCode=".ValueChanged += new MSAvalon.Windows.Controls.ValueChangedEventHandler(" + AttributeValue +");\n";
				this.AddStringToEventList(eventCode);
			}
			else
				base.LoadAttribute (dp, AttributeValue);
			return true;
		}
	}
}

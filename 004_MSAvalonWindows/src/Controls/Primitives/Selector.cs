/*
 * Abstract base for controls with a current selection, built on ItemsControl. It adds a
 * SelectedIndex property and a SelectionChanged event. A SELECTIONCHANGED attribute becomes a line
 * of event-wiring text in EventsStrings, and OnSelectionChanged raises the event.
 */
using MSAvalon.Windows;
using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Media.Animation;
using MSAvalon.Windows.Serialization;


namespace MSAvalon.Windows.Controls.Primitives
{
	/// <summary>
	/// Summary description for Selector.
	/// </summary>
	public abstract class Selector :ItemsControl
	{

		public static DependencyProperty SelectedIndexProperty=new DependencyProperty("SELECTEDINDEX");
		/// <summary>
		/// Public field read back by SelectedItem; nothing in this class sets it.
		/// </summary>
		public object _selectedItem=null;

		public Selector()
		{
		}

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch(DepName)
			{
				case "SELECTEDINDEX":
					return SelectedIndexProperty;
			default :
				return base.DependencyPropertyFromString (DepName);
			}
		}

		public event SelectionChangedEventHandler SelectionChanged;

		public int SelectedIndex
		{
			// The stored number is truncated to int: 2.9 gives 2.
			get {return (int)GetDoubleValue(SelectedIndexProperty);}
			set {SetValue(SelectedIndexProperty,value);}
		}

		public object SelectedItem
		{
			get 
			{
				return _selectedItem;
			}
		}
		
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			string eventCode="";
			// Event attributes are matched by the string form of dp.
			if(dp.ToString()=="SELECTIONCHANGED")
			{

				eventCode=".SelectionChanged += new MSAvalon.Windows.Controls.SelectionChangedEventHandler(" + AttributeValue +");\n";
			}
			else if(dp!=SelectedIndexProperty)
				base.LoadAttribute (dp,AttributeValue);
			
			if((eventCode!=null) && (eventCode.Length>0))
			{
				// The list is created on first use, so EventsStrings stays null until an event
				// attribute shows up.
				if(EventsStrings==null)
					EventsStrings=new System.Collections.Specialized.StringCollection();
				EventsStrings.Add(eventCode);
			}
			return true;
		}

		protected virtual void OnSelectionChanged(SelectionChangedEventArgs args)
		{
			if(SelectionChanged!=null)
			{
				SelectionChanged(this,args);
			}
		}	
	}
}

using System;
using MSAvalon.Windows.Media.Animation;

namespace MSAvalon.Windows
{
	// Summary:
	//     Defines the base values, methods, and events that are used by dependency-objects
	//     such as the System.Windows.FrameworkElement class.
	public class DependencyObject
	{
		// Summary:
		//     Clears the uniform dependency property value.
		//
		// Parameters:
		//   dp:
		//     The dependency property for which to clear the local value.
		public virtual void ClearValue(DependencyProperty dp)
		{
			// The base OnClearValue does nothing, so clearing has an effect only where a subclass
			// stores values.
			this.OnClearValue(dp);
		}
		//
		// Summary:
		//     Returns the current effective value of a dependency property.
		//
		// Parameters:
		//   dp:
		//     The dependency property for which to retrieve the value.
		//
		// Returns:
		//     An System.Object that represents the effective value of the specified dependency
		//     property.
		public virtual object GetValue(DependencyProperty dp)
		{
			return this.OnGetValue(dp);
		}
		//
		// Summary:
		//     Returns the current effective value of a dependency property from a DependencyObject.
		//
		// Parameters:
		//   dp:
		//     The dependency property for which to retrieve the value.
		//
		// Returns:
		//     Length:
		//     The effective value of the specified dependency property.
		internal virtual Length GetLengthValue(DependencyProperty dp)
		{
			// This reads OnGetValue directly, so a subclass override of GetValue is not applied
			// here.
			object val = this.OnGetValue(dp);
			// A missing value reads as a zero Length. A stored value of another type makes the
			// cast below throw.
			if (val == null)
				return new Length(0);
			return (Length)val;
		}
		//
		// Summary:
		//     Returns the current effective value of a dependency property from a DependencyObject.
		//
		// Parameters:
		//   dp:
		//     The dependency property for which to retrieve the value.
		//
		// Returns:
		//     TimeSyncValue: A System.TimeSyncValue that represents the effective
		//      value of the specified dependency property.
		internal virtual TimeSyncValue GetTimeSyncValue(DependencyProperty dp)
		{
			// This goes through GetValue, so overrides of GetValue apply here, unlike the Length
			// and double getters.
			object val = GetValue(dp);
			// A missing value reads as an unspecified time rather than zero.
			if (val == null)
				return new TimeSyncValue(Time.Unspecified);
			return ((TimeSyncValue)val);
		}
		//
		// Summary:
		//     Returns the current effective value of a dependency property from a DependencyObject.
		//
		// Parameters:
		//   dp:
		//     The dependency property for which to retrieve the value.
		//
		// Returns:
		//     Time: A System.Windows.Time that represents the effective value of
		//      the specified dependency property.
		internal virtual Time GetTimeValue(DependencyProperty dp)
		{
			object val = GetValue(dp);
			if (val == null)
				return Time.Unspecified;
			return ((Time)val);
		}
		//
		// Summary:
		//     Returns the current effective value of a dependency property from a DependencyObject.
		//
		// Parameters:
		//   dp:
		//     The dependency property for which to retrieve the value.
		//     
		// Returns:
		//     A System.Double that represents the effective value of the
		//      specified dependency property.
		public virtual double GetDoubleValue(DependencyProperty dp)
		{
			// This bypasses GetValue overrides. Any convertible value is accepted, for example an
			// int 3 gives 3.0. A non-convertible or unparsable value throws from Convert.
			object val = OnGetValue(dp);
			if (val == null)
				return 0.0;
			return Convert.ToDouble(val);
		}
		//
		// Summary:
		//     Sets the local value of a dependency property, specified by its dependency
		//     property identifier.
		//
		// Parameters:
		//   dp:
		//     The identifier of the dependency property to set.
		//
		//   value:
		//     The new local value.
		public virtual void SetValue(DependencyProperty dp, object value)
		{
			this.OnSetValue(dp, value);
		}

		//
		// Summary:
		//     Sets the local value of a dependency property, specified by its dependency
		//     property identifier as a generic System.Object property.
		//
		// Parameters:
		//   ob:
		//     The identifier of the dependency property to set.
		//
		//   value:
		//     The new local value.
		internal virtual void SetValue(object ob, object value)
		{
			// If ob is not a DependencyProperty, OnSetValue receives a null identifier.
			this.OnSetValue(ob as DependencyProperty, value);
		}
		//
		// Summary:
		//     Called when System.Windows.DependencyObject.ClearValue(System.Windows.DependencyProperty)
		//     is called.
		internal virtual void OnClearValue(DependencyProperty dp) {}
		//
		// Summary:
		//     Provides the behavior for the Get accessor method in scenarios where dependency
		//     property-specific behavior is to be provided.
		//
		// Parameters:
		//   dp:
		//     The dependency property being retrieved.
		//
		// Returns:
		//     The requested property value.
		internal virtual object OnGetValue(DependencyProperty dp) { return null; }
		//
		// Summary:
		//     Provides the behavior for the Set accessor method in scenarios where dependency
		//     property-specific behavior is to be provided.
		//
		// Parameters:
		//   dp:
		//     The dependency property identifier being set.
		//
		//   value:
		//     The new value.
		internal virtual void OnSetValue(DependencyProperty dp, object value) {}
	}

}

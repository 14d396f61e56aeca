/*
 * Navigates by handing the URI's absolute text to the application's current view control.
 */
namespace MSAvalon.Windows.Navigation
{
using System;

public class NavigationWindow: Window
{
public
  bool Navigate(Uri newUri)
  {
   XAMLView.XAMLViewControl vc=Application.Current.XAMLUserControl as XAMLView.XAMLViewControl;
   vc.src=newUri.AbsoluteUri;
   return true;
  }
}
}

/*
 * At startup, finds the ellipse stored under the main window's resource key and subscribes a click
 * handler to it.
 */
using MSAvalon.Windows;
using MSAvalon.Windows.Shapes;
using MSAvalon.Windows.Navigation;
using MSAvalon.Windows.Input;

namespace CodeBehindNS
{
  public partial class MyClass : NavigationApplication
  {
    public MyClass()
    {
    }

    protected override void OnStartingUp(StartingUpCancelEventArgs e)
    {
      base.OnStartingUp(e);
      // If the resource isn't an Ellipse, the as-cast gives null and the subscription below
      // throws.
      circ1 = MainWindow.FindResource("circle1") as Ellipse;
      circ1.Click += new ClickEventHandler(circ1_Click);
    }
  }
}

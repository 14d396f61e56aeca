/*
 * At startup, finds the main window's Rectangle resource named "square" and hooks its Click event
 * so that a click fills it green.
 */
using MSAvalon.Windows;
using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Input;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Navigation;
using MSAvalon.Windows.Shapes;

namespace PageCodeNS
{
  public class PageCode : NavigationApplication
  {
    /// <summary>
    /// Set during startup and used by the click handler, so the fill changes on the same rectangle
    /// that was looked up.
    /// </summary>
    private Rectangle square;

    protected override void OnStartingUp(StartingUpCancelEventArgs e)
    {
      base.OnStartingUp(e);
      square = MainWindow.FindResource("square") as Rectangle;
      square.Click += new ClickEventHandler(square_Click);
    }

    private void square_Click(object sender, ClickEventArgs e)
    {
      square.Fill = Brushes.Green;
    }
  }
}

using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Shapes;

namespace CodeBehindNS
{
  public partial class MyClass
  {
    private Ellipse circ1;

    // A click on the circle paints it green.
    private void circ1_Click(object sender, ClickEventArgs e)
    {
      circ1.Fill = Brushes.Green;
    }
  }
}

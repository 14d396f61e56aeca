/*
 * A window that draws, hit-tests, resets and serializes its child elements in collection order,
 * with the last child on top.
 */
namespace MSAvalon.Windows
{
using System;
using System.Xml;
using System.Security;
using System.Security.Permissions;
using MSAvalon.Windows.Controls;
using System.Drawing;

public class Window: Control
{
UIElementCollection _children=new UIElementCollection();
public UIElementCollection Children{ get{ return _children;}}

internal override bool DrawXAML(Graphics g)
{     
   if (_children.Count==0){return true;}
    
   // Each child is arranged to the window's full size just before it draws, so later children
   // paint over earlier ones.
   Size mysize=new Size(this.Width.Value,this.Height.Value);
   for(int i=0;i<_children.Count;i++)
   {
    FrameworkElement feChild=_children[i] as FrameworkElement;
    feChild.Arrange(mysize);
    feChild.DrawXAML(g);
   }
       
   return true;
}

protected internal override FrameworkElement DoHitTest(float x,float y)
{

   // The loop walks backwards so the topmost child wins, and the first hit is stored as the
   // mouse-over element. Only when no child is hit is the window's own path checked, under the
   // hit-test mutex.
   for (int i=_children.Count-1 ; i>-1 ; i--)
   {   
     FrameworkElement fe = _children[i] as FrameworkElement;
     if (fe!=null)
     {
            FrameworkElement retVal = fe.DoHitTest(x, y);
            if (retVal != null)
            {
                FrameworkElement.mouseOverElement = retVal;
                return retVal;
            }
   }
  }
       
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

public override void Reset(){
   for (int i=0 ; i<_children.Count ; i++)
   {
	FrameworkElement fe = _children[i] as FrameworkElement;
	fe.Reset();
	}
}
internal override void Serialize(XmlNode parentNode)
{
   for (int i=0 ; i<_children.Count ; i++)
   {
     FrameworkElement fe = _children[i] as FrameworkElement;
     // Children are written straight into the parent node; the window adds no element of its own.
     fe.Serialize(parentNode);
    }
}
}
}

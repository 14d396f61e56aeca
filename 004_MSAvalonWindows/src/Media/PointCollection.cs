/*
 * Holds points in an untyped list and converts them in both directions. PointCollectionAsPointF
 * copies them in order into a new PointF array for drawing. PointCollectionFromString reads a
 * string's tokens as alternating X and Y values, so four tokens give two points.
 */
namespace MSAvalon.Windows.Media
{
  using System;
  using System.Collections;
  using System.Collections.Specialized;
  using System.Drawing;
  using Point = MSAvalon.Windows.Point;
  
  public class PointCollection : ArrayList
  {
    public PointCollection() : base()
    {
    }
    
    internal PointF[] PointCollectionAsPointF()
    {
      PointF[] priv_Points = new PointF[this.Count];
      for (int i = 0; i <  this.Count; i++)
      {
        priv_Points[i] = (this[i] as Point).PointAsPointF();
      }
      
      return priv_Points;
    }
    
    internal static PointCollection PointCollectionFromString(string data)
    {
      PointCollection priv_Points = new PointCollection();
      StringCollection StrTemp = NORROTO.MiscStrings.StringListFromString(data);
      for (int i = 0; i < StrTemp.Count; i++)
      {
        Point temp = new Point();
        temp.X = Convert.ToDouble(StrTemp[i]);
        // With an odd number of tokens, the last X has no Y, and reading StrTemp[i + 1] then
        // fails.
        temp.Y = Convert.ToDouble(StrTemp[i + 1]);
        i += 1;
        priv_Points.Add(temp);
      }
       
      return priv_Points;
    }
  }
}

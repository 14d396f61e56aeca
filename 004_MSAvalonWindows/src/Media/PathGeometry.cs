/*
 * Turns a geometry made of figures of segments into a drawable GDI+ path, reads that geometry from
 * path-data text, and writes it back out as XML or text. ParseCommands clears Figures and refills
 * it, opening a PathFigure at each M or m and after any Z that is not the last token. OnChanged
 * and Reset then call ReloadPathData, which walks the same figures to rebuild graphicsPath.
 * AddXmlAttributes walks them a third time to produce output. _figures is the state all three
 * share, and both ReloadPathData and AddXmlAttributes tell segments apart by the name of their
 * runtime type.
 */
namespace MSAvalon.Windows.Media
{
  using System;
  using System.Collections.Specialized;
  using System.Xml;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using Point = MSAvalon.Windows.Point;
  
  public class PathGeometry : Geometry
  {
    /// <summary>
    /// Each item is read back as a PathFigure whose Segments hold PathSegment objects.
    /// ParseCommands clears and refills this same collection object, so a reference taken earlier
    /// from Figures sees the parsed result.
    /// </summary>
    PathFigureCollection _figures = new PathFigureCollection();
    
    public PathGeometry() : base()
    {
    }
    
    /// <summary>
    /// The setter only swaps the collection. graphicsPath keeps the old shape until OnChanged or
    /// Reset calls ReloadPathData.
    /// </summary>
    public PathFigureCollection Figures
    {
      get
      {
        return _figures;
      }
      set
      {
        _figures = value;
      }
    }

    private void value_Changed(object sender, EventArgs e) 
    {
    }
  
    /// <summary>
    /// Rebuilds graphicsPath from _figures. Each figure's segments are drawn into the scratch path
    /// gp, which is then added to graphicsPath without a joining line and cleared, so separate
    /// figures are never connected. CurrentPoint acts as the pen and carries over from one figure
    /// to the next: each case draws from it and moves it to the segment's end.
    /// </summary>
    private void ReloadPathData()
    {
      Point StartPoint = new Point();
      Point CurrentPoint = new Point();
      // Holds the point of the latest StartSegment, kept apart from the pen so that a CloseSegment
      // can move the pen back to it.
      Point pPoint3 = new Point();
      
      // The path is emptied before the figures are appended again.
      graphicsPath.Reset();
      
      GraphicsPath gp = new GraphicsPath();
      
      for (int i = 0; i < _figures.Count; i++)
      {
        PathFigure f = _figures[i] as PathFigure;
        
        for (int j = 0; j < f.Segments.Count; j++)
        {
          PathSegment pSegment = f.Segments[j] as PathSegment;
          // Segments are matched by the full name of their exact runtime type. A subclass of any
          // of these types therefore falls to the default case and draws nothing.
          string className = pSegment.GetType().ToString();
          switch (className)
          {
            // CloseFigure ends the current GDI+ figure with a line back to its first point, and
            // the pen returns to the StartSegment point to match.
            case "MSAvalon.Windows.Media.CloseSegment":
              StartPoint = new Point(pPoint3);
              CurrentPoint = new Point(pPoint3);
              gp.CloseFigure();
              break;
              
            // The pen is the curve's first point. Point1 and Point2 are its control points, and
            // Point3 is its end, which becomes the new pen.
            case "MSAvalon.Windows.Media.BezierSegment":
              BezierSegment b = pSegment as BezierSegment;
              gp.AddBezier(CurrentPoint.PointAsPointF(), b.Point1.PointAsPointF(), b.Point2.PointAsPointF(), b.Point3.PointAsPointF());
              CurrentPoint.X = b.Point3.X;
              CurrentPoint.Y = b.Point3.Y;
              break;
              
            // Finds the ellipse centre from the two end points, the radii, the rotation and the
            // flags. It then draws the arc with AddArc on an unrotated ellipse around that centre
            // and rotates the result into place. The steps below are traced with rotation 0, both
            // radii 2, start (0,0) and end (10,0).
            case "MSAvalon.Windows.Media.ArcSegment":
    /*  xstart:  the X  
      ystart:  The Y
      xrad: the Radius on the X axis
      yrad: The radius on the y axis
      rotdeg: How much to rotate the ellipse at the last minute
      large:  is the arc the minor or the major? minor = false
      sweep:  Clockwise? True = clockwise*/

              ArcSegment a = pSegment as ArcSegment;
              bool sweepArc = a.SweepFlag;
              bool largeArc = a.LargeArc;
              float xrad = (float)a.RadiusX;
              float yrad = (float)a.RadiusY;
              float rotdeg = (float)a.XRotation;
              PointF endArc = new PointF((float)a.Point.X, (float)(a.Point.Y));      

              // http://www.w3.org/TR/SVG/implnote.html#ArcConversionEndpointToCenter
              double x1  = CurrentPoint.X;
              double y1  = CurrentPoint.Y;

              double x2  = endArc.X;
              double y2  = endArc.Y;

              double rx  = xrad;
              double ry  = yrad;
              
              // Convert from degrees to radians
              double phi = rotdeg;
              phi = NORROTO.MiscMath.  DegreesToRadians(phi);

              double sinphi = Math.Sin(phi);
              double cosphi = Math.Cos(phi);

              // A zero-length arc draws nothing and leaves the pen where it is, so no point is
              // added for it.
              if (CurrentPoint.X == endArc.X && CurrentPoint.Y == endArc.Y)
              {
                break;
              }

              // This handles degenerate cases: Section B.2.5 of SVG spec. A zero radius makes the
              // arc a straight line to its end.
              if (rx == 0.0 || ry == 0.0)
              {
                gp.AddLine((float)x1, (float)y1, (float)x2, (float)y2);
                CurrentPoint.X = endArc.X;
                CurrentPoint.Y = endArc.Y;
                break;
              }

              // make sure radii are positive
              if (rx < 0)
              {
                rx = -rx;
              }
              if (ry < 0)
              {
                ry = -ry;
              }

              // Half the chord from end to start, which is then rotated by -phi into the ellipse's
              // own axes. In the example dx is -5 and dy is 0, and with phi 0, x1p is -5 and y1p
              // is 0.
              double dx = (x1-x2)/2;
              double dy = (y1-y2)/2;
              
              double x1p =  cosphi * dx + sinphi * dy;
              double y1p = -sinphi * dx + cosphi * dy;

              // A term above 1 means the radii are too small for the ellipse to reach both points,
              // so both are scaled by the same factor, which keeps their ratio. In the example the
              // term is 25/4 = 6.25, its root is 2.5, and both radii become 5.
              double radiiTerm = x1p*x1p/(rx*rx) + y1p*y1p/(ry*ry);
              if (radiiTerm > 1.0) 
              {
                rx = (float)Math.Sqrt(radiiTerm) * rx;
                ry = (float)Math.Sqrt(radiiTerm) * ry;
              }

              // Here dx and dy are reused to hold the numerator and denominator of the centre
              // coefficient. Rounding can make the numerator slightly negative when the radii
              // were just scaled to fit; that is taken as 0, the centre on the chord.
              dx = Math.Pow(rx, 2) * Math.Pow(ry, 2) - Math.Pow(rx, 2) * Math.Pow(y1p, 2) - Math.Pow(ry, 2) * Math.Pow(x1p, 2);
              dy = Math.Pow(rx, 2) * Math.Pow(y1p, 2) + Math.Pow(ry, 2) * Math.Pow(x1p, 2);
              // In the example the numerator is 25*25 - 0 - 25*25 = 0, so coef is 0 and the centre
              // falls on the chord's midpoint, (5,0).
              double coef = Math.Sqrt(Math.Max(0, dx/dy));

              // Two ellipses fit the two points. Equal large-arc and sweep flags pick the negative
              // root, which puts the centre on the opposite side of the chord from the positive
              // root.
              if (sweepArc == largeArc) coef *= -1;
              
              // The centre in the rotated frame, measured from the chord's midpoint.
              double cxp = coef * ((rx * y1p) / ry);
              double cyp = coef * ((ry * x1p) / rx) * -1;

              // The centre is rotated back by phi and then added to the midpoint, which gives it
              // in path coordinates.
              dx = ((cosphi * cxp) + ((-1) * sinphi * cyp));
              dy = ((sinphi * cxp) + (cosphi * cyp));

              double cx = (x1 + x2) / 2.0 + dx;
              double cy = (y1 + y2) / 2.0 + dy;
              
              PointF CenterArc      = new PointF((float)cx, (float)cy);

              // Rotating the end points by -rotdeg about the centre puts them in the frame of the
              // unrotated ellipse that AddArc draws, which is the frame its angles are measured
              // in.
              System.Drawing.Drawing2D.Matrix topLeft = new System.Drawing.Drawing2D.Matrix();
              topLeft.RotateAt(-rotdeg, CenterArc); 
              PointF startPointF = new PointF((float)x1, (float)y1); 
              PointF endPointF = new PointF((float)x2, (float)y2); 
              PointF[] startEnd   = new PointF[2]; 
              startEnd[0] = startPointF; 
              startEnd[1] = endPointF; 

              topLeft.TransformPoints(startEnd);
              // a1 is the start angle: the angle between the positive x axis, held in vector1, and
              // the vector from the centre to the start.
              PointF vector1 = new PointF(1, 0); 
              PointF vector2 = new PointF();
              vector2.X = (float)((startEnd[0]).X - cx);
              vector2.Y = (float)((startEnd[0]).Y - cy);
              double a1 = NORROTO.MiscMath.AngleByVectorsInDegrees2(vector1, vector2); 
              
              // The sweep is the angle from the start vector to the end vector.
              vector1 = vector2; 
              vector2.X = (float)((startEnd[1]).X - cx); 
              vector2.Y = (float)((startEnd[1]).Y - cy);
              
              float sweepAngle = (float)NORROTO.MiscMath.AngleByVectorsInDegrees2(vector1, vector2);

              // The sign of the sweep is forced to agree with the flag. A set flag needs a
              // positive sweep, which GDI+ draws clockwise, and a clear flag needs a negative one.
              // A returned -90 with the flag set becomes 270; a returned 90 with the flag clear
              // becomes -270.
              if (sweepArc)
              {
                if (sweepAngle < 0) sweepAngle += 360;
              }
              else if (sweepAngle > 0)
              {
                sweepAngle -= 360;
              }
              
              // The arc is drawn on the axis-aligned ellipse bounded by the centre plus or minus
              // the radii. It is then turned by rotdeg about the centre, which undoes the earlier
              // -rotdeg. AddPath with connect set to true joins the arc to the figure's last
              // point.
              System.Drawing.Drawing2D.Matrix topLeftRotate = new System.Drawing.Drawing2D.Matrix();
              topLeftRotate.RotateAt(rotdeg, CenterArc); 
              GraphicsPath arc = new GraphicsPath();
              arc.AddArc(
                (float)(cx - rx), 
                (float)(cy - ry), 
                (float)rx * 2, 
                (float)ry * 2, 
                (float)a1, 
                sweepAngle);
              arc.Transform(topLeftRotate);
              gp.AddPath(arc, true);

              StartPoint.X = endArc.X;
              CurrentPoint.X = endArc.X;
              StartPoint.Y = endArc.Y;
              CurrentPoint.Y = endArc.Y;
              break;
              
            case "MSAvalon.Windows.Media.LineSegment":
              LineSegment l = pSegment as LineSegment;
              
              gp.AddLine((float)CurrentPoint.X, (float)CurrentPoint.Y, (float)l.Point.X, (float)l.Point.Y);
              CurrentPoint.X = l.Point.X;
              CurrentPoint.Y = l.Point.Y;
              
              StartPoint.X = CurrentPoint.X;
              StartPoint.Y = CurrentPoint.Y;
              break;
              
            case "MSAvalon.Windows.Media.PolyBezierSegment":
              PolyBezierSegment p = pSegment as PolyBezierSegment;
              PointF[] priv_Points = p.Points.PointCollectionAsPointF();
              
              // AddBeziers needs 3n+1 points, and the first point must be the current pen
              // position, which is put in front of the segment's 3n points.
              PointF[] fromPen = new PointF[priv_Points.Length + 1];
              fromPen[0] = CurrentPoint.PointAsPointF();
              priv_Points.CopyTo(fromPen, 1);
              gp.AddBeziers(fromPen);
              
              // The pen ends on the last point. The collection needs at least one point, since
              // index Length - 1 is read, and AddBeziers needs 3n points here to make the 3n+1 it
              // is given.
              CurrentPoint.X = priv_Points[priv_Points.Length - 1].X;
              CurrentPoint.Y = priv_Points[priv_Points.Length - 1].Y;
              break;
              
            // AddLines starts at the collection's own first point, not at the pen. While the
            // figure is open, GDI+ joins that first point to the figure's previous point. The pen
            // ends on the last point.
            case "MSAvalon.Windows.Media.PolyLineSegment":
              PolyLineSegment k = pSegment as PolyLineSegment;
              PointF[] p1 = k.Points.PointCollectionAsPointF();
              
              gp.AddLines(p1);
              CurrentPoint.X = p1[p1.Length - 1].X;
              CurrentPoint.Y = p1[p1.Length - 1].Y;
              break;
              
            case "MSAvalon.Windows.Media.PolyQuadraticBezierSegment":
              PolyQuadraticBezierSegment o = pSegment as PolyQuadraticBezierSegment;
              PointF[] p2 = o.Points.PointCollectionAsPointF();
              
              // Each pair, control then end, is lifted to a cubic by the two-thirds rule, as for a
              // QuadraticBezierSegment.
              for (int n = 0; n + 1 < p2.Length; n += 2)
              {
                // Curve n starts at the pen when n is 0, and otherwise at the previous pair's end,
                // p2[n - 1]. Five points give curves for n = 0 and n = 2; the fifth point draws
                // nothing but still becomes the pen.
                PointF from = n == 0 ? CurrentPoint.PointAsPointF() : p2[n - 1];
                gp.AddBezier(from,
                  new PointF((from.X + 2 * p2[n].X) / 3, (from.Y + 2 * p2[n].Y) / 3),
                  new PointF((2 * p2[n].X + p2[n + 1].X) / 3, (2 * p2[n].Y + p2[n + 1].Y) / 3),
                  p2[n + 1]);
              }
              CurrentPoint.X = p2[p2.Length - 1].X;
              CurrentPoint.Y = p2[p2.Length - 1].Y;
              break;
              
            case "MSAvalon.Windows.Media.QuadraticBezierSegment":
              QuadraticBezierSegment q = pSegment as QuadraticBezierSegment;
              // These are the usual two-thirds rule for lifting a quadratic curve, control Point1
              // and end Point2, to a cubic. For example, a start of 0 and a control of 3 give a
              // first cubic control of 2.
              double cx1    = (CurrentPoint.X + 2 * q.Point1.X) / 3;
              double cy1    = (CurrentPoint.Y + 2 * q.Point1.Y) / 3;
              double cx2    = (2 * q.Point1.X + q.Point2.X) / 3;
              double cy2    = (2 * q.Point1.Y + q.Point2.Y) / 3;

              gp.AddBezier((float)CurrentPoint.X, (float)CurrentPoint.Y, (float)cx1, (float)cy1, (float)cx2, (float)cy2, (float)q.Point2.X, (float)q.Point2.Y);
              CurrentPoint.X = q.Point2.X;
              CurrentPoint.Y = q.Point2.Y;
              StartPoint.X  = q.Point2.X;
              StartPoint.Y  = q.Point2.Y;
              break;
              
            // Moves the pen without drawing and records the point a CloseSegment returns to. gp
            // gets no point from this segment.
            case "MSAvalon.Windows.Media.StartSegment":
              StartSegment s = pSegment as StartSegment;
              CurrentPoint.X = s.Point.X;
              CurrentPoint.Y = s.Point.Y;
              StartPoint.X  = CurrentPoint.X;
              pPoint3.X      = CurrentPoint.X;
              StartPoint.Y  = CurrentPoint.Y;
              pPoint3.Y      = CurrentPoint.Y;
              break;
              
            default:
              break;
          }
        }
        
        // A figure that drew nothing, such as one holding only a StartSegment, is dropped; any
        // other figure is added without a joining line. gp is cleared in both cases, so the next
        // figure starts empty.
        if (gp.PathData.Points.Length == 0)
        {
          gp.Reset();
        }
        else
        {
          graphicsPath.AddPath(gp, false);
          gp.Reset();
        }
      }
    }

    /// <summary>
    /// Rebuilds the path before the base handling runs, so the path already matches _figures by
    /// then.
    /// </summary>
    protected override void OnChanged()
    {
      ReloadPathData();
      base.OnChanged();
    }
    
    
    /// <summary>
    /// Rebuilds graphicsPath from _figures; ReloadPathData empties the path first.
    /// </summary>
    internal override void Reset()
    {
      ReloadPathData();
    }
    
    /// <summary>
    /// Parses path-data text into Figures in two passes. The first pass splits the text into
    /// tokens, each either a signed number or a single command letter. The second pass reads each
    /// command together with the tokens that follow it. Drawing commands add to the current figure,
    /// so the text must start with M or m, since currentSegments is null before that. The method
    /// returns true, and a command without enough numbers after it ends parsing while keeping the
    /// figures built so far.
    /// </summary>
    internal bool ParseCommands(string pData)
    {
      PathSegmentCollection currentSegments = null;
      PathFigure currentFigure = null;
      Figures.Clear();
      
      // The current point used by relative commands and by H, V, S and T. It carries over from one
      // figure to the next.
      Point currentPoint = new Point();
      // The second control point of a C or S, and the control point of a Q or T, just read: a
      // smooth S or T that follows reflects it about the current point.
      Point cubicControl = null;
      Point quadControl = null;
      pData.Trim();
      StringCollection originalPath = new StringCollection();
      
      int Length = pData.Length;
      string num;
      char c;
      
      // First pass. Characters that are neither a digit, a sign nor a letter, such as spaces and
      // commas, only separate tokens.
      for (int i = 0; i < Length; i++)
      {
        num = "";
        c = pData[i];
        
        // A number runs from a digit or a sign through the digits and decimal points after it. A
        // later sign ends the number and starts the next one, so 10-5 gives 10 and -5.
        if (Char.IsDigit(c) || c == '-' || c == '+')
        {
          num = num + c;
          
          while (true)
          {
            if (pData.Length == i + 1)
            {
              break;
            }
            else
            {
              if (Char.IsDigit(pData[i + 1]) || pData[i + 1] == '.')
              {
                num = num + pData[i + 1];
                i++;
              }
              else
              {
                if (pData[i + 1] == '-' || pData[i + 1] == '+')
                {
                  if (num.Length == 0)
                  {
                    num = num + pData[i + 1];
                    i++;
                  }
                  else
                  {
                    break;
                  }
                }
                else
                {
                  break;
                }
              }
            }
          }
          
          originalPath.Add(num);
        }
        else if (Char.IsLetter(c) && c != 'e')
        {
          num = num + c;
          originalPath.Add(num);
        }
      }
      
      // Second pass. Parameters is how many number tokens the command takes; Z, z and unknown
      // letters take none.
      Length = originalPath.Count;
      for (int i = 0; i < Length; i++)
      {
        string s = originalPath[i];
        s.Trim();
        if (s.Length != 0)
        {
          char thisCommand = s[0];
          int Parameters = 0;
          
          switch (thisCommand)
          {
            case 'M':
            case 'L':
            case 'm':
            case 'l':
            case 't':
            case 'T':
              // moveto, lineto
              Parameters = 2;
              break;
              
            case 'H':
            case 'h':
            case 'v':
            case 'V':
              // horizontal, vertical lineto
              Parameters = 1;
              break;
              
            case 'c':
            case 'C':
              // curveto
              Parameters = 6;
              break;
              
            case 'q':
            case 'Q':
            case 'S':
            case 's':
              // quadratic and smooth curveto
              Parameters = 4;
              break;
              
            case 'a':
            case 'A':
              // arc
              Parameters = 7;
              break;
              
            default:
              break;
          }
          
          // Counts the tokens after the command, up to Parameters, stopping at the end of the list
          // or at a command letter. With L followed by one number, j stops at 1, which is less
          // than 2, so parsing ends.
          int j = 0;
          for (; j < Parameters; j++)
          {
            if (i + j + 1 >= originalPath.Count)
            {
              break;
            }
            if (Char.IsLetter(originalPath[i + j + 1], 0) && originalPath[i + j + 1][0] != 'e')
            {
              break;
            }
          }
          
          if (j != Parameters)
          {
            // Badly formed command: stop parsing
            break;
          }
          else
          {
            // The previous command's control points are kept for S and T and then cleared. S
            // reflects a control point only when the command just before was C, c, S or s, and T
            // only when it was Q, q, T or t.
            Point lastCubicControl = cubicControl;
            Point lastQuadControl = quadControl;
            cubicControl = null;
            quadControl = null;
            switch (thisCommand)
            {
              // Closes the current figure. If more tokens follow, a new figure is opened for them
              // without a StartSegment, and currentPoint stays where the last command ended.
              case 'z':
              case 'Z':
                CloseSegment pClose = new CloseSegment();
                currentSegments.Add(pClose);            
                if (originalPath.Count != i + 1)
                {
                  currentFigure = new PathFigure();
                  currentSegments = currentFigure.Segments;
                  this.Figures.Add(currentFigure);
                }
                break;
                
              // Opens a figure with a StartSegment. thisCommand becomes L, so any extra pairs
              // after M repeat as lines: M 0 0 10 10 gives a start at (0,0) and a line to (10,10).
              case 'M':
                currentFigure = new PathFigure();
                currentSegments = currentFigure.Segments;
                this.Figures.Add(currentFigure);
                             
                StartSegment pStart = new StartSegment();
                pStart.Point.X = (float.Parse(originalPath[i+1]));
                pStart.Point.Y = (float.Parse(originalPath[i+2]));
                currentSegments.Add(pStart);

                thisCommand = 'L';
                currentPoint.X = pStart.Point.X;
                currentPoint.Y = pStart.Point.Y;
                break;
                
              // Works as M does, but the start is offset by currentPoint, and extra pairs repeat
              // as relative lines.
              case 'm':
                currentFigure = new PathFigure();
                currentSegments = currentFigure.Segments;
                this.Figures.Add(currentFigure);
                             
                StartSegment pStartRel = new StartSegment();
                pStartRel.Point.X = (float.Parse(originalPath[i+1])) + currentPoint.X;
                pStartRel.Point.Y = (float.Parse(originalPath[i+2])) + currentPoint.Y;
                currentSegments.Add(pStartRel);

                thisCommand = 'l';
                currentPoint.X = pStartRel.Point.X;
                currentPoint.Y = pStartRel.Point.Y;
                break;
                
              case 'L':
                LineSegment pLine = new LineSegment();
                
                pLine.Point.X = (float.Parse(originalPath[i+1]));
                pLine.Point.Y = (float.Parse(originalPath[i+2]));
                currentSegments.Add(pLine);
                        
                currentPoint.X = pLine.Point.X;
                currentPoint.Y = pLine.Point.Y;
                break;
                
              case 'l':
                LineSegment pLineL = new LineSegment();
                
                pLineL.Point.X = (float.Parse(originalPath[i+1]));
                pLineL.Point.Y = (float.Parse(originalPath[i+2]));
                pLineL.Point.X += currentPoint.X;
                pLineL.Point.Y += currentPoint.Y;
                currentSegments.Add(pLineL);
                        
                currentPoint.X = pLineL.Point.X;
                currentPoint.Y = pLineL.Point.Y;
                break;
                
              case 'q':
                QuadraticBezierSegment qbs = new QuadraticBezierSegment();
                // The first pair is the control point, Point1, and the second the end, Point2. The
                // current point moves to the end.
                qbs.Point1.X = (float.Parse(originalPath[i+1])) + currentPoint.X;
                qbs.Point1.Y = (float.Parse(originalPath[i+2])) + currentPoint.Y;
                qbs.Point2.X = (float.Parse(originalPath[i+3])) + currentPoint.X;
                qbs.Point2.Y = (float.Parse(originalPath[i+4])) + currentPoint.Y;
                currentPoint.X = qbs.Point2.X;
                currentPoint.Y = qbs.Point2.Y;
                quadControl = qbs.Point1;
                currentSegments.Add(qbs);
                break;
                
              case 'v':
                LineSegment LineV = new LineSegment();
                LineV.Point.Y = (float.Parse(originalPath[i+1])) + currentPoint.Y;
                LineV.Point.X = currentPoint.X;
                currentSegments.Add(LineV);
                
                currentPoint.X = LineV.Point.X;
                currentPoint.Y = LineV.Point.Y;
                break;
                
              // An absolute cubic curve. Its Point2 is kept so that a following S or s can reflect
              // it.
              case 'C':
                BezierSegment bsC = new BezierSegment();
                bsC.Point1.X = (float.Parse(originalPath[i+1]));
                bsC.Point1.Y = (float.Parse(originalPath[i+2]));
                bsC.Point2.X = (float.Parse(originalPath[i+3]));
                bsC.Point2.Y = (float.Parse(originalPath[i+4]));
                bsC.Point3.X = (float.Parse(originalPath[i+5]));
                bsC.Point3.Y = (float.Parse(originalPath[i+6]));
                currentPoint.X = bsC.Point3.X;
                currentPoint.Y = bsC.Point3.Y;
                cubicControl = bsC.Point2;
                currentSegments.Add(bsC);
                break;
                
                // All three points are offset by the same current point, the one from before this
                // curve.
                case 'c':
                BezierSegment bsc = new BezierSegment();
                bsc.Point1.X = (float.Parse(originalPath[i+1])) + currentPoint.X;
                bsc.Point1.Y = (float.Parse(originalPath[i+2])) + currentPoint.Y;
                bsc.Point2.X = (float.Parse(originalPath[i+3])) + currentPoint.X;
                bsc.Point2.Y = (float.Parse(originalPath[i+4])) + currentPoint.Y;
                bsc.Point3.X = (float.Parse(originalPath[i+5])) + currentPoint.X;
                bsc.Point3.Y = (float.Parse(originalPath[i+6])) + currentPoint.Y;
                currentPoint.X = bsc.Point3.X;
                currentPoint.Y = bsc.Point3.Y;
                cubicControl = bsc.Point2;
                currentSegments.Add(bsc);
                break;
                
              case 'Q':
                QuadraticBezierSegment qbsQ = new QuadraticBezierSegment();
                qbsQ.Point1.X = (float.Parse(originalPath[i+1]));
                qbsQ.Point1.Y = (float.Parse(originalPath[i+2]));
                qbsQ.Point2.X = (float.Parse(originalPath[i+3]));
                qbsQ.Point2.Y = (float.Parse(originalPath[i+4]));
                currentPoint.X = qbsQ.Point2.X;
                currentPoint.Y = qbsQ.Point2.Y;
                quadControl = qbsQ.Point1;
                currentSegments.Add(qbsQ);
                break;
                
              // An absolute arc. The flags are read as integers: 0 clears a flag and any other
              // value sets it.
              case 'A':
              {
                ArcSegment arcSegment = new ArcSegment();
                arcSegment.RadiusX = (float.Parse(originalPath[i+1]));
                arcSegment.RadiusY = (float.Parse(originalPath[i+2]));
                arcSegment.XRotation = (float.Parse(originalPath[i+3]));
                
                if (int.Parse(originalPath[i+4]) == 0)
                {
                  arcSegment.LargeArc = false;
                }
                else
                {
                  arcSegment.LargeArc = true;
                }
                
                if (int.Parse(originalPath[i+5]) == 0)
                {
                  arcSegment.SweepFlag = false;
                }
                else
                {
                  arcSegment.SweepFlag = true;
                }
                
                arcSegment.Point.X = (float.Parse(originalPath[i+6]));
                arcSegment.Point.Y = (float.Parse(originalPath[i+7]));
                
                currentSegments.Add(arcSegment);
                currentPoint.X = arcSegment.Point.X;
                currentPoint.Y = arcSegment.Point.Y;
                }
                break;
                
              case 'a':
              {
                ArcSegment arcSegment = new ArcSegment();
                // Only the end point is relative to the current point.
                arcSegment.RadiusX = (float.Parse(originalPath[i+1]));
                arcSegment.RadiusY = (float.Parse(originalPath[i+2]));
                arcSegment.XRotation = (float.Parse(originalPath[i+3]));
                if (int.Parse(originalPath[i+4]) == 0)
                {
                  arcSegment.LargeArc = false;
                }
                else
                {
                  arcSegment.LargeArc = true;
                }
                if (int.Parse(originalPath[i+5]) == 0)
                {
                  arcSegment.SweepFlag = false;
                }
                else
                {
                  arcSegment.SweepFlag = true;
                }
                arcSegment.Point.X = (float.Parse(originalPath[i+6])) + currentPoint.X;
                arcSegment.Point.Y = (float.Parse(originalPath[i+7])) + currentPoint.Y;
                currentSegments.Add(arcSegment);
                currentPoint.X = arcSegment.Point.X;
                currentPoint.Y = arcSegment.Point.Y;
                }
                break;
                
              case 'H':
                LineSegment LineH = new LineSegment();
                LineH.Point.X = (float.Parse(originalPath[i + 1]));
                LineH.Point.Y = currentPoint.Y;
                currentSegments.Add(LineH);
                
                currentPoint.X = LineH.Point.X;
                currentPoint.Y = LineH.Point.Y;
                break;
                
              case 'h':
                LineSegment Lineh = new LineSegment();
                Lineh.Point.X = (float.Parse(originalPath[i + 1])) + currentPoint.X;
                Lineh.Point.Y = currentPoint.Y;
                currentSegments.Add(Lineh);
                
                currentPoint.X = Lineh.Point.X;
                currentPoint.Y = Lineh.Point.Y;
                break;
                
              case 'V':
                LineSegment pLineV = new LineSegment();
                pLineV.Point.Y = (float.Parse(originalPath[i+1]));
                pLineV.Point.X = currentPoint.X;
                currentSegments.Add(pLineV);
                
                currentPoint.X = pLineV.Point.X;
                currentPoint.Y = pLineV.Point.Y;
                break;
                
              case 'S':
              case 's':
              {
                // A cubic curve whose first control point is the reflection of the last C or S
                // control point about the current point, or the current point itself.
                BezierSegment bsS = new BezierSegment();
                // Only s offsets Point2 and Point3; Point1 comes from the reflection in both
                // cases. With the pen at (10,10) and a last control point of (5,10), Point1 is
                // (15,10).
                double offsetX = thisCommand == 's' ? currentPoint.X : 0;
                double offsetY = thisCommand == 's' ? currentPoint.Y : 0;
                bsS.Point1.X = lastCubicControl != null ? 2 * currentPoint.X - lastCubicControl.X : currentPoint.X;
                bsS.Point1.Y = lastCubicControl != null ? 2 * currentPoint.Y - lastCubicControl.Y : currentPoint.Y;
                bsS.Point2.X = (float.Parse(originalPath[i+1])) + offsetX;
                bsS.Point2.Y = (float.Parse(originalPath[i+2])) + offsetY;
                bsS.Point3.X = (float.Parse(originalPath[i+3])) + offsetX;
                bsS.Point3.Y = (float.Parse(originalPath[i+4])) + offsetY;
                currentPoint.X = bsS.Point3.X;
                currentPoint.Y = bsS.Point3.Y;
                cubicControl = bsS.Point2;
                currentSegments.Add(bsS);
              }
                break;
                
              case 'T':
              case 't':
              {
                // A quadratic curve whose control point is the reflection of the last Q or T
                // control point about the current point, or the current point itself.
                QuadraticBezierSegment qbsT = new QuadraticBezierSegment();
                qbsT.Point1.X = lastQuadControl != null ? 2 * currentPoint.X - lastQuadControl.X : currentPoint.X;
                qbsT.Point1.Y = lastQuadControl != null ? 2 * currentPoint.Y - lastQuadControl.Y : currentPoint.Y;
                // Only t offsets the end point. When no Q or T came just before, the control point
                // equals the current point, so the curve is a straight line.
                qbsT.Point2.X = (float.Parse(originalPath[i+1])) + (thisCommand == 't' ? currentPoint.X : 0);
                qbsT.Point2.Y = (float.Parse(originalPath[i+2])) + (thisCommand == 't' ? currentPoint.Y : 0);
                currentPoint.X = qbsT.Point2.X;
                currentPoint.Y = qbsT.Point2.Y;
                quadControl = qbsT.Point1;
                currentSegments.Add(qbsT);
              }
                break;
                
              default:
                break;
            }
          }
          
          // Handles implicit repeats. When a number rather than a letter follows this command's
          // parameters, the command letter is written over its last parameter token and i is set
          // so the next iteration reads it there. For L 1 2 3 4, the token at index 2 becomes L, i
          // becomes 1, and the loop's i++ lands on it to read 3 and 4.
          if (Parameters > 0 && i + Parameters + 1 < originalPath.Count && !Char.IsLetter(originalPath[i + Parameters + 1], 0))
          {
            originalPath[i + Parameters] = thisCommand.ToString();
            i = i + Parameters - 1;
          }
          else
          {
            // Otherwise i skips past the parameters, and the loop's i++ then reaches the next
            // command.
            i = i + Parameters;
          }
        }
      }
      
      return true;
    }
    
    /// <summary>
    /// Writes the geometry into thisElement. In verbose mode it writes the base attributes plus a
    /// PathGeometry.Figures child holding the figure tree. Otherwise it writes compact text with
    /// one letter per segment and X,Y pairs, whose commas ParseCommands treats as separators.
    /// Compact mode needs thisElement to carry a Data attribute already, since it appends to that
    /// attribute's value.
    /// </summary>
    internal override void AddXmlAttributes(XmlElement thisElement)
    {
      if (FrameworkElement.SerializeVerbose)
      {
        base.AddXmlAttributes(thisElement);  
        
        XmlElement PathGeometryFigures = AddXmlElement( "PathGeometry.Figures", thisElement);
        _figures.Serialize(PathGeometryFigures);  
      }
      else
      {
        string str = "";
        
        for (int i = 0; i < _figures.Count; i++)
        {
          PathFigure pFigure = _figures[i] as PathFigure;
          
          for (int j = 0; j < pFigure.Segments.Count; j++)
          {
            PathSegment pSegment = pFigure.Segments[j] as PathSegment;
            // Segments are matched here by exact type name as well; segments of other types add no
            // text.
            string pSegmentClass = pSegment.GetType().ToString();
            
            switch (pSegmentClass)
            {
              case "MSAvalon.Windows.Media.CloseSegment":
                str = str + "Z ";
                break;
                
              // S and s curves were stored as BezierSegment, so they come back out as C, with the
              // reflected control point written out.
              case "MSAvalon.Windows.Media.BezierSegment":
                BezierSegment b = pSegment as BezierSegment;
                str = str + "C ";
                str = str + b.Point1.X.ToString();
                str = str + ",";
                str = str + b.Point1.Y.ToString();
                str = str + " ";
                str = str + b.Point2.X.ToString();
                str = str + ",";
                str = str + b.Point2.Y.ToString();
                str = str + " ";
                str = str + b.Point3.X.ToString();
                str = str + ",";
                str = str + b.Point3.Y.ToString();
                str = str + " ";
                break;
                
              case "MSAvalon.Windows.Media.ArcSegment":
                ArcSegment a = pSegment as ArcSegment;
                str = str + "A ";
                str = str + a.RadiusX.ToString();
                str = str + " ";
                str = str + a.RadiusY.ToString();
                str = str + " ";
                str = str + a.XRotation.ToString();
                str = str + " ";
                // The flags are written as 1 or 0, as the parser above reads them with int.Parse.
                str = str + (a.LargeArc ? "1" : "0");
                str = str + " ";
                str = str + (a.SweepFlag ? "1" : "0");
                str = str + " ";
                str = str + a.Point.X.ToString();
                str = str + ",";
                str = str + a.Point.Y.ToString();
                str = str + " ";
                break;
                
              case "MSAvalon.Windows.Media.LineSegment":
                LineSegment l = pSegment as LineSegment;
                // Lines parsed from H, V, h, v or l were stored as absolute LineSegments, so they
                // come back out as L.
                str = str + "L ";
                str = str + l.Point.X.ToString();
                str = str + ",";
                str = str + l.Point.Y.ToString();
                str = str + " ";
                break;
                
              case "MSAvalon.Windows.Media.PolyBezierSegment":
                PolyBezierSegment p = pSegment as PolyBezierSegment;
                str = str + "C ";
                str = str + p.Points.ToString();
                str = str + " ";
                break;
                
              case "MSAvalon.Windows.Media.PolyLineSegment":
                PolyLineSegment k = pSegment as PolyLineSegment;
                str = str + "L ";
                str = str + k.Points.ToString();
                str = str + " ";
                break;
                
              case "MSAvalon.Windows.Media.PolyQuadraticBezierSegment":
                PolyQuadraticBezierSegment o = pSegment as PolyQuadraticBezierSegment;
                str = str + "Q ";
                str = str + o.Points.ToString();
                str = str + " ";
                break;
                
              case "MSAvalon.Windows.Media.QuadraticBezierSegment":
                QuadraticBezierSegment q = pSegment as QuadraticBezierSegment;  
                // The control point, Point1, is written before the end, Point2, as the parser reads
                // them for Q.
                str = str + "Q ";
                str = str + q.Point1.X.ToString();
                str = str + ",";
                str = str + q.Point1.Y.ToString();
                str = str + " ";
                str = str + q.Point2.X.ToString();
                str = str + ",";
                str = str + q.Point2.Y.ToString();
                str = str + " ";
                break;
                
              case "MSAvalon.Windows.Media.StartSegment":
                StartSegment s = pSegment as StartSegment;
                // A StartSegment is written as an absolute M, so a relative m in the parsed text
                // comes back as M with its resolved point.
                str = str + "M ";
                str = str + s.Point.X.ToString();
                str = str + ",";
                str = str + s.Point.Y.ToString();
                str = str + " ";
                break;
                
              default:
                break;
            }
          }
          
          // Each figure's text is appended to the Data value as it stands, and str is cleared for
          // the next figure.
          string tempStr = thisElement.Attributes["Data"].Value;
          tempStr += str;
          thisElement.Attributes["Data"].Value = tempStr;
          str = "";

        }
      }
    }
  }
}

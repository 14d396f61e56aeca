/*
 * Table lays out the rows of its Body as a grid and paints them in DrawXAML. A measuring pass
 * makes each column the larger of an equal share of the table width and its widest child, and each
 * row as tall as its tallest child. A drawing pass then fills each cell with the row background
 * and draws the cell's children at the cell's top-left corner. Width and Height fall back to the
 * parent's size and then to fixed defaults.
 */
using System.Collections;

using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;
using MSAvalon.Windows;
using MSAvalon.Windows.Documents;
using MSAvalon.Windows.Serialization;

using NORROTO;

namespace MSAvalon.Windows.Documents
{
    public class Table : FrameworkElement, IAddChild
    {
        /// <summary>
        /// DrawXAML reads rows only from this field, not from objects passed to AddChild, so it
        /// must be set before the table is drawn.
        /// </summary>
        public Body Body;

        public Table()
        {
        }

        public override Length Width
        {
            get
            {
                // The table's own WIDTH is used first, then the parent's width if the parent is a
                // FrameworkElement, else 800. For example, a table with no width of its own inside
                // a 640-wide element is 640 wide.
                object o = GetValue(WidthProperty);
                if (o != null)
                    return (Length)o;
                FrameworkElement pFE = Parent as FrameworkElement;
                if (pFE != null)
                    return pFE.Width;
                return new Length(800);
            }
            set
            {
                SetValue(WidthProperty, value);
            }
        }


        public override Length Height
        {
            get
            {
                // Same fallback order as Width, ending at 600.
                object o = GetValue(HeightProperty);
                if (o != null)
                    return (Length)o;
                FrameworkElement pFE = Parent as FrameworkElement;
                if (pFE != null)
                    return pFE.Height;
                return new Length(600);
            }
            set
            {
                SetValue(HeightProperty, value);
            }
        }
        #region IAddChild
        // Always allow StringOrObject's
        public void AddChild(object o)
        {
            // A FrameworkElement child gets this table as its parent; every object is kept in the
            // child list.
            FrameworkElement fe = o as FrameworkElement;
            if (fe != null)
            {
                fe.OnNewParent(this);
            }
            _children.Add(o);
        }

        public void AddText(string s)
        {
        }
        #endregion 

        internal override bool DrawXAML(System.Drawing.Graphics g)
        {
            float x = 0;
            float y = 0;
            float colW = 0;

            // The column count is the largest cell count of any row. Rows with fewer cells simply
            // end early.
            int nColWMax = 0;
            int n;
            for (n = 0; n < Body.Rows.Count; n++)
            {
                if (Body.Rows[n].Cells.Count > nColWMax)
                    nColWMax = Body.Rows[n].Cells.Count;
            }
            double[] dblCellW = new double[nColWMax];
            double[] dblRowH = new double[Body.Rows.Count];

            // This equal share is the minimum column width: a table 800 wide with 4 columns gives
            // 200. With no rows the divisor is 0, which gives an infinite float that no loop
            // reads.
            colW = (float)Width.Value / nColWMax;


            // Calculate col widths and row heights
            for (n = 0; n < this.Body.Rows.Count; n++)
            {
                Row rTestRow = this.Body.Rows[n];
                for (int i = 0; i < rTestRow.Cells.Count; i++)
                {
                    // Every child of a cell must be a FrameworkElement. The values in psize after
                    // Arrange are taken as that child's size.
                    Size psize = new Size();
                    Cell TestCell = rTestRow.Cells[i];
                    System.Collections.IEnumerator ie = TestCell.Children;
                    ie.Reset();
                    while (ie.MoveNext())
                    {
                        FrameworkElement ve = ie.Current as FrameworkElement;
                        ve.Arrange(psize);
                        // A column is at least colW wide and grows to its widest child. With colW
                        // 200 and children 150 and 260 wide in that column, it becomes 260. Cells
                        // with no children add nothing, so a row whose cells are all empty has
                        // height 0.
                        if (dblCellW[i] < colW)
                            dblCellW[i] = colW;
                        if (dblCellW[i] < psize.Width)
                            dblCellW[i] = psize.Width;
                        if (dblRowH[n] < psize.Height)
                            dblRowH[n] = psize.Height;
                    }
                }
            }


            // Draw
            for (n = 0; n < this.Body.Rows.Count; n++)
            {
                Row rTestRow = this.Body.Rows[n];
                // A null brush means the row gets no fill; only its children are drawn.
                System.Drawing.Brush b = GetBrush(rTestRow.Background);
                for (int i = 0; i < rTestRow.Cells.Count; i++)
                {
                    Size psize = new Size();
                    Cell TestCell = rTestRow.Cells[i];
                    System.Collections.IEnumerator ie = TestCell.Children;
                    ie.Reset();
                    if (!ie.MoveNext())
                    {
                        // Each paint is wrapped in Save and Restore, so the translation to the
                        // cell origin (x, y) is undone before the next cell.
                        System.Drawing.Drawing2D.GraphicsState save = g.Save();
                        System.Drawing.Drawing2D.Matrix stateMatrix = g.Transform;
                        stateMatrix.Multiply(new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, (float)x, (float)y));
                        g.Transform = stateMatrix;
                        if (b != null)
                            g.FillRectangle(b, 0, 0, (float)dblCellW[i] - 1, (float)dblRowH[n] - 1);
                        g.Restore(save);
                    }
                    else
                    {
                        // The emptiness test advanced the enumerator, so it is reset before every
                        // child is drawn.
                        ie.Reset();
                        while (ie.MoveNext())
                        {
                            FrameworkElement ve = ie.Current as FrameworkElement;
                            System.Drawing.Drawing2D.GraphicsState save = g.Save();
                            System.Drawing.Drawing2D.Matrix stateMatrix = g.Transform;
                            // Each child gets its own translation to the same cell origin, so
                            // several children in one cell are drawn on top of each other, with
                            // the background repainted under each one.
                            stateMatrix.Multiply(new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, (float)x, (float)y));
                            g.Transform = stateMatrix;
                            ve.Arrange(psize);
                            if (b != null)
                            {
                                g.FillRectangle(b, 0, 0, (float)dblCellW[i] - 1, (float)dblRowH[n] - 1);
                            }
                            ve.DrawXAML(g);
                            g.Restore(save);
                        }
                    }
                    // Column widths are shared by all rows, so cells line up even when rows have
                    // different cell counts.
                    x += (float)dblCellW[i];
                }
                y += (float)dblRowH[n];
                // The measured height is written back to the row, so Row.Height reports the height
                // from the last draw.
                rTestRow.SetValue(Row.HeightProperty, new Length(dblRowH[n]));
                x = 0;
            }

            return true;
        }
    }
}

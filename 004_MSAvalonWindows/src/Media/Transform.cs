/*
 * Holds 2D affine transforms as six doubles and applies them through System.Drawing. Matrix is a
 * plain value type laid out like a GDI+ matrix (M11, M12, M21, M22, OffsetX, OffsetY). Transform
 * stores one, starting as identity, and either folds it into a Graphics transform or maps a single
 * point with it. Subclasses can hook ApplyTransformAnimations, which runs before each Graphics
 * application, and can refill the stored values from a GDI+ matrix through Recalculate.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using MSAvalon.Windows.Media.Animation;

namespace MSAvalon.Windows.Media
{
    public struct Matrix
    {
        public double M11;
        public double M12;
        public double M21;
        public double M22;
        public double OffsetX;
        public double OffsetY;

        internal System.Drawing.Drawing2D.Matrix CreateDrawingMatrix()
        {
            // Each value narrows from double to float, so precision beyond float is lost.
            return new System.Drawing.Drawing2D.Matrix((float)M11, (float)M12, (float)M21, (float)M22, (float)OffsetX, (float)OffsetY);
        }
    }

    public class Transform : MSAvalon.Windows.Media.Animation.Animatable
    {
        protected Matrix _value;
        public Transform()
        {
            _value.M11 = 1; _value.M12 = 0;
            _value.M21 = 0; _value.M22 = 1;
            _value.OffsetX = 0; _value.OffsetY = 0;
        }

        /// <summary>
        /// Value is read-only here, while the Matrix property reads and writes the same field.
        /// </summary>
        public virtual Matrix Value
        {
            get{return _value;}
        }

        public virtual Matrix Matrix
        {
            get { return _value; }
            set { _value = value; }
        }

        protected virtual void ApplyTransformAnimations()
        {
        }

        internal virtual void ApplyTransform(Graphics g)
        {
            ApplyTransformAnimations();
            // Graphics.Transform returns a copy, so the product must be assigned back. Multiply
            // uses the default Prepend order, so this transform acts on coordinates before the
            // transform already set on g.
            System.Drawing.Drawing2D.Matrix m = g.Transform;
            m.Multiply(new System.Drawing.Drawing2D.Matrix((float)_value.M11, (float)_value.M12, (float)_value.M21, (float)_value.M22, (float)_value.OffsetX, (float)_value.OffsetY));
            g.Transform = m;
        }

        internal virtual System.Drawing.PointF ApplyTransform(float x, float y)
        {
            // Starting from identity leaves the result equal to this transform alone: x' = x*M11 +
            // y*M21 + OffsetX and y' = x*M12 + y*M22 + OffsetY. With M11 = 2, OffsetX = 5 and the
            // rest identity, (3, 4) maps to (11, 4).
            System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
            m.Multiply(new System.Drawing.Drawing2D.Matrix((float)_value.M11, (float)_value.M12, (float)_value.M21, (float)_value.M22, (float)_value.OffsetX, (float)_value.OffsetY));
            
            System.Drawing.PointF[] tmpPointArr = new PointF[1];
            tmpPointArr[0].X = x; tmpPointArr[0].Y = y;
            m.TransformPoints(tmpPointArr);
            return tmpPointArr[0];
        }

        protected virtual void Recalculate(System.Drawing.Drawing2D.Matrix m)
        {
            // A null matrix leaves the stored values as they were.
            if (m == null)
                return;
            // Elements lists m11, m12, m21, m22, dx, dy in that order, which matches the struct
            // layout.
            _value.M11 = m.Elements[0];
            _value.M12 = m.Elements[1];
            _value.M21 = m.Elements[2];
            _value.M22 = m.Elements[3];
            _value.OffsetX = m.Elements[4];
            _value.OffsetY = m.Elements[5];
        }

    }

    public sealed class MatrixTransform : MSAvalon.Windows.Media.Transform
    {
        public MatrixTransform()
        {
        }

        /// <summary>
        /// The base constructor sets identity first and every element is then overwritten here; the
        /// parameterless constructor keeps identity.
        /// </summary>
        public MatrixTransform(double m11, double m12, double m21, double m22, double OffX, double OffY)
        {
            _value.M11 = m11; _value.M12 = m12;
            _value.M21 = m21; _value.M22 = m22;
            _value.OffsetX = OffX; _value.OffsetY = OffY;
        }
    }
}

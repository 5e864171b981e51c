// Stand-in for part of AutoCAD's .NET API (Autodesk.AutoCAD.Geometry). Not AutoCAD: only what StructCAD uses.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        private double x;
        private double y;

        public Point2d(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X => x;
        public double Y => y;

        public override string ToString()
        {
            return "(" + x + "," + y + ")";
        }
    }

    public struct Point3d : IEquatable<Point3d>
    {
        private double x;
        private double y;
        private double z;

        public Point3d(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Point3d Origin => new Point3d(0, 0, 0);
        public double X => x;
        public double Y => y;
        public double Z => z;

        public double DistanceTo(Point3d p)
        {
            return (this - p).Length;
        }

        public Point3d TransformBy(Matrix3d m)
        {
            return m.Apply(this);
        }

        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.x + v.X, p.y + v.Y, p.z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.x - v.X, p.y - v.Y, p.z - v.Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.x - b.x, a.y - b.y, a.z - b.z);
        public static bool operator ==(Point3d a, Point3d b) => a.Equals(b);
        public static bool operator !=(Point3d a, Point3d b) => !a.Equals(b);

        public bool Equals(Point3d p)
        {
            return x == p.x && y == p.y && z == p.z;
        }

        public override bool Equals(object obj)
        {
            return obj is Point3d p && Equals(p);
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ (y.GetHashCode() * 397) ^ (z.GetHashCode() * 7919);
        }

        public override string ToString()
        {
            return "(" + x + "," + y + "," + z + ")";
        }

        internal Vector3d AsVector() => new Vector3d(x, y, z);
    }

    public struct Vector3d
    {
        private double x;
        private double y;
        private double z;

        public Vector3d(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public double X => x;
        public double Y => y;
        public double Z => z;
        public double Length => Math.Sqrt(x * x + y * y + z * z);

        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3d operator -(Vector3d a) => new Vector3d(-a.x, -a.y, -a.z);
        public static Vector3d operator *(Vector3d a, double f) => new Vector3d(a.x * f, a.y * f, a.z * f);
        public static Vector3d operator *(double f, Vector3d a) => a * f;
        public static Vector3d operator /(Vector3d a, double f) => new Vector3d(a.x / f, a.y / f, a.z / f);

        public double DotProduct(Vector3d v) => x * v.x + y * v.y + z * v.z;

        public Vector3d CrossProduct(Vector3d v) => new Vector3d(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);

        public Vector3d GetNormal()
        {
            double l = Length;
            return l == 0 ? this : this / l;
        }

        public Vector3d TransformBy(Matrix3d m)
        {
            return m.Apply(this);
        }

        /// Counter-clockwise angle from this vector to v, seen from the tip of refv, in [0, 2π).
        public double GetAngleTo(Vector3d v, Vector3d refv)
        {
            Vector3d n = refv.GetNormal();
            double a = Math.Atan2(CrossProduct(v).DotProduct(n), DotProduct(v));
            if (a < 0)
            {
                a += 2 * Math.PI;
            }
            return a >= 2 * Math.PI ? 0 : a;
        }

        /// The angle of this vector, projected on the plane, measured from the plane's X axis
        /// (arbitrary-axis algorithm) counter-clockwise about its normal, in [0, 2π).
        public double AngleOnPlane(Plane plane)
        {
            plane.GetAxes(out Vector3d ax, out Vector3d ay);
            double a = Math.Atan2(DotProduct(ay), DotProduct(ax));
            if (a < 0)
            {
                a += 2 * Math.PI;
            }
            return a >= 2 * Math.PI ? 0 : a;
        }

        public override string ToString()
        {
            return "(" + x + "," + y + "," + z + ")";
        }

        /// AutoCAD's arbitrary-axis algorithm: the X axis of the coordinate system of a normal.
        internal static void ArbitraryAxes(Vector3d normal, out Vector3d ax, out Vector3d ay)
        {
            Vector3d n = normal.GetNormal();
            if (Math.Abs(n.x) < 1.0 / 64 && Math.Abs(n.y) < 1.0 / 64)
            {
                ax = YAxis.CrossProduct(n).GetNormal();
            }
            else
            {
                ax = ZAxis.CrossProduct(n).GetNormal();
            }
            ay = n.CrossProduct(ax).GetNormal();
        }
    }

    /// 4x4 affine matrix, row-major; a null array is the identity.
    public struct Matrix3d
    {
        private double[] m;

        private Matrix3d(double[] values)
        {
            m = values;
        }

        public static Matrix3d Identity => new Matrix3d(null);

        private double this[int r, int c] => m == null ? (r == c ? 1 : 0) : m[r * 4 + c];

        /// Rotation by angle (counter-clockwise about axis) around center.
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = u.X, y = u.Y, z = u.Z;
            double[] r =
            {
                t * x * x + c, t * x * y - s * z, t * x * z + s * y, 0,
                t * x * y + s * z, t * y * y + c, t * y * z - s * x, 0,
                t * x * z - s * y, t * y * z + s * x, t * z * z + c, 0,
                0, 0, 0, 1
            };
            // Translation so that center stays fixed: center - R * center.
            r[3] = center.X - (r[0] * center.X + r[1] * center.Y + r[2] * center.Z);
            r[7] = center.Y - (r[4] * center.X + r[5] * center.Y + r[6] * center.Z);
            r[11] = center.Z - (r[8] * center.X + r[9] * center.Y + r[10] * center.Z);
            return new Matrix3d(r);
        }

        /// <summary>
        /// Displacement is internal in this stub, so only the stub's own code can build it, unlike
        /// AutoCAD, where Matrix3d.Displacement is public.
        /// </summary>
        internal static Matrix3d Displacement(Vector3d v)
        {
            return new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });
        }

        internal Point3d Apply(Point3d p)
        {
            return new Point3d(
                this[0, 0] * p.X + this[0, 1] * p.Y + this[0, 2] * p.Z + this[0, 3],
                this[1, 0] * p.X + this[1, 1] * p.Y + this[1, 2] * p.Z + this[1, 3],
                this[2, 0] * p.X + this[2, 1] * p.Y + this[2, 2] * p.Z + this[2, 3]);
        }

        internal Vector3d Apply(Vector3d v)
        {
            return new Vector3d(
                this[0, 0] * v.X + this[0, 1] * v.Y + this[0, 2] * v.Z,
                this[1, 0] * v.X + this[1, 1] * v.Y + this[1, 2] * v.Z,
                this[2, 0] * v.X + this[2, 1] * v.Y + this[2, 2] * v.Z);
        }

        /// True when the matrix mirrors (negative determinant of its 3x3 part).
        internal bool IsMirroring()
        {
            double det = this[0, 0] * (this[1, 1] * this[2, 2] - this[1, 2] * this[2, 1])
                - this[0, 1] * (this[1, 0] * this[2, 2] - this[1, 2] * this[2, 0])
                + this[0, 2] * (this[1, 0] * this[2, 1] - this[1, 1] * this[2, 0]);
            return det < 0;
        }
    }

    public class Plane
    {
        private Point3d origin;
        private Vector3d normal;

        public Plane(Point3d origin, Vector3d normal)
        {
            this.origin = origin;
            this.normal = normal.GetNormal();
        }

        internal void GetAxes(out Vector3d ax, out Vector3d ay)
        {
            Vector3d.ArbitraryAxes(normal, out ax, out ay);
        }
    }

    /// The circular arc through three points: it starts at the first point (angle 0 along
    /// ReferenceVector), passes the second and ends at the third (EndAngle = sweep), counter-clockwise
    /// about Normal.
    public class CircularArc3d
    {
        public CircularArc3d(Point3d startPoint, Point3d pointOnArc, Point3d endPoint)
        {
            Vector3d a = pointOnArc - startPoint;
            Vector3d b = endPoint - pointOnArc;
            Vector3d n = a.CrossProduct(b);
            if (n.Length < 1e-12 * Math.Max(1, a.Length * b.Length))
            {
                throw new ArgumentException("The three points are collinear.");
            }
            Normal = n.GetNormal();
            // Circumcentre of the triangle (p1, p2, p3).
            Vector3d u = pointOnArc - startPoint;
            Vector3d w = endPoint - startPoint;
            Vector3d uw = u.CrossProduct(w);
            Vector3d offset = (uw.CrossProduct(u) * w.DotProduct(w) + w.CrossProduct(uw) * u.DotProduct(u)) / (2 * uw.DotProduct(uw));
            Center = startPoint + offset;
            Radius = offset.Length;
            ReferenceVector = (startPoint - Center).GetNormal();
            StartAngle = 0;
            EndAngle = ReferenceVector.GetAngleTo(endPoint - Center, Normal);
        }

        public Point3d Center { get; }
        public double Radius { get; }
        public Vector3d Normal { get; }
        public Vector3d ReferenceVector { get; }
        public double StartAngle { get; }
        public double EndAngle { get; }
    }
}

/*
 * Provides a small mutable 3D vector type and static geometry helpers for 2D line work built on
 * it. Arithmetic methods on vec change the instance and return it so calls can chain, which is why
 * helpers such as midpoint and check_parallel copy their inputs first. The intersection helpers
 * turn two point pairs into lines of the form Ax + By = C and solve them by Cramer's rule,
 * returning null when the determinant is zero. Conversions to and from Point3d, Point2d and
 * Vector3d connect these values to AutoCAD geometry.
 */
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StructCAD
{
    public class Vectors
    {
        /// <summary>
        /// Holds a 2D line through two points as the coefficients of Ax + By = C.
        /// </summary>
        public class cartesian_line
        {
            public double A, B, C;

            public cartesian_line(vec p1, vec p2)
            {
                compute_coefficients(p1, p2);
            }

            /// <summary>
            /// For (0,0) and (2,2) this gives A=2, B=-2 and C=0, and both points satisfy 2x - 2y =
            /// 0.
            /// </summary>
            public void compute_coefficients(vec p1, vec p2)
            {
                this.A = p2.y - p1.y;
                this.B = p1.x - p2.x;
                this.C = this.A * p1.x + this.B * p1.y;
            }
        }
        public class vec
        {
            public double x;
            public double y;
            public double z;
            public vec(double x, double y, double z = 0.0)
            {
                this.x = x;
                this.y = y;
                this.z = z;
            }
            /// <summary>
            /// Returns a new vec and leaves this one unchanged, unlike scale.
            /// </summary>
            public vec normalized()
            {
                double m = this.magnitude();
                return vec3d(this.x / m, this.y / m, this.z / m);
            }
            public string String()
            {
                return "Vector(" + x.ToString() + "," + y.ToString() + "," + z.ToString() + ")";
            }
            public vec copy()
            {
                return new vec(this.x, this.y, this.z);
            }
            public Vector3d vector3d()
            {
                return new Vector3d(x, y, z);
            }
            public Point3d pt()
            {
                return new Point3d(x, y, z);
            }
            /// <summary>
            /// The translate, add, sub and scale methods change this instance and return it, so
            /// callers that need the original must call copy first.
            /// </summary>
            public vec translateX(double x)
            {
                this.x += x;
                return this;
            }
            public vec translateY(double y)
            {
                this.y += y;
                return this;
            }
            public vec translateZ(double z)
            {
                this.z += z;
                return this;
            }
            public vec translate(vec v)
            {
                this.x += v.x;
                this.y += v.y;
                this.z += v.z;
                return this;
            }
            /// <summary>
            /// Compares all three components exactly, with no tolerance.
            /// </summary>
            public bool equals(vec other)
            {
                if (this.x == other.x && this.y == other.y && this.z == other.z)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            public vec add(vec v)
            {
                x += v.x;
                y += v.y;
                z += v.z;
                return this;
            }

            public vec sub(vec v)
            {
                x -= v.x;
                y -= v.y;
                z -= v.z;
                return this;
            }
            public double dot(vec v)
            {
                return this.x * v.x + this.y * v.y + this.z * v.z;
            }
            public double magnitude()
            {
                return sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
            }
            /// <summary>
            /// Rotates the x and y part a quarter turn counterclockwise and drops z, so (1,0,5)
            /// becomes (0,1,0).
            /// </summary>
            public vec perpendicular2d()
            {
                return vec3d(-this.y, this.x, 0);
            }
            public vec scale(double s)
            {
                this.x *= s;
                this.y *= s;
                this.z *= s;
                return this;
            }
            public double distance(vec v)
            {
                double xdiff = v.x - this.x;
                double ydiff = v.y - this.y;
                double zdiff = v.z - this.z;

                return sqrt(xdiff * xdiff + ydiff * ydiff + zdiff * zdiff);

            }
            public Point2d pt2d()
            {
                return new Point2d(this.x, this.y);
            }
            /// <summary>
            /// Right-handed cross product; for example x (1,0,0) crossed with y (0,1,0) gives z
            /// (0,0,1).
            /// </summary>
            public vec cross(vec v)
            {
                double i = this.y * v.z - this.z * v.y;
                double j = this.z * v.x - this.x * v.z;
                double k = this.x * v.y - this.y * v.x;

                return new vec(i, j, k);
            }
        }
        /// <summary>
        /// Returns the factor and not a converted angle, so 90 * Deg2Rad() gives pi/2.
        /// </summary>
        public static double Deg2Rad()
        {
            return Math.PI / 180;
        }
        public static double Rad2Deg()
        {
            return 180 / Math.PI;
        }
        public static double sqrt(double x)
        {
            return Math.Sqrt(x);
        }
        public static double abs(double x)
        {
            return Math.Abs(x);
        }
        public static double cos(double x)
        {
            return Math.Cos(x);
        }
        public static double sin(double x)
        {
            return Math.Sin(x);
        }
        public static double tan(double x)
        {
            return Math.Tan(x);
        }
        public static double asin(double x)
        {
            return Math.Asin(x);
        }
        public static double atan(double x)
        {
            return Math.Atan(x);
        }
        public static double acos(double x)
        {
            return Math.Acos(x);
        }
        public static vec midpoint(vec v1, vec v2)
        {
            // Copies v1 before adding, so neither input changes; (0,0) and (4,2) give (2,1).
            return v1.copy().add(v2).scale(0.5);
        }
        public static vec point_from_pt3d(Point3d pt)
        {
            return new vec(pt.X, pt.Y, pt.Z);
        }
        /// <summary>
        /// The lines v1-v2 and v3-v4 count as parallel when the cross product of their directions
        /// has a magnitude of at most 1e-10; the limit is absolute, so it does not scale with
        /// segment length.
        /// </summary>
        public static bool check_parallel(vec v1, vec v2, vec v3, vec v4)
        {
            vec v12 = v1.copy().sub(v2);
            vec v34 = v3.copy().sub(v4);
            vec cross = v12.cross(v34);

            if (cross.magnitude() <= 0.0000000001) { return true; }
            else { return false; }
        }
        /// <summary>
        /// Scales a copy of b by (a·b)/(b·b); for a=(2,3) and b=(1,0) the result is (2,0).
        /// </summary>
        public static vec get_projection(vec a, vec b)
        {
            return b.copy().scale(a.dot(b) / b.dot(b));
        }
        public static vec get_cartesian_intersection(vec v1, vec v2, vec v3, vec v4)
        {
            cartesian_line l1 = new cartesian_line(v1, v2);
            cartesian_line l2 = new cartesian_line(v3, v4);

            double det = l1.A * l2.B - l2.A * l1.B;

            // Parallel and coincident lines both give a zero determinant and therefore return
            // null.
            if (det == 0)
            {
                return null;
            }

            // Example: lines y=x and y=-x+2 give A1=2,B1=-2,C1=0 and A2=-2,B2=-2,C2=-4 from points
            // (0,0),(2,2) and (0,2),(2,0), det=-8, point (1,1).
            double x = (l1.C * l2.B - l2.C * l1.B) / det;
            double y = (l1.A * l2.C - l2.A * l1.C) / det;
            return new vec(x, y, 0);
        }
        /// <summary>
        /// Works out the same Cramer's rule solution as get_cartesian_intersection inline, but
        /// places the point at the given z instead of zero.
        /// </summary>
        public static vec get_intersection(vec v1, vec v2, vec v3, vec v4, double z = 0)
        {
            // Each pair of points defines a line. Obtain the parameters for each line.
            double a1 = v2.y - v1.y;
            double b1 = v1.x - v2.x;
            double c1 = a1 * v1.x + b1 * v1.y;

            double a2 = v4.y - v3.y;
            double b2 = v3.x - v4.x;
            double c2 = a2 * v3.x + b2 * v3.y;

            double delta = a1 * b2 - a2 * b1;

            // If lines are parallel, intersection point will contain infinite values
            if (Math.Abs(delta) == 0)
            {
                return null;
            }
            else
            {
                // Intersection point is also the intersection of lines
                double x = (b2 * c1 - b1 * c2) / delta;
                double y = (a1 * c2 - a2 * c1) / delta;
                return new vec(x, y, z);
            }
        }
        /// <summary>
        /// Inclusive at both ends and works whichever end is larger, so 3 lies between 5 and 3.
        /// </summary>
        private static bool IsBetween(double value, double end1, double end2)
        {
            return (value >= Math.Min(end1, end2) && value <= Math.Max(end1, end2));
        }
        /// <summary>
        /// When both distances are equal, v1 is stored as "near". The values are the caller's own
        /// vec objects, not copies.
        /// </summary>
        public static Dictionary<string, vec> get_near_pt(vec v1, vec v2, vec pt)
        {
            Dictionary<string, vec> result = new Dictionary<string, vec>();

            double d1 = pt.copy().sub(v1).magnitude();
            double d2 = pt.copy().sub(v2).magnitude();

            if (d1 > d2)
            {
                result.Add("far", v1); result.Add("near", v2);
            }
            else
            {
                result.Add("near", v1); result.Add("far", v2);
            }

            return result;
        }
        /// <summary>
        /// Projects c onto the segment and returns c only when the projection falls strictly
        /// between the endpoints. For segment (0,0)-(4,0), c=(2,3) gives dot 8 &lt; 16 and returns
        /// c, while c=(0,1) gives dot 0 and returns null.
        /// </summary>
        public static vec pt_segment(vec c, vec[] segment)
        {
            vec a = segment[0];
            vec b = segment[1].copy().sub(a);
            vec e = c.copy().sub(a);

            double ab_dot = b.dot(e);
            double ab_mag = b.dot(b);

            if (ab_dot > 0.0 && ab_dot < ab_mag)
            {
                return c;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Acos keeps the result in radians from 0 to pi, so (1,0) and (0,1) give pi/2.
        /// </summary>
        public static double get_vector_angle(vec v1, vec v2)
        {
            vec v1n = v1.normalized();
            vec v2n = v2.normalized();
            double dot = v1n.dot(v2n);
            double v1m = v1n.magnitude();
            double v2m = v2n.magnitude();
            return Math.Acos(dot / (v1m * v2m));
        }
        /// <summary>
        /// Takes the slope of v1-v2, turns it into the negative reciprocal, and returns the step
        /// from v1 to the point 10 units further along x on the perpendicular. For v1=(0,0) and
        /// v2=(1,1) the slope 1 becomes -1 and the result is (10,-10).
        /// </summary>
        public static vec gradient_perpendicular(vec v1, vec v2)
        {
            double gradient = (v1.y - v2.y) / (v1.x - v2.x);
            gradient = -1 / gradient;
            double intercept = v1.y - gradient * v1.x;
            vec v3 = new vec(v1.x + 10, (gradient * (v1.x + 10) + intercept), 0);

            return v3.copy().sub(v1);
        }
        public static vec vec3d(double x, double y, double z = 0)
        {
            return new vec(x, y, z);
        }
        public static Vector3d get_acVector(vec vector)
        {
            return new Vector3d(vector.x, vector.y, vector.z);
        }
    }
}

// Stand-in for part of AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices): entities. Not AutoCAD:
// only what StructCAD uses. Text extents come from a per-character width table, not from fonts.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum LineWeight
    {
        ByLineWeightDefault = -3,
        ByBlock = -2,
        ByLayer = -1,
        LineWeight000 = 0,
        LineWeight005 = 5,
        LineWeight009 = 9,
        LineWeight013 = 13,
        LineWeight015 = 15,
        LineWeight018 = 18,
        LineWeight020 = 20,
        LineWeight025 = 25,
        LineWeight030 = 30,
        LineWeight035 = 35,
        LineWeight040 = 40,
        LineWeight050 = 50,
        LineWeight053 = 53,
        LineWeight060 = 60,
        LineWeight070 = 70,
        LineWeight080 = 80,
        LineWeight090 = 90,
        LineWeight100 = 100,
        LineWeight106 = 106,
        LineWeight120 = 120,
        LineWeight140 = 140,
        LineWeight158 = 158,
        LineWeight200 = 200,
        LineWeight211 = 211
    }

    public enum HatchPatternType
    {
        PreDefined = 1
    }

    public enum HatchLoopTypes
    {
        Default = 0
    }

    public abstract class Entity : DBObject
    {
        public ObjectId LayerId { get; set; }
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        public bool Visible { get; set; } = true;

        /// The block (space) that owns the entity.
        public ObjectId BlockId => ownerId;

        /// Current layer and colour ByLayer (and, for text, the current text style) of the working database.
        public void SetDatabaseDefaults()
        {
            Database db = HostApplicationServices.WorkingDatabase;
            if (db != null)
            {
                SetDefaults(db);
            }
        }

        public virtual Extents3d GeometricExtents => throw new InvalidOperationException("eInvalidExtents");

        public virtual void TransformBy(Matrix3d transform)
        {
            throw new NotSupportedException("eNotApplicable");
        }

        internal virtual void SetDefaults(Database db)
        {
            LayerId = db.Clayer;
            Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        }

        /// On append: what is unset, or names another database, gets the database's current value.
        internal virtual void SetMissingDefaults(Database db)
        {
            if (LayerId.db != db)
            {
                LayerId = db.Clayer;
            }
            if (Color == null)
            {
                Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
            }
        }

        internal static double NormalizeAngle(double a)
        {
            a %= 2 * Math.PI;
            if (a < 0)
            {
                a += 2 * Math.PI;
            }
            return a >= 2 * Math.PI ? 0 : a;
        }

        /// Start and end of an arc (centre c, unit start direction u, unit v = normal x u) and its
        /// extreme points along the world axes that lie within the sweep.
        internal static IEnumerable<Point3d> ArcPoints(Point3d c, Vector3d u, Vector3d v, double r, double sweep)
        {
            yield return c + u * r;
            yield return c + (u * Math.Cos(sweep) + v * Math.Sin(sweep)) * r;
            double[] us = { u.X, u.Y, u.Z };
            double[] vs = { v.X, v.Y, v.Z };
            for (int k = 0; k < 3; k++)
            {
                double t0 = Math.Atan2(vs[k], us[k]);
                foreach (double t in new[] { NormalizeAngle(t0), NormalizeAngle(t0 + Math.PI) })
                {
                    if (t <= sweep)
                    {
                        yield return c + (u * Math.Cos(t) + v * Math.Sin(t)) * r;
                    }
                }
            }
        }

        /// How much a transform scales lengths in the plane of a normal.
        internal static double PlaneScale(Matrix3d m, Vector3d normal)
        {
            Vector3d.ArbitraryAxes(normal, out Vector3d ax, out Vector3d ay);
            return m.Apply(ax).Length;
        }
    }

    public abstract class Curve : Entity
    {
        public virtual Point3d StartPoint
        {
            get { throw new NotSupportedException("eNotApplicable"); }
            set { throw new NotSupportedException("eNotApplicable"); }
        }

        public virtual Point3d EndPoint
        {
            get { throw new NotSupportedException("eNotApplicable"); }
            set { throw new NotSupportedException("eNotApplicable"); }
        }
    }

    public class Line : Curve
    {
        private Point3d start;
        private Point3d end;

        public Line()
        {
        }

        public Line(Point3d pointer1, Point3d pointer2)
        {
            start = pointer1;
            end = pointer2;
        }

        public override Point3d StartPoint
        {
            get => start;
            set => start = value;
        }

        public override Point3d EndPoint
        {
            get => end;
            set => end = value;
        }

        /// Angle of start to end in the XY plane, in [0, 2π).
        public double Angle => NormalizeAngle(Math.Atan2(end.Y - start.Y, end.X - start.X));

        public override Extents3d GeometricExtents => Extents3d.Of(new[] { start, end });

        public override void TransformBy(Matrix3d transform)
        {
            start = transform.Apply(start);
            end = transform.Apply(end);
        }
    }

    internal struct PolylineVertex
    {
        public Point2d Point;
        public double Bulge;
        public double StartWidth;
        public double EndWidth;
    }

    /// Lightweight polyline: 2D vertices (with bulge and widths) in the plane of its normal at its
    /// elevation.
    public class Polyline : Curve
    {
        private List<PolylineVertex> vertices = new List<PolylineVertex>();
        private double elevation;
        private Vector3d normal = Vector3d.ZAxis;

        public bool Closed { get; set; }

        public int NumberOfVertices => vertices.Count;

        public double ConstantWidth
        {
            get => vertices.Count == 0 ? 0 : vertices[0].StartWidth;
            set
            {
                for (int i = 0; i < vertices.Count; i++)
                {
                    PolylineVertex v = vertices[i];
                    v.StartWidth = v.EndWidth = value;
                    vertices[i] = v;
                }
            }
        }

        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            if (index < 0 || index > vertices.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "eInvalidIndex");
            }
            vertices.Insert(index, new PolylineVertex { Point = pt, Bulge = bulge, StartWidth = startWidth, EndWidth = endWidth });
        }

        public void RemoveVertexAt(int index)
        {
            if (index < 0 || index >= vertices.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "eInvalidIndex");
            }
            vertices.RemoveAt(index);
        }

        /// reuse: keep the first `vertices` vertices; otherwise remove them all.
        public void Reset(bool reuse, int vertices)
        {
            if (!reuse)
            {
                this.vertices.Clear();
            }
            else if (vertices >= 0 && vertices < this.vertices.Count)
            {
                this.vertices.RemoveRange(vertices, this.vertices.Count - vertices);
            }
        }

        public Point2d GetPoint2dAt(int index) => vertices[index].Point;

        public double GetBulgeAt(int index) => vertices[index].Bulge;

        public override Point3d StartPoint => ToWorld(vertices[0].Point);

        public override Point3d EndPoint => ToWorld(vertices[vertices.Count - 1].Point);

        private Point3d ToWorld(Point2d p)
        {
            Vector3d.ArbitraryAxes(normal, out Vector3d ax, out Vector3d ay);
            return Point3d.Origin + ax * p.X + ay * p.Y + normal * elevation;
        }

        /// Vertices, the extreme points of bulged segments, widened by half the largest width.
        public override Extents3d GeometricExtents
        {
            get
            {
                var points = new List<Point3d>();
                double width = 0;
                int n = vertices.Count;
                for (int i = 0; i < n; i++)
                {
                    PolylineVertex a = vertices[i];
                    width = Math.Max(width, Math.Max(a.StartWidth, a.EndWidth));
                    points.Add(ToWorld(a.Point));
                    if (a.Bulge == 0 || (i == n - 1 && !Closed) || n < 2)
                    {
                        continue;
                    }
                    Point2d p1 = a.Point, p2 = vertices[(i + 1) % n].Point;
                    double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
                    if (dx == 0 && dy == 0)
                    {
                        continue;
                    }
                    // Positive bulge turns counter-clockwise: the arc lies right of the chord.
                    var mid = new Point2d((p1.X + p2.X) / 2 + dy * a.Bulge / 2, (p1.Y + p2.Y) / 2 - dx * a.Bulge / 2);
                    var arc = new CircularArc3d(ToWorld(p1), ToWorld(mid), ToWorld(p2));
                    points.AddRange(ArcPoints(arc.Center, arc.ReferenceVector, arc.Normal.CrossProduct(arc.ReferenceVector), arc.Radius, arc.EndAngle));
                }
                Extents3d e = Extents3d.Of(points);
                var grow = new Vector3d(width / 2, width / 2, 0);
                return new Extents3d(e.MinPoint - grow, e.MaxPoint + grow);
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            var world = new List<Point3d>();
            foreach (PolylineVertex v in vertices)
            {
                world.Add(transform.Apply(ToWorld(v.Point)));
            }
            double scale = PlaneScale(transform, normal);
            bool mirror = transform.IsMirroring();
            normal = transform.Apply(normal).GetNormal();
            if (mirror)
            {
                normal = -normal;
            }
            Vector3d.ArbitraryAxes(normal, out Vector3d ax, out Vector3d ay);
            for (int i = 0; i < vertices.Count; i++)
            {
                Vector3d p = world[i].AsVector();
                PolylineVertex v = vertices[i];
                v.Point = new Point2d(p.DotProduct(ax), p.DotProduct(ay));
                v.StartWidth *= scale;
                v.EndWidth *= scale;
                if (mirror)
                {
                    v.Bulge = -v.Bulge;
                }
                vertices[i] = v;
                elevation = p.DotProduct(normal);
            }
        }

        internal override void CopyCollections()
        {
            vertices = new List<PolylineVertex>(vertices);
        }
    }

    public class Circle : Curve
    {
        private Vector3d normal = Vector3d.ZAxis;

        public Point3d Center { get; set; }
        public double Radius { get; set; }

        public override Extents3d GeometricExtents
        {
            get
            {
                Vector3d n = normal.GetNormal();
                var half = new Vector3d(Radius * Math.Sqrt(Math.Max(0, 1 - n.X * n.X)),
                    Radius * Math.Sqrt(Math.Max(0, 1 - n.Y * n.Y)), Radius * Math.Sqrt(Math.Max(0, 1 - n.Z * n.Z)));
                return new Extents3d(Center - half, Center + half);
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            Radius *= PlaneScale(transform, normal);
            Center = transform.Apply(Center);
            normal = transform.Apply(normal).GetNormal();
        }
    }

    /// Angles are measured counter-clockwise about Normal from the X axis of Normal's coordinate
    /// system (arbitrary-axis algorithm); the arc runs from StartAngle to EndAngle.
    public class Arc : Curve
    {
        private double startAngle;
        private double endAngle;

        /// <summary>
        /// This stub makes the parameterless Arc constructor internal, so code outside the stub
        /// cannot call new Arc(); AutoCAD's Arc has a public parameterless constructor.
        /// </summary>
        internal Arc()
        {
        }

        public Arc(Point3d center, Vector3d normal, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Normal = normal.GetNormal();
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3d Center { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Radius { get; set; }

        public double StartAngle
        {
            get => startAngle;
            set => startAngle = NormalizeAngle(value);
        }

        public double EndAngle
        {
            get => endAngle;
            set => endAngle = NormalizeAngle(value);
        }

        public override Point3d StartPoint => PointAt(startAngle);

        public override Point3d EndPoint => PointAt(endAngle);

        private Vector3d Direction(double angle)
        {
            Vector3d.ArbitraryAxes(Normal, out Vector3d ax, out Vector3d ay);
            return ax * Math.Cos(angle) + ay * Math.Sin(angle);
        }

        private Point3d PointAt(double angle) => Center + Direction(angle) * Radius;

        public override Extents3d GeometricExtents
        {
            get
            {
                Vector3d u = Direction(startAngle);
                return Extents3d.Of(ArcPoints(Center, u, Normal.GetNormal().CrossProduct(u), Radius, NormalizeAngle(endAngle - startAngle)));
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            Point3d s = transform.Apply(StartPoint), e = transform.Apply(EndPoint);
            Radius *= PlaneScale(transform, Normal);
            Center = transform.Apply(Center);
            Normal = transform.Apply(Normal).GetNormal();
            var plane = new Plane(Center, Normal);
            StartAngle = (s - Center).AngleOnPlane(plane);
            EndAngle = (e - Center).AngleOnPlane(plane);
        }
    }

    /// Single-line text; Position is the left end of the baseline.
    public class DBText : Entity
    {
        public Point3d Position { get; set; }
        public double Rotation { get; set; }
        public double Height { get; set; } = 2.5;
        public double WidthFactor { get; set; } = 1.0;
        public string TextString { get; set; } = "";
        public ObjectId TextStyleId { get; set; }

        /// Applies the text style: its fixed TextSize (when not 0) as Height, its XScale as WidthFactor.
        public override bool SetFromStyle()
        {
            TextStyleTableRecord style = TextStyleId.db?.Lookup(TextStyleId) as TextStyleTableRecord;
            if (style == null)
            {
                return false;
            }
            if (style.TextSize > 0)
            {
                Height = style.TextSize;
            }
            WidthFactor = style.XScale;
            return true;
        }

        /// The box from the baseline to Height, as wide as the characters' widths times Height and
        /// WidthFactor, rotated about Position.
        public override Extents3d GeometricExtents
        {
            get
            {
                double w = TextWidth(TextString ?? "") * Height * WidthFactor;
                var dx = new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0);
                var dy = new Vector3d(-Math.Sin(Rotation), Math.Cos(Rotation), 0);
                return Extents3d.Of(new[] { Position, Position + dx * w, Position + dx * w + dy * Height, Position + dy * Height });
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            Vector3d dir = transform.Apply(new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0));
            Vector3d up = transform.Apply(new Vector3d(-Math.Sin(Rotation), Math.Cos(Rotation), 0));
            Position = transform.Apply(Position);
            Rotation = NormalizeAngle(Math.Atan2(dir.Y, dir.X));
            Height *= up.Length;
        }

        internal override void SetDefaults(Database db)
        {
            base.SetDefaults(db);
            TextStyleId = db.Textstyle;
        }

        internal override void SetMissingDefaults(Database db)
        {
            base.SetMissingDefaults(db);
            if (TextStyleId.db != db)
            {
                TextStyleId = db.Textstyle;
            }
        }

        // Advance widths in units of the text height, roughly those of a plain sans-serif font.
        private static readonly string[] widthGroups =
        {
            "ijl'|", " .,:;/[]!Ift", "r-()\"`", "*", "Jckvsxyz", "FTZ+=<>", "ABEKPSVXY&", "CDHNRUw", "GOQ", "Mm", "%", "W", "@"
        };
        private static readonly double[] widthValues = { 0.31, 0.39, 0.47, 0.54, 0.70, 0.85, 0.93, 1.01, 1.09, 1.16, 1.24, 1.32, 1.42 };

        private static double CharWidth(char c)
        {
            for (int g = 0; g < widthGroups.Length; g++)
            {
                if (widthGroups[g].IndexOf(c) >= 0)
                {
                    return widthValues[g];
                }
            }
            return 0.78;
        }

        /// Width of a string in units of the height; %%c, %%d, %%p are one symbol, %%u and %%o none.
        internal static double TextWidth(string s)
        {
            double w = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '%' && i + 2 < s.Length && s[i + 1] == '%')
                {
                    char code = char.ToLowerInvariant(s[i + 2]);
                    if ("cdpuo%".IndexOf(code) >= 0)
                    {
                        w += code == 'u' || code == 'o' ? 0 : code == '%' ? CharWidth('%') : 0.78;
                        i += 2;
                        continue;
                    }
                }
                w += CharWidth(s[i]);
            }
            return w;
        }
    }

    /// Keeps a copy of each boundary at AppendLoop, so erasing the boundary later does not matter.
    public class Hatch : Entity
    {
        private List<List<Entity>> loops = new List<List<Entity>>();

        public HatchPatternType PatternType { get; private set; } = HatchPatternType.PreDefined;
        public string PatternName { get; private set; } = "";
        public double PatternScale { get; set; } = 1.0;
        public int NumberOfLoops => loops.Count;

        public void SetHatchPattern(HatchPatternType patType, string patName)
        {
            PatternType = patType;
            PatternName = patName;
        }

        public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjIds)
        {
            var loop = new List<Entity>();
            foreach (ObjectId id in dbObjIds)
            {
                Entity boundary = id.db?.Lookup(id) as Entity;
                if (boundary == null || boundary.erased)
                {
                    throw new ArgumentException("eInvalidInput: no boundary entity " + id);
                }
                loop.Add((Entity)boundary.CopyUnattached());
            }
            if (loop.Count == 0)
            {
                throw new ArgumentException("eInvalidInput: empty loop");
            }
            Track();
            loops.Add(loop);
        }

        /// <summary>
        /// This stub's EvaluateHatch has an empty body and ignores underEstimateNumLines, so no
        /// hatch lines are computed; AutoCAD's EvaluateHatch works out the pattern lines that fill
        /// the loops.
        /// </summary>
        public void EvaluateHatch(bool underEstimateNumLines)
        {
        }

        public override Extents3d GeometricExtents
        {
            get
            {
                var points = new List<Point3d>();
                foreach (List<Entity> loop in loops)
                {
                    foreach (Entity e in loop)
                    {
                        points.AddRange(e.GeometricExtents.Corners());
                    }
                }
                return Extents3d.Of(points);
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            foreach (List<Entity> loop in loops)
            {
                foreach (Entity e in loop)
                {
                    e.TransformBy(transform);
                }
            }
        }

        internal override void CopyCollections()
        {
            var copy = new List<List<Entity>>();
            foreach (List<Entity> loop in loops)
            {
                copy.Add(loop.ConvertAll(e => (Entity)e.Copy()));
            }
            loops = copy;
        }
    }

    public class Leader : Curve
    {
        private List<Point3d> vertices = new List<Point3d>();

        public bool HasArrowHead { get; set; } = true;
        public ObjectId DimensionStyle { get; set; }
        public int NumVertices => vertices.Count;

        public int AppendVertex(Point3d vertex)
        {
            vertices.Add(vertex);
            return vertices.Count - 1;
        }

        public Point3d VertexAt(int index) => vertices[index];

        public override Point3d StartPoint => vertices[0];

        public override Point3d EndPoint => vertices[vertices.Count - 1];

        public override Extents3d GeometricExtents => Extents3d.Of(vertices);

        public override void TransformBy(Matrix3d transform)
        {
            vertices = vertices.ConvertAll(transform.Apply);
        }

        internal override void SetMissingDefaults(Database db)
        {
            base.SetMissingDefaults(db);
            if (DimensionStyle.db != db)
            {
                DimensionStyle = db.Dimstyle;
            }
        }

        internal override void CopyCollections()
        {
            vertices = new List<Point3d>(vertices);
        }
    }

    /// The Dim* properties set on a dimension override those of its dimension style.
    public abstract class Dimension : Entity
    {
        private int? dimjust;
        private int? dimtad;
        private bool? dimtix;
        private bool? dimtofl;
        private double? dimgap;

        internal Dimension()
        {
        }

        public string DimensionText { get; set; } = "";
        public ObjectId TextStyleId { get; set; }
        public ObjectId DimensionStyle { get; set; }

        /// <summary>
        /// When no override has been set, this getter gives 0 instead of the dimension style's
        /// Dimjust. In AutoCAD, a dimension property with no override gives the value from the
        /// dimension's style.
        /// </summary>
        public int Dimjust
        {
            get => dimjust ?? 0;
            set => dimjust = value;
        }

        public int Dimtad
        {
            get => dimtad ?? Style().Dimtad;
            set => dimtad = value;
        }

        /// <summary>
        /// When no override has been set, this getter gives false instead of the dimension style's
        /// Dimtix. In AutoCAD, a dimension property with no override gives the value from the
        /// dimension's style.
        /// </summary>
        public bool Dimtix
        {
            get => dimtix ?? false;
            set => dimtix = value;
        }

        /// <summary>
        /// When no override has been set, this getter gives false instead of the dimension style's
        /// Dimtofl. In AutoCAD, a dimension property with no override gives the value from the
        /// dimension's style.
        /// </summary>
        public bool Dimtofl
        {
            get => dimtofl ?? false;
            set => dimtofl = value;
        }

        public double Dimgap
        {
            get => dimgap ?? Style().Dimgap;
            set => dimgap = value;
        }

        /// The middle of the dimension text.
        public Point3d TextPosition => ComputeTextPosition();

        internal abstract Point3d ComputeTextPosition();

        private static readonly DimStyleTableRecord defaultStyle = new DimStyleTableRecord();

        internal DimStyleTableRecord Style()
        {
            ObjectId id = DimensionStyle.IsNull && database != null ? database.Dimstyle : DimensionStyle;
            return id.db?.Lookup(id) as DimStyleTableRecord ?? defaultStyle;
        }

        internal double Scale => Style().Dimscale > 0 ? Style().Dimscale : 1.0;

        /// The text style's fixed height when it has one, else Dimtxt x Dimscale.
        internal double TextHeight()
        {
            DimStyleTableRecord style = Style();
            ObjectId textStyleId = TextStyleId.IsNull ? style.Dimtxsty : TextStyleId;
            if (textStyleId.db?.Lookup(textStyleId) is TextStyleTableRecord textStyle && textStyle.TextSize > 0)
            {
                return textStyle.TextSize;
            }
            return style.Dimtxt * Scale;
        }

        internal override void SetMissingDefaults(Database db)
        {
            base.SetMissingDefaults(db);
            if (DimensionStyle.db != db)
            {
                DimensionStyle = db.Dimstyle;
            }
        }
    }

    public class AlignedDimension : Dimension
    {
        public Point3d XLine1Point { get; set; }
        public Point3d XLine2Point { get; set; }
        public Point3d DimLinePoint { get; set; }

        /// Ends of the dimension line: the extension points projected on the line through
        /// DimLinePoint parallel to them.
        private void DimLine(out Point3d a, out Point3d b, out Vector3d dir)
        {
            dir = XLine2Point - XLine1Point;
            dir = dir.Length == 0 ? Vector3d.XAxis : dir.GetNormal();
            a = DimLinePoint + dir * (XLine1Point - DimLinePoint).DotProduct(dir);
            b = DimLinePoint + dir * (XLine2Point - DimLinePoint).DotProduct(dir);
        }

        /// The midpoint of the dimension line; with Dimtad (1 above, 4 below) the text middle is moved
        /// off the line by Dimgap x Dimscale plus half the text height, to the reading side.
        internal override Point3d ComputeTextPosition()
        {
            DimLine(out Point3d a, out Point3d b, out Vector3d dir);
            Point3d mid = a + (b - a) / 2;
            int tad = Dimtad;
            if (tad == 0)
            {
                return mid;
            }
            // Text reads left to right, or bottom to top.
            if (dir.X < -1e-9 || (Math.Abs(dir.X) <= 1e-9 && dir.Y < 0))
            {
                dir = -dir;
            }
            var up = new Vector3d(-dir.Y, dir.X, 0);
            double offset = Math.Abs(Dimgap) * Scale + TextHeight() / 2;
            return mid + up * (tad == 4 ? -offset : offset);
        }

        public override Extents3d GeometricExtents
        {
            get
            {
                DimLine(out Point3d a, out Point3d b, out Vector3d dir);
                return Extents3d.Of(new[] { XLine1Point, XLine2Point, a, b, TextPosition });
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            XLine1Point = transform.Apply(XLine1Point);
            XLine2Point = transform.Apply(XLine2Point);
            DimLinePoint = transform.Apply(DimLinePoint);
        }
    }

    public class Viewport : Entity
    {
        public Point3d CenterPoint { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Point3d ViewTarget { get; set; }
        public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
        public double CustomScale { get; set; } = 1.0;
        public bool On { get; set; }
        public bool Locked { get; set; }

        /// <summary>
        /// This stub's UpdateDisplay has an empty body, so nothing is redrawn; in AutoCAD it
        /// refreshes what the viewport shows after its view properties change.
        /// </summary>
        public void UpdateDisplay()
        {
        }

        public override Extents3d GeometricExtents
        {
            get
            {
                var half = new Vector3d(Width / 2, Height / 2, 0);
                return new Extents3d(CenterPoint - half, CenterPoint + half);
            }
        }

        /// <summary>
        /// This stub's TransformBy moves only CenterPoint and keeps Width and Height, even under a
        /// scaling transform. In AutoCAD, scaling a viewport also scales its size.
        /// </summary>
        public override void TransformBy(Matrix3d transform)
        {
            CenterPoint = transform.Apply(CenterPoint);
        }
    }
}

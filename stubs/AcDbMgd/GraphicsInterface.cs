// Stand-in for part of AutoCAD's .NET API (Autodesk.AutoCAD.GraphicsInterface). Not AutoCAD: only what
// StructCAD uses. The jig preview calls are recorded in WorldGeometry.Calls and otherwise do nothing.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class Drawable : RXObject
    {
        public virtual ObjectId Id => ObjectId.Null;
    }

    public enum FillType
    {
        FillAlways = 1
    }

    public class Fill : RXObject
    {
    }

    public class SubEntityTraits : RXObject
    {
        public virtual Fill Fill { get; set; }
        public virtual FillType FillType { get; set; }
    }

    public abstract class Geometry : RXObject
    {
        /// Stand-in only: each call as { name, arguments... }, in order.
        public List<object[]> Calls { get; } = new List<object[]>();

        public virtual bool Draw(Drawable value)
        {
            Calls.Add(new object[] { "Draw", value });
            return true;
        }

        public virtual bool Circle(Point3d center, double radius, Vector3d normal)
        {
            Calls.Add(new object[] { "Circle", center, radius, normal });
            return true;
        }

        public virtual bool Text(Point3d position, Vector3d normal, Vector3d direction, string message, bool raw, TextStyle textStyle)
        {
            Calls.Add(new object[] { "Text", position, normal, direction, message, raw, textStyle });
            return true;
        }

        public virtual bool PushModelTransform(Matrix3d matrix)
        {
            Calls.Add(new object[] { "PushModelTransform", matrix });
            return true;
        }

        public virtual bool PopModelTransform()
        {
            Calls.Add(new object[] { "PopModelTransform" });
            return true;
        }
    }

    public class WorldGeometry : Geometry
    {
    }

    public class WorldDraw : RXObject
    {
        private readonly WorldGeometry geometry = new WorldGeometry();
        private readonly SubEntityTraits traits = new SubEntityTraits();

        public virtual WorldGeometry Geometry => geometry;
        public virtual SubEntityTraits SubEntityTraits => traits;
    }

    public sealed class TextStyle : RXObject
    {
        public double TextSize { get; set; } = 1.0;
        public double XScale { get; set; } = 1.0;

        /// Loads TextSize and XScale of the named text style of the working drawing
        /// (HostApplicationServices.WorkingDatabase). An unknown name leaves the values as they are.
        public void FromTextStyleTableRecord(string styleName)
        {
            Database db = HostApplicationServices.WorkingDatabase;
            TextStyleTableRecord rec = db?.FindRecord(db.TextStyleTableId, styleName) as TextStyleTableRecord;
            if (rec != null)
            {
                TextSize = rec.TextSize;
                XScale = rec.XScale;
            }
        }
    }
}

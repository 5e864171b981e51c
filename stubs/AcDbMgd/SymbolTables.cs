// Stand-in for part of AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices): symbol tables and their
// records. Not AutoCAD: only what StructCAD uses.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// Names are looked up case-insensitively; erased records are neither found nor enumerated.
    public abstract class SymbolTable : DBObject, IEnumerable
    {
        internal List<ObjectId> records = new List<ObjectId>();

        internal SymbolTable()
        {
        }

        public ObjectId this[string key]
        {
            get
            {
                SymbolTableRecord rec = Find(key);
                if (rec == null)
                {
                    // A missing name raises ArgumentException here, where AutoCAD throws its own
                    // Autodesk.AutoCAD.Runtime.Exception with ErrorStatus eKeyNotFound.
                    throw new ArgumentException("eKeyNotFound: " + key);
                }
                return rec.ObjectId;
            }
        }

        public bool Has(string key)
        {
            return Find(key) != null;
        }

        public ObjectId Add(SymbolTableRecord value)
        {
            // Failures here raise InvalidOperationException or ArgumentException carrying the
            // status name, where AutoCAD throws Autodesk.AutoCAD.Runtime.Exception with that
            // ErrorStatus. Unlike AutoCAD, the table is not checked to be open for write.
            if (database == null)
            {
                throw new InvalidOperationException("eNotInDatabase");
            }
            if (value.database != null)
            {
                throw new InvalidOperationException("eAlreadyInDb");
            }
            if (string.IsNullOrEmpty(value.Name))
            {
                throw new ArgumentException("eInvalidSymbolTableName");
            }
            if (Has(value.Name))
            {
                throw new ArgumentException("eDuplicateRecordName: " + value.Name);
            }
            database.AddObject(value, ObjectId);
            records.Add(value.ObjectId);
            value.OnAdded(database);
            return value.ObjectId;
        }

        public IEnumerator GetEnumerator()
        {
            var ids = new List<ObjectId>();
            foreach (ObjectId id in records)
            {
                DBObject rec = database?.Lookup(id);
                if (rec != null && !rec.erased)
                {
                    ids.Add(id);
                }
            }
            return ids.GetEnumerator();
        }

        internal SymbolTableRecord Find(string name)
        {
            foreach (ObjectId id in records)
            {
                if (database?.Lookup(id) is SymbolTableRecord rec && !rec.erased && string.Equals(rec.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return rec;
                }
            }
            return null;
        }

        internal override bool TracksChanges => false;

        internal override void CopyCollections()
        {
            records = new List<ObjectId>(records);
        }

        internal override void RemoveChild(ObjectId id)
        {
            records.Remove(id);
        }

        internal override void AfterLoad()
        {
            records.RemoveAll(id => id.IsNull);
        }
    }

    public sealed class BlockTable : SymbolTable
    {
        internal BlockTable()
        {
        }
    }

    public sealed class LayerTable : SymbolTable
    {
        internal LayerTable()
        {
        }
    }

    public sealed class TextStyleTable : SymbolTable
    {
        internal TextStyleTable()
        {
        }
    }

    public sealed class DimStyleTable : SymbolTable
    {
        internal DimStyleTable()
        {
        }
    }

    public sealed class LinetypeTable : SymbolTable
    {
        internal LinetypeTable()
        {
        }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = "";

        internal virtual void OnAdded(Database db)
        {
        }
    }

    /// <summary>
    /// Internal and memberless here; AutoCAD's LinetypeTableRecord is public and has pattern
    /// members such as dash lengths.
    /// </summary>
    internal sealed class LinetypeTableRecord : SymbolTableRecord
    {
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
        public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;
        public ObjectId LinetypeObjectId { get; set; }
        public bool IsPlottable { get; set; } = true;
        public string Description { get; set; } = "";

        /// Layer "0" and the current layer cannot be erased.
        internal override void CheckErase()
        {
            if (Name == "0" || ObjectId == database.Clayer)
            {
                throw new InvalidOperationException("eCannotBeErasedByCaller: layer " + Name);
            }
        }

        /// A layer added without a linetype gets "Continuous".
        internal override void OnAdded(Database db)
        {
            if (LinetypeObjectId.IsNull)
            {
                SymbolTableRecord continuous = db.FindRecord(db.LinetypeTableId, "Continuous");
                LinetypeObjectId = continuous == null ? ObjectId.Null : continuous.ObjectId;
            }
        }
    }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        public string FileName { get; set; } = "";
        /// The fixed text height; 0 means the height is chosen per text.
        public double TextSize { get; set; }
        public double XScale { get; set; } = 1.0;
        public double ObliquingAngle { get; set; }
        public double PriorSize { get; set; } = 2.5;
        public bool IsVertical { get; set; }
        public byte FlagBits { get; set; }
    }

    public class DimStyleTableRecord : SymbolTableRecord
    {
        public ObjectId Dimtxsty { get; set; }
        public ObjectId Dimblk { get; set; }
        public ObjectId Dimldrblk { get; set; }
        public ObjectId Dimblk1 { get; set; }
        public ObjectId Dimblk2 { get; set; }
        public Color Dimclrd { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
        public Color Dimclrt { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
        public Color Dimclre { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
        public LineWeight Dimlwd { get; set; } = LineWeight.ByBlock;
        public double Dimlfac { get; set; } = 1.0;
        public bool Dimsah { get; set; }
        public int Dimtad { get; set; }
        public int Dimdec { get; set; } = 4;
        public bool Dimsd1 { get; set; }
        public double Dimasz { get; set; } = 2.5;
        public double Dimexe { get; set; } = 1.25;
        public double Dimexo { get; set; } = 0.625;
        public double Dimtxt { get; set; } = 2.5;
        public double Dimgap { get; set; } = 0.625;
        public bool Dimtih { get; set; } = true;
        public bool Dimtoh { get; set; } = true;
        public double Dimdli { get; set; } = 3.75;
        public double Dimrnd { get; set; }
        public double Dimscale { get; set; } = 1.0;
        public string Dimpost { get; set; } = "";
        public double Dimtm { get; set; }
        public int Dimatfit { get; set; } = 3;
        public bool Dimtxtdirection { get; set; }
        public double Dimfxlen { get; set; } = 1.0;
        public bool DimfxlenOn { get; set; }
        public int Dimtmove { get; set; }
        public int Dimzin { get; set; }
        public double Dimdle { get; set; }
    }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        internal List<ObjectId> entities = new List<ObjectId>();
        internal bool isLayout;
        internal ObjectId drawOrderTableId;
        internal ObjectId layoutId;

        public static string ModelSpace => "*Model_Space";
        public static string PaperSpace => "*Paper_Space";

        public bool IsLayout => isLayout;

        /// The block's draw-order table, created on first use.
        public ObjectId DrawOrderTableId
        {
            get
            {
                if (drawOrderTableId.IsNull && database != null)
                {
                    drawOrderTableId = database.AddObject(new DrawOrderTable(), ObjectId);
                }
                return drawOrderTableId;
            }
        }

        /// Adds the entity to this block; properties it lacks (layer, colour, styles) get the
        /// database's current values.
        public ObjectId AppendEntity(Entity entity)
        {
            // As in SymbolTable.Add, these are plain .NET exceptions where AutoCAD throws its
            // Runtime.Exception. Unlike AutoCAD, the block is not checked to be open for write.
            if (database == null)
            {
                throw new InvalidOperationException("eNotInDatabase");
            }
            if (entity.database != null)
            {
                throw new InvalidOperationException("eAlreadyInDb");
            }
            entity.SetMissingDefaults(database);
            database.AddObject(entity, ObjectId);
            entities.Add(entity.ObjectId);
            return entity.ObjectId;
        }

        public IEnumerator GetEnumerator()
        {
            var ids = new List<ObjectId>();
            foreach (ObjectId id in entities)
            {
                DBObject ent = database?.Lookup(id);
                if (ent != null && !ent.erased)
                {
                    ids.Add(id);
                }
            }
            return ids.GetEnumerator();
        }

        internal override bool TracksChanges => false;

        internal override void CopyCollections()
        {
            entities = new List<ObjectId>(entities);
        }

        internal override void RemoveChild(ObjectId id)
        {
            entities.Remove(id);
            if (id == drawOrderTableId)
            {
                drawOrderTableId = ObjectId.Null;
            }
        }

        internal override void AfterLoad()
        {
            entities.RemoveAll(id => id.IsNull);
        }
    }
}

// Stand-in for part of AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices): the drawing database,
// object ids and transactions. Not AutoCAD: only what StructCAD uses.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1
    }

    public enum FileOpenMode
    {
        OpenForReadAndAllShare = 3
    }

    public enum DwgVersion
    {
        Newest = 33
    }

    public enum DuplicateRecordCloning
    {
        Replace = 2
    }

    public sealed class SecurityParameters
    {
    }

    public abstract class HostApplicationServices
    {
        /// The active drawing's database (set by the document manager when a document becomes active).
        public static Database WorkingDatabase { get; set; }
    }

    /// Identifies an object of a database by its handle. Written by JSON as {} (it means nothing
    /// outside its drawing) and read back from {} as ObjectId.Null.
    [JsonObject(MemberSerialization.OptIn)]
    public struct ObjectId : IComparable<ObjectId>, IEquatable<ObjectId>
    {
        [NonSerialized] internal readonly Database db;
        [NonSerialized] internal readonly long handle;

        internal ObjectId(Database db, long handle)
        {
            this.db = db;
            this.handle = handle;
        }

        public static ObjectId Null => default(ObjectId);

        public bool IsNull => db == null;

        /// True when the object is erased, or gone (its creating transaction was aborted).
        public bool IsErased
        {
            get
            {
                if (db == null)
                {
                    return false;
                }
                DBObject obj = db.Lookup(this);
                return obj == null || obj.erased;
            }
        }

        public Database Database => db;

        /// Opens the object through the database's top transaction, or directly when none is active.
        public DBObject GetObject(OpenMode mode)
        {
            if (db == null)
            {
                throw new InvalidOperationException("eNullObjectId");
            }
            Transaction top = db.TransactionManager.TopTransaction;
            return top != null ? top.GetObject(this, mode, false) : Transaction.Open(this, mode, false, null);
        }

        public bool Equals(ObjectId other) => db == other.db && handle == other.handle;
        public override bool Equals(object obj) => obj is ObjectId id && Equals(id);
        public override int GetHashCode() => (db == null ? 0 : db.GetHashCode()) ^ handle.GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
        public int CompareTo(ObjectId other) => handle.CompareTo(other.handle);
        public override string ToString() => "(" + handle + ")";
    }

    public class ObjectIdCollection : DisposableWrapper, IEnumerable
    {
        private readonly List<ObjectId> ids = new List<ObjectId>();

        public ObjectIdCollection()
        {
        }

        public ObjectIdCollection(ObjectId[] values)
        {
            ids.AddRange(values);
        }

        public int Count => ids.Count;

        public ObjectId this[int index]
        {
            get => ids[index];
            set => ids[index] = value;
        }

        public int Add(ObjectId value)
        {
            ids.Add(value);
            return ids.Count - 1;
        }

        public bool Contains(ObjectId value) => ids.Contains(value);

        public void Remove(ObjectId value) => ids.Remove(value);

        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }

    public class IdMapping : DisposableWrapper
    {
        internal readonly Dictionary<ObjectId, ObjectId> pairs = new Dictionary<ObjectId, ObjectId>();
    }

    public struct Extents3d
    {
        private Point3d min;
        private Point3d max;

        public Extents3d(Point3d min, Point3d max)
        {
            this.min = min;
            this.max = max;
        }

        public Point3d MinPoint => min;
        public Point3d MaxPoint => max;

        internal static Extents3d Of(IEnumerable<Point3d> points)
        {
            bool any = false;
            double x0 = 0, y0 = 0, z0 = 0, x1 = 0, y1 = 0, z1 = 0;
            foreach (Point3d p in points)
            {
                if (!any)
                {
                    x0 = x1 = p.X;
                    y0 = y1 = p.Y;
                    z0 = z1 = p.Z;
                    any = true;
                    continue;
                }
                x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y); z0 = Math.Min(z0, p.Z);
                x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y); z1 = Math.Max(z1, p.Z);
            }
            if (!any)
            {
                throw new InvalidOperationException("eInvalidExtents");
            }
            return new Extents3d(new Point3d(x0, y0, z0), new Point3d(x1, y1, z1));
        }

        internal IEnumerable<Point3d> Corners()
        {
            yield return min;
            yield return max;
        }

        public override string ToString() => "(" + min + "," + max + ")";
    }

    public sealed partial class Database : DisposableWrapper
    {
        /// The header variables and table ids; saved with the drawing.
        internal sealed class Header
        {
            public ObjectId BlockTableId, LayerTableId, TextStyleTableId, DimStyleTableId, LinetypeTableId;
            public ObjectId NamedObjectsDictionaryId, Clayer, Textstyle, Dimstyle;
            public bool TileMode = true;
        }

        internal Header header = new Header();
        internal readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        internal long nextHandle = 1;

        /// <summary>
        /// noDocument is ignored in this stub. In AutoCAD it keeps the new database from being tied
        /// to the current document.
        /// </summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            Filename = "";
            if (buildDefaultDrawing)
            {
                BuildDefaultDrawing();
            }
        }

        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId => header.BlockTableId;
        public ObjectId LayerTableId => header.LayerTableId;
        public ObjectId TextStyleTableId => header.TextStyleTableId;
        public ObjectId DimStyleTableId => header.DimStyleTableId;
        public ObjectId LinetypeTableId => header.LinetypeTableId;
        public ObjectId NamedObjectsDictionaryId => header.NamedObjectsDictionaryId;

        public ObjectId Clayer
        {
            get => header.Clayer;
            set => header.Clayer = value;
        }

        public ObjectId Textstyle
        {
            get => header.Textstyle;
            set => header.Textstyle = value;
        }

        /// True: model space is current; false: a paper layout.
        public bool TileMode
        {
            get => header.TileMode;
            set => header.TileMode = value;
        }

        public string Filename { get; private set; }

        public SecurityParameters SecurityParameters => null;

        /// The model space block when TileMode is true, else the paper space block.
        public ObjectId CurrentSpaceId
        {
            get
            {
                SymbolTable bt = Lookup(header.BlockTableId) as SymbolTable;
                SymbolTableRecord space = bt?.Find(TileMode ? BlockTableRecord.ModelSpace : BlockTableRecord.PaperSpace);
                return space == null ? ObjectId.Null : space.ObjectId;
            }
        }

        private void BuildDefaultDrawing()
        {
            var linetypes = new LinetypeTable();
            header.LinetypeTableId = AddObject(linetypes, ObjectId.Null);
            foreach (string name in new[] { "ByBlock", "ByLayer", "Continuous" })
            {
                linetypes.Add(new LinetypeTableRecord { Name = name });
            }

            var layers = new LayerTable();
            header.LayerTableId = AddObject(layers, ObjectId.Null);
            header.Clayer = layers.Add(new LayerTableRecord { Name = "0" });

            var styles = new TextStyleTable();
            header.TextStyleTableId = AddObject(styles, ObjectId.Null);
            header.Textstyle = styles.Add(new TextStyleTableRecord { Name = "Standard", FileName = "txt" });

            var dimStyles = new DimStyleTable();
            header.DimStyleTableId = AddObject(dimStyles, ObjectId.Null);
            header.Dimstyle = dimStyles.Add(new DimStyleTableRecord { Name = "Standard", Dimtxsty = header.Textstyle });

            var nod = new DBDictionary();
            header.NamedObjectsDictionaryId = AddObject(nod, ObjectId.Null);
            var layouts = new DBDictionary();
            nod.SetAt("ACAD_LAYOUT", layouts);

            var blocks = new BlockTable();
            header.BlockTableId = AddObject(blocks, ObjectId.Null);
            AddLayoutSpace(blocks, layouts, BlockTableRecord.ModelSpace, "Model", 0);
            AddLayoutSpace(blocks, layouts, BlockTableRecord.PaperSpace, "Layout1", 1);
            header.TileMode = true;
        }

        private void AddLayoutSpace(BlockTable blocks, DBDictionary layouts, string blockName, string layoutName, int tab)
        {
            var space = new BlockTableRecord { Name = blockName };
            space.isLayout = true;
            blocks.Add(space);
            ObjectId unused = space.DrawOrderTableId;
            var layout = new Layout { layoutName = layoutName, tabOrder = tab, BlockTableRecordId = space.ObjectId };
            space.layoutId = layouts.SetAt(layoutName, layout);
        }

        internal ObjectId AddObject(DBObject obj, ObjectId owner)
        {
            obj.database = this;
            obj.handle = nextHandle++;
            obj.ownerId = owner;
            obj.erased = false;
            objects.Add(obj.handle, obj);
            TransactionManager.TopTransaction?.Created(obj);
            return obj.ObjectId;
        }

        /// Takes a newly created object out of the database again (its transaction was aborted).
        internal void RemoveObject(DBObject obj)
        {
            if (obj.database != this)
            {
                return;
            }
            objects.Remove(obj.handle);
            Lookup(obj.ownerId)?.RemoveChild(obj.ObjectId);
            obj.database = null;
            obj.handle = 0;
            obj.ownerId = ObjectId.Null;
            obj.erased = false;
        }

        internal DBObject Lookup(ObjectId id)
        {
            return id.db == this && objects.TryGetValue(id.handle, out DBObject obj) ? obj : null;
        }

        internal SymbolTableRecord FindRecord(ObjectId tableId, string name)
        {
            return (Lookup(tableId) as SymbolTable)?.Find(name);
        }

        internal ObjectId Dimstyle => header.Dimstyle;

        internal ObjectId PaperSpaceId()
        {
            SymbolTableRecord paper = FindRecord(header.BlockTableId, BlockTableRecord.PaperSpace);
            return paper == null ? ObjectId.Null : paper.ObjectId;
        }

        internal DBDictionary LayoutDictionary()
        {
            DBDictionary nod = Lookup(header.NamedObjectsDictionaryId) as DBDictionary;
            return nod != null && nod.Contains("ACAD_LAYOUT") ? Lookup(nod.GetAt("ACAD_LAYOUT")) as DBDictionary : null;
        }
    }

    public sealed class TransactionManager : RXObject
    {
        private readonly Database database;
        internal readonly List<Transaction> stack = new List<Transaction>();

        internal TransactionManager(Database database)
        {
            this.database = database;
        }

        public Transaction TopTransaction => stack.Count == 0 ? null : stack[stack.Count - 1];

        /// Starts a transaction; one started while another is active is nested in it.
        public Transaction StartTransaction()
        {
            var t = new Transaction(this);
            stack.Add(t);
            return t;
        }
    }

    /// Objects opened for write (or erased, or upgraded) are copied when first touched, and
    /// restored when the transaction ends without Commit; objects created in it are taken out of the
    /// database again. A nested transaction's commit hands both lists to the enclosing one.
    public class Transaction : RXObject
    {
        private readonly TransactionManager manager;
        private readonly List<DBObject> created = new List<DBObject>();
        private readonly HashSet<DBObject> createdSet = new HashSet<DBObject>();
        private readonly Dictionary<DBObject, DBObject> snapshots = new Dictionary<DBObject, DBObject>();
        private bool ended;

        internal Transaction(TransactionManager manager)
        {
            this.manager = manager;
        }

        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return GetObject(id, mode, false);
        }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            return Open(id, mode, openErased, this);
        }

        internal static DBObject Open(ObjectId id, OpenMode mode, bool openErased, Transaction t)
        {
            if (id.IsNull)
            {
                throw new ArgumentException("eNullObjectId");
            }
            DBObject obj = id.db.Lookup(id);
            if (obj == null)
            {
                throw new InvalidOperationException("ePermanentlyErased: " + id);
            }
            if (obj.erased && !openErased)
            {
                throw new InvalidOperationException("eWasErased: " + id);
            }
            // The mode here only decides whether a snapshot is taken. AutoCAD rejects changes to
            // an object opened ForRead, but here the object records no mode, so such a change goes
            // through.
            if (mode == OpenMode.ForWrite)
            {
                t?.Track(obj);
            }
            return obj;
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (obj.database == null)
            {
                throw new InvalidOperationException("eNotInDatabase");
            }
            // With add false this stub does nothing. In AutoCAD, false removes the object from the
            // transaction instead.
            if (add)
            {
                Created(obj);
            }
        }

        public void Commit()
        {
            End(true);
        }

        protected override void DeleteUnmanagedObject()
        {
            End(false);
        }

        internal void Created(DBObject obj)
        {
            if (!ended && createdSet.Add(obj))
            {
                created.Add(obj);
            }
        }

        internal void Track(DBObject obj)
        {
            if (!ended && obj.database != null && obj.TracksChanges && !createdSet.Contains(obj) && !snapshots.ContainsKey(obj))
            {
                snapshots.Add(obj, obj.Copy());
            }
        }

        private void End(bool commit)
        {
            if (ended)
            {
                return;
            }
            int index = manager.stack.IndexOf(this);
            // Inner transactions still open are aborted first.
            while (index >= 0 && manager.stack.Count - 1 > index)
            {
                manager.stack[manager.stack.Count - 1].End(false);
            }
            ended = true;
            if (index >= 0)
            {
                manager.stack.RemoveAt(index);
            }
            Transaction parent = manager.TopTransaction;
            if (commit)
            {
                if (parent != null)
                {
                    foreach (var pair in snapshots)
                    {
                        if (!parent.createdSet.Contains(pair.Key) && !parent.snapshots.ContainsKey(pair.Key))
                        {
                            parent.snapshots.Add(pair.Key, pair.Value);
                        }
                    }
                    foreach (DBObject obj in created)
                    {
                        parent.Created(obj);
                    }
                }
            }
            else
            {
                foreach (var pair in snapshots)
                {
                    pair.Key.CopyStateFrom(pair.Value, false);
                }
                for (int i = created.Count - 1; i >= 0; i--)
                {
                    created[i].database?.RemoveObject(created[i]);
                }
            }
            snapshots.Clear();
            created.Clear();
            createdSet.Clear();
        }
    }
}

// Stand-in for part of AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices): DBObject, dictionaries,
// Xrecords, result buffers, the draw-order table and layouts. Not AutoCAD: only what StructCAD uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// DBObject here is a plain in-memory object that keeps no open mode. AutoCAD throws
    /// eNotOpenForWrite when an object opened for read is changed, but nothing here rejects such a
    /// change. Rolling back instead relies on Track copying the object's fields into the top
    /// transaction before the change is made.
    /// </summary>
    public abstract class DBObject : Drawable
    {
        [NonSerialized] internal Database database;
        [NonSerialized] internal long handle;
        internal ObjectId ownerId;
        internal bool erased;

        public ObjectId ObjectId => database == null ? ObjectId.Null : new ObjectId(database, handle);
        public override ObjectId Id => ObjectId;
        public ObjectId OwnerId => ownerId;
        public Database Database => database;
        public bool IsErased => erased;

        public void Erase()
        {
            Erase(true);
        }

        public void Erase(bool erasing)
        {
            if (database == null)
            {
                throw new InvalidOperationException("eNotInDatabase");
            }
            if (erasing)
            {
                CheckErase();
            }
            Track();
            erased = erasing;
        }

        internal virtual void CheckErase()
        {
        }

        public void UpgradeOpen()
        {
            Track();
        }

        /// <summary>
        /// Does nothing in this stub. In AutoCAD it switches an object opened for write back to
        /// read.
        /// </summary>
        public void DowngradeOpen()
        {
        }

        public virtual bool SetFromStyle()
        {
            return false;
        }

        /// Records the object in the top transaction of its database before it changes.
        internal void Track()
        {
            database?.TransactionManager.TopTransaction?.Track(this);
        }

        /// Containers whose only change is adding children (undone by removing what was created)
        /// need no copy.
        internal virtual bool TracksChanges => true;

        internal virtual void CopyCollections()
        {
        }

        internal virtual void RemoveChild(ObjectId id)
        {
        }

        /// After reading a file: ids of objects that were not saved read as Null and are dropped.
        internal virtual void AfterLoad()
        {
        }

        /// A copy with its own collections, still naming this object's database and handle.
        internal DBObject Copy()
        {
            DBObject c = (DBObject)MemberwiseClone();
            c.CopyCollections();
            return c;
        }

        /// A copy that belongs to no database.
        internal DBObject CopyUnattached()
        {
            DBObject c = Copy();
            c.database = null;
            c.handle = 0;
            c.ownerId = ObjectId.Null;
            c.erased = false;
            return c;
        }

        internal void CopyStateFrom(DBObject source, bool keepOwner)
        {
            foreach (FieldInfo f in StateFields(GetType()))
            {
                if (keepOwner && f.Name == nameof(ownerId))
                {
                    continue;
                }
                f.SetValue(this, f.GetValue(source));
            }
        }

        private static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        /// Every instance field of the type and its bases, except the identity (database, handle).
        internal static List<FieldInfo> StateFields(Type type)
        {
            lock (fieldCache)
            {
                if (!fieldCache.TryGetValue(type, out List<FieldInfo> list))
                {
                    list = new List<FieldInfo>();
                    for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (!(t == typeof(DBObject) && (f.Name == nameof(database) || f.Name == nameof(handle))))
                            {
                                list.Add(f);
                            }
                        }
                    }
                    fieldCache.Add(type, list);
                }
                return list;
            }
        }
    }

    public struct TypedValue
    {
        private short typeCode;
        private object value;

        public TypedValue(int typeCode, object value)
        {
            this.typeCode = (short)typeCode;
            this.value = value;
        }

        public short TypeCode => typeCode;
        public object Value => value;

        public override string ToString() => "(" + typeCode + "," + value + ")";
    }

    public class ResultBuffer : DisposableWrapper, IEnumerable
    {
        private readonly List<TypedValue> values = new List<TypedValue>();

        public ResultBuffer(params TypedValue[] values)
        {
            this.values.AddRange(values);
        }

        public TypedValue[] AsArray() => values.ToArray();

        public IEnumerator GetEnumerator() => values.GetEnumerator();
    }

    public class Xrecord : DBObject
    {
        private TypedValue[] data;

        public ResultBuffer Data
        {
            get => data == null ? null : new ResultBuffer(data);
            set => data = value?.AsArray();
        }
    }

    /// Keys are case-insensitive, in insertion order; entries whose object is erased are not found.
    public class DBDictionary : DBObject
    {
        /// <summary>
        /// The class does not implement IEnumerable, so a foreach over its entries, which AutoCAD's
        /// DBDictionary allows, does not compile against this stub.
        /// </summary>
        private List<string> keys = new List<string>();
        private List<ObjectId> values = new List<ObjectId>();

        public bool Contains(string key) => IndexOf(key, false) >= 0;

        public ObjectId GetAt(string key)
        {
            int i = IndexOf(key, false);
            if (i < 0)
            {
                throw new ArgumentException("eKeyNotFound: " + key);
            }
            return values[i];
        }

        /// Adds the object under key (making it database-resident); an object already there is erased.
        public ObjectId SetAt(string searchKey, DBObject newValue)
        {
            if (database == null)
            {
                throw new InvalidOperationException("eNotInDatabase");
            }
            if (string.IsNullOrEmpty(searchKey))
            {
                throw new ArgumentException("eInvalidKey");
            }
            Track();
            if (newValue.database == null)
            {
                database.AddObject(newValue, ObjectId);
            }
            else
            {
                newValue.Track();
                newValue.ownerId = ObjectId;
            }
            int i = IndexOf(searchKey, true);
            if (i < 0)
            {
                keys.Add(searchKey);
                values.Add(newValue.ObjectId);
            }
            else
            {
                DBObject old = database.Lookup(values[i]);
                if (old != null && old != newValue && !old.erased)
                {
                    old.Erase();
                }
                values[i] = newValue.ObjectId;
            }
            return newValue.ObjectId;
        }

        public ObjectId Remove(string key)
        {
            int i = IndexOf(key, false);
            if (i < 0)
            {
                throw new ArgumentException("eKeyNotFound: " + key);
            }
            Track();
            ObjectId id = values[i];
            keys.RemoveAt(i);
            values.RemoveAt(i);
            return id;
        }

        private int IndexOf(string key, bool includeErased)
        {
            for (int i = 0; i < keys.Count; i++)
            {
                if (string.Equals(keys[i], key, StringComparison.OrdinalIgnoreCase))
                {
                    DBObject obj = database?.Lookup(values[i]);
                    if (includeErased || (obj != null && !obj.erased))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        internal override void CopyCollections()
        {
            keys = new List<string>(keys);
            values = new List<ObjectId>(values);
        }

        internal override void RemoveChild(ObjectId id)
        {
            int i = values.IndexOf(id);
            if (i >= 0)
            {
                keys.RemoveAt(i);
                values.RemoveAt(i);
            }
        }

        internal override void AfterLoad()
        {
            for (int i = values.Count - 1; i >= 0; i--)
            {
                if (values[i].IsNull)
                {
                    keys.RemoveAt(i);
                    values.RemoveAt(i);
                }
            }
        }
    }

    /// The drawing order of the entities of one block (its owner). Entities appended later are on top.
    public class DrawOrderTable : DBObject
    {
        private List<ObjectId> order = new List<ObjectId>();

        internal DrawOrderTable()
        {
        }

        public void MoveToTop(ObjectIdCollection objectIds)
        {
            Track();
            List<ObjectId> full = Sync();
            foreach (ObjectId id in objectIds)
            {
                if (full.Remove(id))
                {
                    full.Add(id);
                }
            }
            order = full;
        }

        public void MoveToBottom(ObjectIdCollection objectIds)
        {
            Track();
            List<ObjectId> full = Sync();
            int at = 0;
            foreach (ObjectId id in objectIds)
            {
                if (full.Remove(id))
                {
                    full.Insert(at++, id);
                }
            }
            order = full;
        }

        /// The block's entities (not erased), bottom first.
        public ObjectIdCollection GetFullDrawOrder(byte honorSortentsMask)
        {
            // honorSortentsMask is ignored in this stub. In AutoCAD it selects which SORTENTS
            // settings the returned order honours.
            var result = new ObjectIdCollection();
            foreach (ObjectId id in Sync())
            {
                if (!id.IsErased)
                {
                    result.Add(id);
                }
            }
            return result;
        }

        /// The stored order of the entities still in the block, then the block's others in the order
        /// they were appended.
        private List<ObjectId> Sync()
        {
            var inBlock = new List<ObjectId>();
            if (database?.Lookup(ownerId) is BlockTableRecord block)
            {
                inBlock.AddRange(block.entities);
            }
            var present = new HashSet<ObjectId>(inBlock);
            var full = new List<ObjectId>();
            foreach (ObjectId id in order)
            {
                if (present.Remove(id))
                {
                    full.Add(id);
                }
            }
            foreach (ObjectId id in inBlock)
            {
                if (present.Contains(id))
                {
                    full.Add(id);
                }
            }
            return full;
        }

        internal override void CopyCollections()
        {
            order = new List<ObjectId>(order);
        }

        internal override void AfterLoad()
        {
            order.RemoveAll(id => id.IsNull);
        }
    }

    public class Layout : DBObject
    {
        internal string layoutName = "";
        internal int tabOrder;

        internal Layout()
        {
        }

        public ObjectId BlockTableRecordId { get; internal set; }
    }

    public sealed class LayoutManager : RXObject
    {
        private static readonly LayoutManager current = new LayoutManager();

        private LayoutManager()
        {
        }

        public static LayoutManager Current => current;

        /// "Model" when the working database's TileMode is true, else the name of its paper layout.
        public string CurrentLayout
        {
            get
            {
                // This stub has only a getter. AutoCAD's LayoutManager.CurrentLayout can also be
                // set, which switches to the named layout.
                Database db = HostApplicationServices.WorkingDatabase;
                if (db == null || db.TileMode)
                {
                    return "Model";
                }
                Layout paper = null;
                foreach (Layout layout in Layouts(db))
                {
                    if (layout.layoutName != "Model" && (paper == null || layout.BlockTableRecordId == db.PaperSpaceId()))
                    {
                        paper = layout;
                    }
                }
                return paper?.layoutName ?? "Model";
            }
        }

        public ObjectId GetLayoutId(string name)
        {
            Database db = HostApplicationServices.WorkingDatabase;
            foreach (Layout layout in Layouts(db))
            {
                if (string.Equals(layout.layoutName, name, StringComparison.OrdinalIgnoreCase))
                {
                    return layout.ObjectId;
                }
            }
            return ObjectId.Null;
        }

        private static IEnumerable<Layout> Layouts(Database db)
        {
            DBDictionary dict = db?.LayoutDictionary();
            if (dict == null)
            {
                yield break;
            }
            foreach (DBObject obj in db.objects.Values)
            {
                if (obj is Layout layout && !layout.erased && layout.ownerId == dict.ObjectId)
                {
                    yield return layout;
                }
            }
        }
    }
}

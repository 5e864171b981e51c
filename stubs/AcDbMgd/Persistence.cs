// Stand-in for part of AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices): saving, reading and
// cloning between drawings. Not AutoCAD, and not DWG: the stand-in's own JSON file format, which
// holds the header and every non-erased object with its fields; ids are written as handles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class Database
    {
        private const string FileFormat = "AcDbMgd stand-in drawing";

        public void SaveAs(string fileName, bool bBakAndRename, DwgVersion version, SecurityParameters security)
        {
            string path = Path.GetFullPath(fileName);
            JsonSerializer serializer = Persistence.Serializer(new Persistence.Context(this, null));
            var items = new JArray();
            foreach (DBObject obj in objects.Values.OrderBy(o => o.handle))
            {
                if (!obj.erased)
                {
                    items.Add(new JObject
                    {
                        ["Handle"] = obj.handle,
                        ["Type"] = obj.GetType().Name,
                        ["Data"] = JObject.FromObject(obj, serializer)
                    });
                }
            }
            var root = new JObject
            {
                ["Format"] = FileFormat,
                ["Version"] = 1,
                ["NextHandle"] = nextHandle,
                ["Header"] = JObject.FromObject(header, serializer),
                ["Objects"] = items
            };
            string temp = path + ".tmp";
            File.WriteAllText(temp, root.ToString(Formatting.Indented));
            if (File.Exists(path))
            {
                if (bBakAndRename)
                {
                    File.Copy(path, Path.ChangeExtension(path, ".bak"), true);
                }
                File.Delete(path);
            }
            File.Move(temp, path);
            Filename = path;
        }

        /// Replaces the contents of this database with the drawing in the file.
        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
        {
            // mode, allowCPConversion and password are not read here, whereas AutoCAD uses mode
            // for how the file is shared and password to open an encrypted drawing.
            string path = Path.GetFullPath(fileName);
            if (!File.Exists(path))
            {
                // A missing file gives a FileNotFoundException in this stub, unlike AutoCAD, which
                // reports it as an Autodesk.AutoCAD.Runtime.Exception.
                throw new FileNotFoundException("eFileNotFound", path);
            }
            JObject root;
            try
            {
                root = JObject.Parse(File.ReadAllText(path));
            }
            catch (JsonException e)
            {
                throw new InvalidDataException("Not a stand-in drawing file: " + path, e);
            }
            if ((string)root["Format"] != FileFormat)
            {
                throw new InvalidDataException("Not a stand-in drawing file: " + path);
            }
            var items = (JArray)root["Objects"];
            var handles = new HashSet<long>(items.Select(i => (long)i["Handle"]));
            JsonSerializer serializer = Persistence.Serializer(new Persistence.Context(this, handles));
            objects.Clear();
            var loaded = new List<KeyValuePair<DBObject, JObject>>();
            foreach (JToken item in items)
            {
                Type type = typeof(DBObject).Assembly.GetType(typeof(DBObject).Namespace + "." + (string)item["Type"]);
                if (type == null || !typeof(DBObject).IsAssignableFrom(type))
                {
                    throw new InvalidDataException("Unknown object type " + item["Type"] + " in " + path);
                }
                var obj = (DBObject)Activator.CreateInstance(type, true);
                obj.database = this;
                obj.handle = (long)item["Handle"];
                objects.Add(obj.handle, obj);
                loaded.Add(new KeyValuePair<DBObject, JObject>(obj, (JObject)item["Data"]));
            }
            foreach (var pair in loaded)
            {
                using (JsonReader reader = pair.Value.CreateReader())
                {
                    serializer.Populate(reader, pair.Key);
                }
            }
            foreach (var pair in loaded)
            {
                pair.Key.AfterLoad();
            }
            header = root["Header"].ToObject<Header>(serializer);
            nextHandle = Math.Max((long)root["NextHandle"], handles.Count == 0 ? 1 : handles.Max() + 1);
            Filename = path;
        }

        /// Copies symbol-table records (into the table ownerId) or entities (into the block ownerId)
        /// from another database. With Replace, a record of the same name in the destination takes
        /// the copied values and keeps its id. Ids the copies refer to are mapped: copied objects to
        /// their copies, other records to the record of the same name in the matching table here, or
        /// to a copy of the record when there is none (a block comes with its entities); any other
        /// id becomes Null.
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            // deferTranslation is not read, so ids are always translated before this method
            // returns; in AutoCAD, true leaves that translation to a later call that shares the
            // same mapping.
            DBObject owner = Lookup(id);
            if (owner == null)
            {
                throw new ArgumentException("eInvalidOwnerObject");
            }
            var targets = new List<DBObject>();
            foreach (ObjectId sourceId in identifiers)
            {
                DBObject source = sourceId.db?.Lookup(sourceId);
                if (source == null)
                {
                    throw new ArgumentException("eInvalidInput: " + sourceId);
                }
                CloneInto(source, owner, mapping, targets);
            }
            // Translation may clone more records, which are then translated in turn.
            for (int i = 0; i < targets.Count; i++)
            {
                foreach (FieldInfo f in DBObject.StateFields(targets[i].GetType()))
                {
                    if (f.FieldType == typeof(ObjectId) && f.Name != "ownerId")
                    {
                        f.SetValue(targets[i], TranslateId((ObjectId)f.GetValue(targets[i]), mapping, targets));
                    }
                }
            }
        }

        private DBObject CloneInto(DBObject source, DBObject owner, IdMapping mapping, List<DBObject> targets)
        {
            DBObject copy = source.CopyUnattached();
            if (copy is BlockTableRecord block)
            {
                if (block.isLayout)
                {
                    throw new NotSupportedException("Layout blocks are not cloned.");
                }
                block.entities = new List<ObjectId>();
                block.drawOrderTableId = ObjectId.Null;
            }
            DBObject target;
            if (source is SymbolTableRecord record && owner is SymbolTable table)
            {
                // cloning is never read: a record of the same name is always overwritten in place,
                // and an old block's entities are erased. AutoCAD with
                // DuplicateRecordCloning.Ignore instead keeps the destination record and maps the
                // source to it.
                SymbolTableRecord existing = table.Find(record.Name);
                if (existing == null)
                {
                    table.Add((SymbolTableRecord)copy);
                    target = copy;
                }
                else
                {
                    if (existing is BlockTableRecord old)
                    {
                        foreach (ObjectId entityId in old)
                        {
                            Lookup(entityId).Erase();
                        }
                    }
                    existing.Track();
                    existing.CopyStateFrom(copy, true);
                    target = existing;
                }
                mapping.pairs[source.ObjectId] = target.ObjectId;
                targets.Add(target);
                if (source is BlockTableRecord sourceBlock)
                {
                    foreach (ObjectId entityId in sourceBlock)
                    {
                        CloneInto(source.database.Lookup(entityId), target, mapping, targets);
                    }
                }
                return target;
            }
            if (source is Entity && owner is BlockTableRecord space)
            {
                space.AppendEntity((Entity)copy);
                mapping.pairs[source.ObjectId] = copy.ObjectId;
                targets.Add(copy);
                return copy;
            }
            throw new NotSupportedException("Only symbol-table records and entities are cloned.");
        }

        private ObjectId TranslateId(ObjectId source, IdMapping mapping, List<DBObject> targets)
        {
            if (source.db == this || source.IsNull)
            {
                return source;
            }
            if (mapping.pairs.TryGetValue(source, out ObjectId mapped))
            {
                return mapped;
            }
            if (source.db.Lookup(source) is SymbolTableRecord record && !record.erased)
            {
                Type tableType = source.db.Lookup(record.ownerId)?.GetType();
                foreach (ObjectId tableId in new[] { header.BlockTableId, header.LayerTableId, header.TextStyleTableId, header.DimStyleTableId, header.LinetypeTableId })
                {
                    if (Lookup(tableId) is SymbolTable table && table.GetType() == tableType)
                    {
                        SymbolTableRecord same = table.Find(record.Name);
                        return same != null ? same.ObjectId : CloneInto(record, table, mapping, targets).ObjectId;
                    }
                }
            }
            return ObjectId.Null;
        }
    }

    internal static class Persistence
    {
        internal sealed class Context
        {
            public readonly Database Db;
            public readonly HashSet<long> Handles;

            public Context(Database db, HashSet<long> handles)
            {
                Db = db;
                Handles = handles;
            }
        }

        private static readonly FieldResolver resolver = new FieldResolver();

        internal static JsonSerializer Serializer(Context context)
        {
            var settings = new JsonSerializerSettings
            {
                ContractResolver = resolver,
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = new OwnTypesBinder(),
                ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                Context = new StreamingContext(StreamingContextStates.All, context)
            };
            settings.Converters.Add(new ObjectIdConverter());
            settings.Converters.Add(new TypedValueConverter());
            return JsonSerializer.Create(settings);
        }

        private static Context Of(JsonSerializer serializer) => (Context)serializer.Context.Context;

        /// The stand-in's own types are written field by field (auto-property fields by their
        /// property name); [NonSerialized] fields are left out.
        private sealed class FieldResolver : DefaultContractResolver
        {
            private static readonly Assembly own = typeof(Persistence).Assembly;

            // Tables and blocks are enumerable, but are written as objects too.
            protected override JsonContract CreateContract(Type objectType)
            {
                if (typeof(DBObject).IsAssignableFrom(objectType))
                {
                    return CreateObjectContract(objectType);
                }
                return base.CreateContract(objectType);
            }

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                if (objectType.Assembly != own)
                {
                    return base.GetSerializableMembers(objectType);
                }
                var members = new List<MemberInfo>();
                for (Type t = objectType; t != null && t.Assembly == own; t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsNotSerialized)
                        {
                            members.Add(f);
                        }
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                if (member is FieldInfo field && field.DeclaringType.Assembly == own)
                {
                    string name = field.Name;
                    if (name.StartsWith("<"))
                    {
                        name = name.Substring(1, name.IndexOf('>') - 1);
                    }
                    property.PropertyName = name;
                    property.Readable = true;
                    property.Writable = true;
                    property.Ignored = false;
                    property.ValueProvider = new ReflectionValueProvider(field);
                }
                return property;
            }
        }

        private sealed class OwnTypesBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (type.Assembly != typeof(Persistence).Assembly && !type.Namespace.StartsWith("System.Collections"))
                {
                    throw new JsonSerializationException("Type not allowed in a drawing file: " + typeName);
                }
                return type;
            }
        }

        /// An id is its handle in the file; one that is not in the drawing (or not saved) is null.
        private sealed class ObjectIdConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => objectType == typeof(ObjectId);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var id = (ObjectId)value;
                DBObject obj = Of(serializer).Db.Lookup(id);
                if (obj == null || obj.erased)
                {
                    writer.WriteNull();
                }
                else
                {
                    writer.WriteValue(id.handle);
                }
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType != JsonToken.Integer)
                {
                    if (reader.TokenType == JsonToken.StartObject)
                    {
                        reader.Skip();
                    }
                    return ObjectId.Null;
                }
                long handle = Convert.ToInt64(reader.Value);
                Context context = Of(serializer);
                return context.Handles.Contains(handle) ? new ObjectId(context.Db, handle) : ObjectId.Null;
            }
        }

        /// A typed value keeps the CLR type of its value (string, numbers, bool, Point3d, ObjectId).
        private sealed class TypedValueConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => objectType == typeof(TypedValue);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var tv = (TypedValue)value;
                object v = tv.Value;
                string type = v == null ? "Null" : v.GetType().Name;
                var o = new JObject { ["Code"] = tv.TypeCode, ["Type"] = type };
                switch (v)
                {
                    case null:
                        break;
                    case Point3d p:
                        o["Value"] = new JArray(p.X, p.Y, p.Z);
                        break;
                    case ObjectId id:
                        o["Value"] = JToken.FromObject(id, serializer);
                        break;
                    case string _:
                    case double _:
                    case short _:
                    case int _:
                    case long _:
                    case bool _:
                        o["Value"] = JToken.FromObject(v);
                        break;
                    default:
                        o["Type"] = "String";
                        o["Value"] = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                }
                o.WriteTo(writer);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JObject o = JObject.Load(reader);
                JToken v = o["Value"];
                object value;
                switch ((string)o["Type"])
                {
                    case "Double": value = (double)v; break;
                    case "Int16": value = (short)v; break;
                    case "Int32": value = (int)v; break;
                    case "Int64": value = (long)v; break;
                    case "Boolean": value = (bool)v; break;
                    case "Point3d": value = new Point3d((double)v[0], (double)v[1], (double)v[2]); break;
                    case "ObjectId": value = v.ToObject<ObjectId>(serializer); break;
                    case "Null": value = null; break;
                    default: value = (string)v; break;
                }
                return new TypedValue((int)o["Code"], value);
            }
        }
    }
}

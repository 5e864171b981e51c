// Stand-in for AutoCAD's ApplicationServices (documents, the document manager, system variables).
// Not AutoCAD: only the part of the API that StructCAD uses, plus a few stand-in-only members
// (DocumentCollection.Open, Document.CloseAndSave/CloseAndDiscard) that the stand-in host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.ApplicationServices
{
    // Only a using-alias target in the plug-in; the members it calls live on Core.Application.
    public static class Application
    {
    }

    public sealed class Document
    {
        private readonly DocumentCollection owner;

        internal Document(DocumentCollection owner, string name, Database database)
        {
            this.owner = owner;
            Name = name;
            Database = database;
            Editor = new Editor(this);
        }

        // The drawing's file path.
        public string Name { get; }

        public Database Database { get; }

        public Editor Editor { get; }

        // Locks are re-entrant and harmless when never disposed.
        public DocumentLock LockDocument()
        {
            return new DocumentLock();
        }

        // Stand-in only: raises DocumentToBeDestroyed, saves the drawing to fileName and closes it.
        public void CloseAndSave(string fileName)
        {
            owner.Close(this, fileName);
        }

        // Stand-in only: raises DocumentToBeDestroyed and closes the drawing without saving.
        public void CloseAndDiscard()
        {
            owner.Close(this, null);
        }
    }

    public sealed class DocumentLock : IDisposable
    {
        internal DocumentLock()
        {
        }

        /// <summary>
        /// Disposing releases nothing in this stub, unlike AutoCAD, where Dispose ends the lock
        /// that LockDocument took on the document.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentCollectionEventArgs : EventArgs
    {
        internal DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    public sealed class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();
        private Document active;

        internal DocumentCollection()
        {
        }

        public event DocumentCollectionEventHandler DocumentToBeDestroyed;

        public Document MdiActiveDocument
        {
            get { return active; }
            private set
            {
                active = value;
                HostApplicationServices.WorkingDatabase = value?.Database;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return documents.GetEnumerator();
        }

        // Stand-in only: opens the drawing at path when the file exists, else starts a new drawing
        // that will be saved under that name. The document becomes the active one.
        public Document Open(string path)
        {
            Database database;
            if (File.Exists(path))
            {
                database = new Database(false, true);
                database.ReadDwgFile(path, FileOpenMode.OpenForReadAndAllShare, false, "");
            }
            else
            {
                database = new Database(true, true);
            }
            var document = new Document(this, path, database);
            documents.Add(document);
            MdiActiveDocument = document;
            return document;
        }

        internal void Close(Document document, string saveAs)
        {
            if (!documents.Contains(document))
            {
                return;
            }
            DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(document));
            if (saveAs != null)
            {
                Database db = document.Database;
                db.SaveAs(saveAs, true, DwgVersion.Newest, db.SecurityParameters);
            }
            documents.Remove(document);
            if (active == document)
            {
                MdiActiveDocument = documents.Count > 0 ? documents[documents.Count - 1] : null;
            }
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        /// <summary>
        /// All documents share this one table, and values start from these fixed entries, whereas
        /// AutoCAD keeps some variables, such as CVPORT, per drawing.
        /// </summary>
        private static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "OSMODE", (short)4133 },
            { "CVPORT", (short)2 },
            { "DIMBLK", "" },
            { "DIMBLK1", "" },
            { "DIMBLK2", "" },
        };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static object GetSystemVariable(string name)
        {
            Database db = DocumentManager.MdiActiveDocument?.Database;
            switch (name.ToUpperInvariant())
            {
                case "TILEMODE":
                    if (db != null)
                    {
                        return (short)(db.TileMode ? 1 : 0);
                    }
                    break;
                case "ROAMABLEROOTPREFIX":
                    return RoamableRootPrefix();
            }
            object value;
            // An unknown name gives null in this stub, unlike AutoCAD, which throws for a system
            // variable it does not know.
            return variables.TryGetValue(name, out value) ? value : null;
        }

        public static void SetSystemVariable(string name, object value)
        {
            Database db = DocumentManager.MdiActiveDocument?.Database;
            switch (name.ToUpperInvariant())
            {
                case "OSMODE":
                case "CVPORT":
                case "TILEMODE":
                    short number = Convert.ToInt16(value);
                    if (name.Equals("TILEMODE", StringComparison.OrdinalIgnoreCase) && db != null)
                    {
                        db.TileMode = number != 0;
                    }
                    value = number;
                    break;
                case "DIMBLK":
                case "DIMBLK1":
                case "DIMBLK2":
                    // "." or "" is the default closed-filled arrow; any other name is an arrow block.
                    string block = value?.ToString() ?? "";
                    if (block == ".")
                    {
                        block = "";
                    }
                    if (block.Length > 0 && db != null)
                    {
                        CreateArrowBlock(db, block);
                    }
                    value = block;
                    break;
            }
            // Any name is stored here, even one that is not a system variable, whereas AutoCAD
            // throws for an unknown name.
            variables[name] = value;
        }

        private static string RoamableRootPrefix()
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (string.IsNullOrEmpty(root))
            {
                root = Path.GetTempPath();
            }
            string prefix = Path.Combine(root, "StructCAD-host");
            Directory.CreateDirectory(Path.Combine(prefix, "Plotters", "Plot Styles"));
            return prefix + Path.DirectorySeparatorChar;
        }

        // AutoCAD adds an arrow block such as _ARCHTICK to the drawing when DIMBLK names it.
        private static void CreateArrowBlock(Database db, string name)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var table = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                if (!table.Has(name))
                {
                    table.UpgradeOpen();
                    var block = new BlockTableRecord();
                    block.Name = name;
                    table.Add(block);
                    tr.AddNewlyCreatedDBObject(block, true);
                    var tick = new Line(new Point3d(-0.5, -0.5, 0), new Point3d(0.5, 0.5, 0));
                    block.AppendEntity(tick);
                    tr.AddNewlyCreatedDBObject(tick, true);
                }
                tr.Commit();
            }
        }
    }
}

namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        /// <summary>
        /// Does nothing in this stub, unlike AutoCAD, which moves keyboard focus to the drawing
        /// window.
        /// </summary>
        public static void SetFocusToDwgView()
        {
        }
    }
}

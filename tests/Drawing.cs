using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using StructCAD;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StructCAD.Tests
{
    /// <summary>
    /// A new drawing opened through the host's own document set-up, with the editor answered from
    /// given lines and its output kept.
    /// </summary>
    public class Drawing : IDisposable
    {
        public Document Document;
        public StringWriter Output = new StringWriter();
        public Main Main;

        public Drawing()
        {
            string path = Path.Combine(Path.GetTempPath(), "structcad-test-" + Guid.NewGuid().ToString("N") + ".dwg");
            Document = AcadHost.Host.OpenDrawing(path);
            AcadHost.Host.NetLoad(typeof(Main).Assembly);
            Editor.Input = new StringReader("");
            Editor.Output = Output;
            Main = (Main)AcadHost.Host.GetCommandObject(typeof(Main));
        }

        /// <summary>
        /// Closes the drawing without saving; its windows close with it.
        /// </summary>
        public void Dispose()
        {
            Document.CloseAndDiscard();
        }

        /// <summary>
        /// The lines the editor reads next, one answer a line.
        /// </summary>
        public void Answer(params string[] lines)
        {
            Editor.Input = new StringReader(string.Join("\n", lines) + "\n");
        }

        /// <summary>
        /// Puts the licence manager into its activated state, as tests may: the licence server is
        /// not reachable here. The licence window that the failed load opens is closed.
        /// </summary>
        public DrawingLibrary Licensed()
        {
            DrawingLibrary lib = Main.load_lib();
            lcMgr mgr = lcMgr.provideSeed(lib, Main);
            typeof(lcMgr).GetField("act", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mgr, true);
            if (mgr.form != null && !mgr.form.IsDisposed) { mgr.form.Close(); }
            return lib;
        }

        public void Run(string command, params string[] answers)
        {
            Answer(answers);
            Assert.True(AcadHost.Host.RunCommand(command));
        }

        /// <summary>
        /// The entities of one space (model space by default), in the order they were added.
        /// </summary>
        public List<Entity> Entities(string space = null)
        {
            var list = new List<Entity>();
            Database db = Document.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var btr = (BlockTableRecord)tr.GetObject(bt[space ?? BlockTableRecord.ModelSpace], OpenMode.ForRead);
                foreach (ObjectId id in btr)
                {
                    list.Add((Entity)tr.GetObject(id, OpenMode.ForRead));
                }
                tr.Commit();
            }
            return list;
        }

        /// <summary>
        /// A field of a window or object, public or not, as the tests reach controls and lists.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Runs act, closing every modal window (message box) it opens as the user would; returns
        /// their messages in order.
        /// </summary>
        public static List<string> Dismissing(Action act)
        {
            var seen = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form m in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    seen.Add((string)m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(m) ?? m.Text);
                    m.Close();
                }
            };
            timer.Start();
            try { act(); } finally { timer.Dispose(); }
            return seen;
        }

        public List<T> Of<T>(string space = null) where T : Entity
        {
            return Entities(space).FindAll(e => e is T).ConvertAll(e => (T)e);
        }

        public string LayerOf(Entity e)
        {
            using (Transaction tr = Document.Database.TransactionManager.StartTransaction())
            {
                return ((LayerTableRecord)tr.GetObject(e.LayerId, OpenMode.ForRead)).Name;
            }
        }
    }
}

// Stand-in for AutoCAD's Editor: the command-line prompts and Drag. Not AutoCAD. Every prompt
// writes its message to Editor.Output and reads one answer line from Editor.Input:
//   a point        x,y or x,y,z (or @dx,dy[,dz] from the last point)
//   a number       for GetDouble, GetInteger and jig distances (a distance also takes a point
//                  when the jig has a base point)
//   a keyword      one of the prompt's keywords, case-insensitive: Status Keyword (GetKeywords,
//                  where keywords are the only answer, gives OK as AutoCAD does)
//   empty line     the prompt's default value where one is set, else None (jig prompts: None)
//   *Cancel*       Cancel; so does the end of the input
//   a selection    two corners "x1,y1 x2,y2" (crossing window in the current space) or ALL
// An answer that does not fit is refused and the prompt is asked again.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class Editor
    {
        public const string CancelToken = "*Cancel*";

        // Answer lines read so far (end of input included); Drag uses it to see sub-prompts.
        private static int linesRead;

        private readonly Document document;
        private Point3d lastPoint;

        internal Editor(Document document)
        {
            this.document = document;
        }

        // Stand-in only: where prompts read their answers and write their messages.
        public static TextReader Input { get; set; } = Console.In;

        public static TextWriter Output { get; set; } = Console.Out;

        public Matrix3d CurrentUserCoordinateSystem
        {
            get { return Matrix3d.Rotation(0.0, Vector3d.ZAxis, new Point3d(0, 0, 0)); }
        }

        public void WriteMessage(string message)
        {
            Output.Write(message);
            Output.Flush();
        }

        public void Regen()
        {
        }

        public void SwitchToPaperSpace()
        {
            document.Database.TileMode = false;
        }

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            return AskPoint(options);
        }

        public PromptPointResult GetCorner(PromptCornerOptions options)
        {
            return AskPoint(options);
        }

        public PromptDoubleResult GetDouble(PromptDoubleOptions options)
        {
            string shown = options.HasDefault ? Text(options.DefaultValue) : null;
            return Ask(options, shown,
                (status, keyword) => new PromptDoubleResult(status, keyword),
                () => options.HasDefault ? new PromptDoubleResult(PromptStatus.OK, null, options.DefaultValue) : new PromptDoubleResult(PromptStatus.None, null),
                answer => TryNumber(answer, out double value) ? new PromptDoubleResult(PromptStatus.OK, null, value) : null,
                "Requires numeric value.");
        }

        public PromptIntegerResult GetInteger(PromptIntegerOptions options)
        {
            string shown = options.HasDefault ? options.DefaultValue.ToString(CultureInfo.InvariantCulture) : null;
            return Ask(options, shown,
                (status, keyword) => new PromptIntegerResult(status, keyword),
                () => options.HasDefault ? new PromptIntegerResult(PromptStatus.OK, null, options.DefaultValue) : new PromptIntegerResult(PromptStatus.None, null),
                answer => int.TryParse(answer, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? new PromptIntegerResult(PromptStatus.OK, null, value) : null,
                "Requires an integer value.");
        }

        public PromptResult GetString(PromptStringOptions options)
        {
            return AskString(options, options.AllowSpaces, options.DefaultValue);
        }

        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            return Ask(options, null,
                (status, keyword) => new PromptResult(status == PromptStatus.Keyword ? PromptStatus.OK : status, keyword),
                () => options.AllowNone ? new PromptResult(PromptStatus.None, null) : null,
                answer => null,
                "Invalid option keyword.");
        }

        public PromptSelectionResult GetSelection(SelectionFilter filter)
        {
            return GetSelection();
        }

        public PromptSelectionResult GetSelection()
        {
            while (true)
            {
                string answer = Read("\nSelect objects: ");
                if (answer == null)
                {
                    return new PromptSelectionResult(PromptStatus.Cancel, null);
                }
                if (answer.Length == 0)
                {
                    return new PromptSelectionResult(PromptStatus.Error, null);
                }
                Database db = document.Database;
                if (answer.Equals("ALL", StringComparison.OrdinalIgnoreCase))
                {
                    return Selection(SpaceEntities(db.CurrentSpaceId), true);
                }
                string[] corners = answer.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (corners.Length == 2 && TryPoint(corners[0], out Point3d a) && TryPoint(corners[1], out Point3d b))
                {
                    var found = new List<ObjectId>();
                    foreach (ObjectId id in SpaceEntities(db.CurrentSpaceId))
                    {
                        if (Crosses(id, a, b))
                        {
                            found.Add(id);
                        }
                    }
                    return Selection(found, true);
                }
                Output.Write("\n*Invalid selection*\nExpects two corner points (x1,y1 x2,y2) or ALL");
            }
        }

        // Every entity of model space and of the layouts, as AutoCAD's SelectAll gives.
        public PromptSelectionResult SelectAll()
        {
            Database db = document.Database;
            var found = new List<ObjectId>();
            var table = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
            foreach (ObjectId spaceId in table)
            {
                var space = spaceId.GetObject(OpenMode.ForRead) as BlockTableRecord;
                if (space != null && space.IsLayout)
                {
                    found.AddRange(SpaceEntities(spaceId));
                }
            }
            return Selection(found, false);
        }

        // Calls the jig's Sampler as AutoCAD does while the cursor moves, until an Acquire call in
        // it has consumed an answer (pick, keyword, Enter or cancel), and returns that answer. A
        // Sampler that only answered sub-prompts (Editor.Get* inside it) hands control back to the
        // command with Status Keyword, so the command's loop can reset the jig and drag again; a
        // Sampler that cancels without acquiring ends the drag with Cancel.
        public PromptResult Drag(Jig jig)
        {
            var prompts = new JigPrompts(this);
            var draw = new WorldDraw();
            for (int pass = 0; pass < 10000; pass++)
            {
                prompts.Result = null;
                int before = linesRead;
                SamplerStatus status = jig.Sampler(prompts);
                if (status == SamplerStatus.OK)
                {
                    if (jig is DrawJig drawJig)
                    {
                        drawJig.WorldDraw(draw);
                    }
                    else if (jig is EntityJig entityJig)
                    {
                        entityJig.Update();
                    }
                }
                if (prompts.Result != null)
                {
                    return prompts.Result;
                }
                if (status == SamplerStatus.Cancel)
                {
                    return new PromptResult(PromptStatus.Cancel, null);
                }
                if (linesRead != before)
                {
                    return new PromptResult(PromptStatus.Keyword, null);
                }
            }
            // A Sampler that never asks for input would spin forever.
            return new PromptResult(PromptStatus.Cancel, null);
        }

        internal PromptPointResult AskPoint(PromptOptions options)
        {
            return Ask(options, null,
                (status, keyword) => new PromptPointResult(status, keyword),
                () => new PromptPointResult(PromptStatus.None, null),
                answer =>
                {
                    if (!TryPoint(answer, out Point3d point))
                    {
                        return null;
                    }
                    lastPoint = point;
                    return new PromptPointResult(PromptStatus.OK, null, point);
                },
                "Point or option keyword required.");
        }

        internal PromptDoubleResult AskDistance(JigPromptDistanceOptions options)
        {
            bool positive = (options.UserInputControls & UserInputControls.NoNegativeResponseAccepted) != 0;
            return Ask(options, null,
                (status, keyword) => new PromptDoubleResult(status, keyword),
                () => new PromptDoubleResult(PromptStatus.None, null),
                answer =>
                {
                    double distance;
                    if (!TryNumber(answer, out distance))
                    {
                        if (!options.UseBasePoint || !TryPoint(answer, out Point3d point))
                        {
                            return null;
                        }
                        Point3d b = options.BasePoint;
                        distance = Math.Sqrt((point.X - b.X) * (point.X - b.X) + (point.Y - b.Y) * (point.Y - b.Y) + (point.Z - b.Z) * (point.Z - b.Z));
                    }
                    return positive && distance < 0 ? null : new PromptDoubleResult(PromptStatus.OK, null, distance);
                },
                positive ? "Requires a nonnegative distance or second point." : "Requires numeric distance or second point.");
        }

        internal PromptResult AskString(PromptOptions options, bool allowSpaces, string defaultValue)
        {
            return Ask(options, defaultValue,
                (status, keyword) => new PromptResult(status, keyword),
                () => new PromptResult(defaultValue != null ? PromptStatus.OK : PromptStatus.None, defaultValue),
                answer => new PromptResult(PromptStatus.OK, allowSpaces ? answer : answer.Split(' ')[0]),
                null);
        }

        // Asks until an answer fits. make builds a Cancel or Keyword result, empty answers an empty
        // line and parse any other line; either gives null to refuse the answer.
        private static T Ask<T>(PromptOptions options, string shownDefault, Func<PromptStatus, string, T> make, Func<T> empty, Func<string, T> parse, string refusal) where T : PromptResult
        {
            string message = Message(options, shownDefault);
            while (true)
            {
                string answer = Read(message);
                if (answer == null)
                {
                    return make(PromptStatus.Cancel, null);
                }
                T result;
                if (answer.Length == 0)
                {
                    result = empty();
                }
                else
                {
                    string keyword = options.Keywords.Match(answer);
                    result = keyword != null ? make(PromptStatus.Keyword, keyword) : parse(answer);
                }
                if (result != null)
                {
                    return result;
                }
                Output.Write("\n" + (refusal ?? "Invalid input."));
            }
        }

        // The message as AutoCAD shows it: keywords in brackets, the default in angle brackets.
        private static string Message(PromptOptions options, string shownDefault)
        {
            string message = options.Message ?? "";
            if (options.Keywords.Names.Count == 0 && shownDefault == null)
            {
                return message;
            }
            message = message.TrimEnd().TrimEnd(':').TrimEnd();
            if (options.Keywords.Names.Count > 0)
            {
                message += " [" + string.Join("/", options.Keywords.Names) + "]";
            }
            if (shownDefault != null)
            {
                message += " <" + shownDefault + ">";
            }
            return message + ": ";
        }

        // One answer line, trimmed; null for the cancel token or the end of the input.
        private static string Read(string message)
        {
            Output.Write(message);
            Output.Flush();
            string line = Input.ReadLine();
            linesRead++;
            if (line == null)
            {
                return null;
            }
            line = line.Trim();
            return line.Equals(CancelToken, StringComparison.OrdinalIgnoreCase) ? null : line;
        }

        private static bool TryNumber(string text, out double value)
        {
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                && !double.IsNaN(value) && !double.IsInfinity(value);
        }

        private static string Text(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        // x,y or x,y,z; a leading @ makes it relative to the last point picked.
        private bool TryPoint(string text, out Point3d point)
        {
            point = default(Point3d);
            bool relative = text.StartsWith("@");
            string[] parts = (relative ? text.Substring(1) : text).Split(',');
            if (parts.Length < 2 || parts.Length > 3)
            {
                return false;
            }
            var xyz = new double[3];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!TryNumber(parts[i], out xyz[i]))
                {
                    return false;
                }
            }
            Point3d from = relative ? lastPoint : new Point3d(0, 0, 0);
            point = new Point3d(from.X + xyz[0], from.Y + xyz[1], from.Z + xyz[2]);
            return true;
        }

        private static List<ObjectId> SpaceEntities(ObjectId spaceId)
        {
            var ids = new List<ObjectId>();
            var space = (BlockTableRecord)spaceId.GetObject(OpenMode.ForRead);
            foreach (ObjectId id in space)
            {
                if (!id.IsErased)
                {
                    ids.Add(id);
                }
            }
            return ids;
        }

        // A crossing window: the entity's extents overlap the window's rectangle in plan.
        private static bool Crosses(ObjectId id, Point3d a, Point3d b)
        {
            var entity = id.GetObject(OpenMode.ForRead) as Entity;
            if (entity == null)
            {
                return false;
            }
            Extents3d extents;
            try
            {
                extents = entity.GeometricExtents;
            }
            catch (System.Exception)
            {
                return false;
            }
            return extents.MinPoint.X <= Math.Max(a.X, b.X) && extents.MaxPoint.X >= Math.Min(a.X, b.X)
                && extents.MinPoint.Y <= Math.Max(a.Y, b.Y) && extents.MaxPoint.Y >= Math.Min(a.Y, b.Y);
        }

        // AutoCAD gives an empty selection as Error, with no set.
        private static PromptSelectionResult Selection(List<ObjectId> ids, bool report)
        {
            if (report)
            {
                Output.Write("\n" + ids.Count + " found");
            }
            if (ids.Count == 0)
            {
                return new PromptSelectionResult(PromptStatus.Error, null);
            }
            var items = new List<SelectedObject>();
            foreach (ObjectId id in ids)
            {
                items.Add(new SelectedObject(id));
            }
            return new PromptSelectionResult(PromptStatus.OK, new SelectionSet(items));
        }
    }
}

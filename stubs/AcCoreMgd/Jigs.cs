// Stand-in for AutoCAD's jig API (Jig, DrawJig, EntityJig, JigPrompts and the jig prompt options).
// Not AutoCAD: only the part of the API that StructCAD uses. Editor.Drag (Editor.cs) drives it.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum SamplerStatus
    {
        OK = 0,
        NoChange = 1,
        Cancel = 2,
    }

    [Flags]
    public enum UserInputControls
    {
        NullResponseAccepted = 1,
        NoNegativeResponseAccepted = 4,
        Accept3dCoordinates = 128,
        GovernedByUCSDetect = 4096,
        GovernedByOrthoMode = 8192,
    }

    public abstract class Jig
    {
        protected internal abstract SamplerStatus Sampler(JigPrompts prompts);
    }

    public abstract class DrawJig : Jig
    {
        protected internal abstract bool WorldDraw(WorldDraw draw);
    }

    public abstract class EntityJig : Jig
    {
        protected EntityJig(Entity entity)
        {
            Entity = entity;
        }

        protected Entity Entity { get; }

        protected internal abstract bool Update();
    }

    public abstract class JigPromptOptions : PromptOptions
    {
        protected JigPromptOptions(string message) : base(message)
        {
        }

        public UserInputControls UserInputControls { get; set; }
    }

    public abstract class JigPromptGeometryOptions : JigPromptOptions
    {
        protected JigPromptGeometryOptions(string message) : base(message)
        {
        }

        public Point3d BasePoint { get; set; }

        public bool UseBasePoint { get; set; }
    }

    public sealed class JigPromptPointOptions : JigPromptGeometryOptions
    {
        public JigPromptPointOptions() : base(null)
        {
        }

        public JigPromptPointOptions(string message) : base(message)
        {
        }
    }

    // DefaultValue is kept but, as in a jig without UseDefaultValue, Enter answers None.
    public sealed class JigPromptDistanceOptions : JigPromptGeometryOptions
    {
        public JigPromptDistanceOptions(string message) : base(message)
        {
        }

        public double DefaultValue { get; set; }
    }

    public sealed class JigPromptStringOptions : JigPromptOptions
    {
        public JigPromptStringOptions() : base(null)
        {
        }

        public string DefaultValue { get; set; }
    }

    // Handed to Jig.Sampler by Editor.Drag; each Acquire call reads one answer.
    public class JigPrompts
    {
        private readonly Editor editor;

        internal JigPrompts(Editor editor)
        {
            this.editor = editor;
        }

        // The last answer an Acquire call consumed during the current Sampler call.
        internal PromptResult Result { get; set; }

        public PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            var result = editor.AskPoint(options);
            Result = result;
            return result;
        }

        public PromptDoubleResult AcquireDistance(JigPromptDistanceOptions options)
        {
            var result = editor.AskDistance(options);
            Result = result;
            return result;
        }

        public PromptResult AcquireString(JigPromptStringOptions options)
        {
            var result = editor.AskString(options, true, null);
            Result = result;
            return result;
        }
    }
}

// Stand-in for AutoCAD's EditorInput prompt options, results and selection types. Not AutoCAD:
// only the part of the API that StructCAD uses. The Editor that answers them is in Editor.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        None = 5000,
        Error = -5001,
        Cancel = -5002,
        Keyword = -5005,
        OK = 5100,
    }

    public class KeywordCollection : IEnumerable
    {
        internal readonly List<string> Names = new List<string>();

        public void Add(string globalName)
        {
            Names.Add(globalName);
        }

        public IEnumerator GetEnumerator()
        {
            return Names.GetEnumerator();
        }

        // The keyword an answer names (case-insensitive), or null.
        internal string Match(string answer)
        {
            // Only the whole name matches in this stub, whereas AutoCAD also accepts the keyword's
            // abbreviation given by its capital letters.
            return Names.Find(name => string.Equals(name, answer, StringComparison.OrdinalIgnoreCase));
        }
    }

    public abstract class PromptOptions
    {
        protected PromptOptions(string message)
        {
            Message = message;
        }

        public string Message { get; set; }

        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public abstract class PromptEditorOptions : PromptOptions
    {
        protected PromptEditorOptions(string message) : base(message)
        {
        }
    }

    public class PromptCornerOptions : PromptEditorOptions
    {
        /// <summary>
        /// basePoint is ignored here, unlike AutoCAD, which draws the corner rectangle from that
        /// point while the user picks.
        /// </summary>
        public PromptCornerOptions(string message, Point3d basePoint) : base(message)
        {
        }

        internal PromptCornerOptions(string message) : base(message)
        {
        }
    }

    public sealed class PromptPointOptions : PromptCornerOptions
    {
        public PromptPointOptions(string message) : base(message)
        {
        }
    }

    public abstract class PromptNumericalOptions : PromptEditorOptions
    {
        protected PromptNumericalOptions(string message) : base(message)
        {
        }

        internal bool HasDefault { get; set; }
    }

    public sealed class PromptDoubleOptions : PromptNumericalOptions
    {
        private double defaultValue;

        public PromptDoubleOptions(string message) : base(message)
        {
        }

        public double DefaultValue
        {
            get { return defaultValue; }
            // Setting a value turns the default on in this stub, whereas in AutoCAD Enter gives
            // the default only once UseDefaultValue is true.
            set { defaultValue = value; HasDefault = true; }
        }
    }

    public sealed class PromptIntegerOptions : PromptNumericalOptions
    {
        private int defaultValue;

        public PromptIntegerOptions(string message) : base(message)
        {
        }

        public int DefaultValue
        {
            get { return defaultValue; }
            // As with PromptDoubleOptions, setting a value here turns the default on without
            // UseDefaultValue.
            set { defaultValue = value; HasDefault = true; }
        }
    }

    public sealed class PromptStringOptions : PromptEditorOptions
    {
        public PromptStringOptions(string message) : base(message)
        {
        }

        public bool AllowSpaces { get; set; }

        // null: no default, Enter gives None.
        public string DefaultValue { get; set; }
    }

    public sealed class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message)
        {
        }

        public bool AllowNone { get; set; }
    }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult)
        {
            Status = status;
            StringResult = stringResult;
        }

        public PromptStatus Status { get; }

        public string StringResult { get; }
    }

    public sealed class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, string stringResult, Point3d value = default(Point3d)) : base(status, stringResult)
        {
            Value = value;
        }

        public Point3d Value { get; }
    }

    public sealed class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, string stringResult, double value = 0) : base(status, stringResult)
        {
            Value = value;
        }

        public double Value { get; }
    }

    public sealed class PromptIntegerResult : PromptResult
    {
        internal PromptIntegerResult(PromptStatus status, string stringResult, int value = 0) : base(status, stringResult)
        {
            Value = value;
        }

        public int Value { get; }
    }

    public sealed class SelectedObject
    {
        internal SelectedObject(ObjectId id)
        {
            ObjectId = id;
        }

        public ObjectId ObjectId { get; }
    }

    public class SelectionSet : IEnumerable
    {
        private readonly List<SelectedObject> items;

        internal SelectionSet(List<SelectedObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    // The plug-in only passes a filter through (it never builds one); the stand-in does not filter.
    public sealed class SelectionFilter
    {
    }

    public sealed class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; }

        // null unless Status is OK.
        public SelectionSet Value { get; }
    }
}

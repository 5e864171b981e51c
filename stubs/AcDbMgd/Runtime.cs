// Stand-in for part of AutoCAD's .NET API (Autodesk.AutoCAD.Runtime). Not AutoCAD: only what StructCAD uses.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        /// <summary>
        /// Only the name-only constructor exists here; AutoCAD's attribute also has forms taking a
        /// group name, a local name and CommandFlags.
        /// </summary>
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; }
    }

    public abstract class DisposableWrapper : IDisposable
    {
        [field: NonSerialized]
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            IsDisposed = true;
            DeleteUnmanagedObject();
        }

        protected virtual void DeleteUnmanagedObject()
        {
        }
    }

    public abstract class RXObject : DisposableWrapper
    {
    }
}

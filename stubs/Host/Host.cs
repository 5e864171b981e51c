// Stand-in host: a short program that plays AutoCAD's command line for the plug-in. It is not
// AutoCAD. Usage: mono AcadHost.exe <drawing file>
// It opens the drawing (or starts a new one to be saved under that name) and reads lines from
// standard input: NETLOAD <dll> loads a plug-in, a [CommandMethod] name runs that command, QSAVE
// saves, QUIT or the end of input closes (DocumentToBeDestroyed), saves and exits. A Windows Forms
// message loop runs all the while, so the plug-in's modeless windows stay live; while a prompt
// waits (from a command or a button click) the next input line answers it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Application = System.Windows.Forms.Application;

namespace AcadHost
{
    public static class Host
    {
        private static readonly Dictionary<string, MethodInfo> commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<(Document, Type), object> instances = new Dictionary<(Document, Type), object>();
        private static readonly BlockingCollection<string> lines = new BlockingCollection<string>();
        private static ApplicationContext context;
        private static bool running;
        private static int waiting;
        private static bool promptAgain;
        private static bool quitting;

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono AcadHost.exe <drawing file>");
                return 2;
            }
            OpenDrawing(args[0]);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => Report(e.Exception);
            Editor.Input = new QueueReader();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();
            context = new ApplicationContext();
            var timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += (sender, e) => Dispatch();
            timer.Start();
            Console.Write("Command: ");
            Application.Run(context);
            timer.Dispose();
            Console.WriteLine();
            return 0;
        }

        // Stand-in API for tests: the host's own document set-up and command runs.
        public static Document OpenDrawing(string path)
        {
            return AcadApp.DocumentManager.Open(Path.GetFullPath(path));
        }

        public static void NetLoad(string dllPath)
        {
            // The plug-in's own dependencies (and its resource readers) are found beside it.
            string folder = Path.GetDirectoryName(Path.GetFullPath(dllPath));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            NetLoad(Assembly.LoadFrom(dllPath));
        }

        public static void NetLoad(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type type in types)
            {
                if (type == null)
                {
                    continue;
                }
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                {
                    var attribute = method.GetCustomAttribute<CommandMethodAttribute>();
                    if (attribute != null)
                    {
                        commands[attribute.GlobalName] = method;
                    }
                }
            }
        }

        // Runs a loaded command in the active document; false when no command has that name.
        // The command's own exceptions reach the caller.
        public static bool RunCommand(string name)
        {
            MethodInfo method;
            if (!commands.TryGetValue(name, out method))
            {
                return false;
            }
            object target = method.IsStatic ? null : GetCommandObject(method.DeclaringType);
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        // The active document's instance of a command class, made on first use and then kept, as
        // AutoCAD does for instance command methods.
        public static object GetCommandObject(Type type)
        {
            var key = (AcadApp.DocumentManager.MdiActiveDocument, type);
            object instance;
            if (!instances.TryGetValue(key, out instance))
            {
                instance = Activator.CreateInstance(type);
                instances[key] = instance;
            }
            return instance;
        }

        // Closes every drawing (raising DocumentToBeDestroyed), saves each, and ends the loop.
        public static void Quit()
        {
            foreach (Document document in AcadApp.DocumentManager.Cast<Document>().ToList())
            {
                document.CloseAndSave(document.Name);
            }
            instances.Clear();
            quitting = true;
            context?.ExitThread();
        }

        // Timer tick on the UI thread: takes the next command line unless a command is running, a
        // prompt is waiting for that line or a modal window is up (nested message loops can bring
        // us here in each case).
        private static void Dispatch()
        {
            if (running || waiting > 0 || quitting || Application.OpenForms.Cast<Form>().Any(form => form.Modal))
            {
                return;
            }
            if (promptAgain)
            {
                promptAgain = false;
                Console.Write("\nCommand: ");
            }
            string line;
            if (!lines.TryTake(out line))
            {
                if (lines.IsCompleted)
                {
                    Quit();
                }
                return;
            }
            running = true;
            try
            {
                Echo(line);
                Execute(line.Trim());
            }
            catch (System.Exception e)
            {
                Report(e);
            }
            finally
            {
                running = false;
            }
            promptAgain = false;
            if (!quitting)
            {
                Console.Write("\nCommand: ");
            }
        }

        private static void Execute(string line)
        {
            if (line.Length == 0)
            {
                return;
            }
            string[] words = line.Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1].Trim().Trim('"') : "";
            switch (words[0].ToUpperInvariant())
            {
                case "NETLOAD":
                    NetLoad(argument);
                    break;
                case "QSAVE":
                    Document document = AcadApp.DocumentManager.MdiActiveDocument;
                    Database db = document.Database;
                    db.SaveAs(document.Name, true, DwgVersion.Newest, db.SecurityParameters);
                    break;
                case "QUIT":
                    Quit();
                    break;
                default:
                    if (!RunCommand(words[0]))
                    {
                        Console.Write("\nUnknown command \"" + words[0].ToUpperInvariant() + "\".  Press F1 for help.");
                    }
                    break;
            }
        }

        // Piped input is shown after its prompt, as a person's typing would be.
        private static void Echo(string line)
        {
            if (Console.IsInputRedirected)
            {
                Console.Write(line);
            }
        }

        private static void Report(System.Exception e)
        {
            Console.WriteLine();
            Console.WriteLine("Exception: " + e);
        }

        // Editor.Input while the host runs: a prompt waits here for the next input line and keeps
        // the forms pumping meanwhile.
        private sealed class QueueReader : TextReader
        {
            public override string ReadLine()
            {
                waiting++;
                try
                {
                    string line;
                    while (!lines.TryTake(out line, 10))
                    {
                        if (lines.IsCompleted)
                        {
                            return null;
                        }
                        Application.DoEvents();
                    }
                    Echo(line);
                    if (!running)
                    {
                        promptAgain = true;
                    }
                    return line;
                }
                finally
                {
                    waiting--;
                }
            }
        }
    }
}

// Stand-in for IronPython 1's IronPython.Hosting.PythonEngine, which no registry serves.
// It hands the work to IronPython 3.4.2: one engine and one scope for each PythonEngine,
// and turns a Python NameError or RuntimeError into the IronPython 1 exceptions that the
// program catches.
using System.Collections.Generic;
using System.Reflection;
using IronPython.Runtime.Exceptions;
using Microsoft.Scripting.Hosting;

namespace IronPython.Hosting
{
    public class PythonEngine
    {
        private readonly ScriptEngine engine = Python.CreateEngine();
        private readonly ScriptScope scope;

        public PythonEngine()
        {
            scope = engine.CreateScope(Globals);
        }

        /// <summary>The script's global variables; a name added here is defined in the scripts.</summary>
        public IDictionary<string, object> Globals { get; } = new Dictionary<string, object>();

        public void Execute(string code)
        {
            Run(() => engine.Execute(code, scope));
        }

        public void ExecuteFile(string path)
        {
            Run(() => engine.ExecuteFile(path, scope));
        }

        public void LoadAssembly(Assembly assembly)
        {
            engine.Runtime.LoadAssembly(assembly);
        }

        private static void Run(System.Action script)
        {
            try
            {
                script();
            }
            catch (IronPython.Runtime.UnboundNameException e)
            {
                throw new PythonNameErrorException(e.Message, e);
            }
            catch (RuntimeException e)
            {
                PythonRuntimeErrorException error = new PythonRuntimeErrorException(e.Message, e);
                error.Data["message"] = e.Message;
                throw error;
            }
        }
    }
}

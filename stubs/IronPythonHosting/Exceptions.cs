// Stand-in for IronPython 1's Python exception types, which no registry serves: PythonEngine
// throws these for a Python NameError and RuntimeError.
using System;

namespace IronPython.Runtime.Exceptions
{
    public class PythonNameErrorException : Exception
    {
        public PythonNameErrorException(string message, Exception inner) : base(message, inner) { }
    }

    public class PythonRuntimeErrorException : Exception
    {
        public PythonRuntimeErrorException() { }

        public PythonRuntimeErrorException(string message, Exception inner) : base(message, inner) { }
    }
}

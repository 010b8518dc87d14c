/*
 * Builds a tracer from the current stack and, only when info tracing is on, records a dispose
 * message from the two arguments before flushing trace output.
 */
using System.Diagnostics;
using MathWorks.MATLAB.NET.Utility;

namespace Example
{
    /// <summary>
    /// Traces one component's lifecycle into MWTrace.log: Example.exe MESSAGE REFCOUNT.
    /// </summary>
    internal class Program
    {
        private static void Main(string[] args)
        {
            MWTrace.Initialize();
            MWTrace tracer = new MWTrace(new StackTrace());
            if (MWTrace.GeneralSwitch.TraceInfo)
            {
                // Needs at least two arguments, and int.Parse throws if the second is not an
                // integer.
                tracer.DisposeMessage(args[0], int.Parse(args[1]));
            }
            tracer.Dispose();
            Trace.Flush();
        }
    }
}

using System;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace MathWorks.MATLAB.NET.Utility
{
    /// <summary>
    /// MWTrace provides a simple tracing solution that wraps System.Diagnostics.Trace. It
    /// exposes a single static TraceSwitch; the log file listener is only set up when
    /// the 'LocalDebug' compilation flag is defined.
    /// </summary>
    [Serializable]
    internal class MWTrace
    {
        // Flag to detect redundant calls to this object to the Dispose method
        private bool disposed = false;
        // The stack trace
        private StackTrace stackTrace;
        // Tracing
        public static TraceSwitch GeneralSwitch = new TraceSwitch("General", "Entire Application");

        #region Constructor / Destructor

        /// <summary>
        /// Hide the parameterless constructor
        /// </summary>
        private MWTrace()
        {
        }

        /// <summary>
        /// Creates a tracer that holds the stack trace of the component's instantiation.
        /// </summary>
        /// <param name="stackTrace">The instantiation stack trace.</param>
        internal MWTrace(StackTrace stackTrace)
        {
            if (stackTrace == null)
                throw new ArgumentNullException("stackTrace");

            this.stackTrace = stackTrace;
        }

        /// <summary>
        /// Finalizer that runs the dispose operations if Dispose() was not called.
        /// </summary>
        ~MWTrace()
        {
            Dispose(false);
        }

        #endregion

        #region Object Management Methods

        internal void Dispose()
        {
            Dispose(true);
            // This call removes the object from the garbage collector's finalize queue.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool disposing) performs the dispose operations.
        /// </summary>
        /// <param name="disposing">True when called from Dispose(), false from the finalizer.</param>
        internal virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    stackTrace = null;
                }

                disposed = true;
            }
        }

        #endregion
            
        #region Convenient Methods

        /// <summary>
        /// Calls are compiled away entirely unless LocalDebug is defined where the caller is built,
        /// so release builds never name the thread or create the log file.
        /// </summary>
        [Conditional("LocalDebug")]
        internal static void Initialize()
        {
            // A thread's Name can be set only once, so a second call on the same thread throws
            // InvalidOperationException.
            Thread.CurrentThread.Name = "Main";
            // Removing the existing listeners sends trace output only to the log file.
            Trace.Listeners.Clear();
            Trace.Listeners.Add(new TextWriterTraceListener("MWTrace.log"));
        }

        internal void DisposeMessage(string message, int refCount)
        {
            try
            {
                // The capacity of 600 is only a starting size; longer messages and stack traces
                // still grow the builder.
                StringBuilder stringBuilder = new StringBuilder(message, 600);
                stringBuilder.AppendFormat("\n");
                // An unnamed thread has a null Name, which formats as an empty string.
                stringBuilder.AppendFormat("Thread: {0}\n", Thread.CurrentThread.Name);
                stringBuilder.AppendFormat("Reference Count: {0}\n", refCount);
                stringBuilder.Append("Instantiation Stack Trace:");
                stringBuilder.Append(stackTrace.ToString());
                // Any exception while building or writing the entry is swallowed, so tracing never
                // makes a component release fail.
                Trace.WriteLine(stringBuilder, "Component Lifecycle");
            }
            catch (Exception) {}
        }

        #endregion
    }
}

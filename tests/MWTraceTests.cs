/*
 * Tests MWTrace in two ways: end to end, by running Example.exe in a new temporary folder and
 * reading the MWTrace.log it leaves there, and in process, by reading what DisposeMessage sends to
 * a StringWriter-backed trace listener.
 */
using System;
using System.Diagnostics;
using System.IO;
using MathWorks.MATLAB.NET.Utility;
using Xunit;

namespace Tests
{
    public class MWTraceTests : IDisposable
    {
        private readonly TextWriterTraceListener listener = new TextWriterTraceListener(new StringWriter());

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty listener.
        /// Dispose has to remove it from the global Trace.Listeners, or earlier listeners would
        /// stay attached and keep collecting output.
        /// </summary>
        public MWTraceTests()
        {
            Trace.Listeners.Add(listener);
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(listener);
        }

        [Fact]
        public void ExampleLogsTheLifecycleToMWTraceLog()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The temporary folder is the working folder so the log is written there. The exe path
            // is therefore absolute rather than relative to the tests' folder.
            Assert.Equal(0, Run.Command("mono", "\"" + Path.Combine(Run.Folder, "Example.exe") + "\" \"Disposing array\" 2", out _, folder));
            string log = File.ReadAllText(Path.Combine(folder, "MWTrace.log"));
            Directory.Delete(folder, true);
            Assert.Contains("Component Lifecycle: Disposing array\nThread: Main\nReference Count: 2\nInstantiation Stack Trace:", log);
        }

        [Fact]
        public void DisposeMessageWritesTheEntryToTheListeners()
        {
            new MWTrace(new StackTrace()).DisposeMessage("Disposing array", 7);
            Assert.Contains("Component Lifecycle: Disposing array", listener.Writer.ToString());
            Assert.Contains("Reference Count: 7", listener.Writer.ToString());
        }

        [Fact]
        public void DisposedTracerWritesNothing()
        {
            MWTrace tracer = new MWTrace(new StackTrace());
            tracer.Dispose();
            tracer.DisposeMessage("Disposing array", 1);
            Assert.Equal("", listener.Writer.ToString());
        }
    }
}

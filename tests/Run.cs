/*
 * Captures a child process's standard output and returns its exit code, so tests can assert on
 * both.
 */
using System;
using System.Diagnostics;

namespace Tests
{
    /// <summary>
    /// Runs a command as a user does, by default in the tests' folder.
    /// </summary>
    internal static class Run
    {
        internal static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        internal static int Command(string fileName, string arguments, out string output, string workingFolder = null)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.WorkingDirectory = workingFolder ?? Folder;
            using (Process process = Process.Start(info))
            {
                // Reading to the end before WaitForExit matters: waiting first could hang if the
                // child fills the output pipe while nothing reads it.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}

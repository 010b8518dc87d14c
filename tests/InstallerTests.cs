/*
 * Runs GACInstaller.exe under mono as a child process through Run.Command and checks its exit code
 * and printed output, using gacutil to confirm and then undo the install.
 */
using Xunit;

namespace Tests
{
    public class InstallerTests
    {
        [Fact]
        public void InstallsMWArrayIntoTheGac()
        {
            try
            {
                Assert.Equal(0, Run.Command("mono", "GACInstaller.exe MWArray.dll", out _));
                Run.Command("gacutil", "-l MWArray", out string listed);
                Assert.Contains("MWArray, Version=", listed);
            }
            finally
            {
                // The uninstall sits in finally so that MWArray is removed from the GAC even when
                // an assertion above fails.
                Run.Command("gacutil", "-u MWArray", out _);
            }
        }

        [Theory]
        [InlineData("no/such/MWArray.dll", "MWArray assembly not found")]
        [InlineData("GACInstaller.exe", "failed to install in GAC")]
        public void FailsWithMinusOne(string path, string message)
        {
            // Unix keeps only the low eight bits of an exit status, so a process ending with -1 is
            // seen here as 255.
            Assert.Equal(255, Run.Command("mono", "GACInstaller.exe " + path, out string output));
            Assert.Contains(message, output);
        }
    }
}

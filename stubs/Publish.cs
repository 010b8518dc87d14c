/* Stand-in for System.EnterpriseServices.Internal.Publish, built in its place off Windows:
   Mono's own GacInstall is not implemented. It hands on to Mono's gacutil (mono-devel). */

using System;
using System.Diagnostics;

namespace System.EnterpriseServices.Internal
{
	public class Publish
	{
		public void GacInstall(string AssemblyPath)
		{
			ProcessStartInfo info = new ProcessStartInfo("gacutil", "-i \"" + AssemblyPath + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process gacutil = Process.Start(info))
			{
				string output = gacutil.StandardOutput.ReadToEnd();
				gacutil.WaitForExit();
				if (gacutil.ExitCode != 0)
				{
					throw new InvalidOperationException(output);
				}
			}
		}
	}
}

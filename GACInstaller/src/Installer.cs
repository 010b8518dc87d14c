/* Global Assembly Cache Installer */

using System;
using System.IO;

namespace GACInstaller
{
	class Installer
	{
		[STAThread]
		static void Main(string[] args)
		{
			// Stays -1 unless GacInstall returns without throwing, so a missing file or an install
			// failure exits with -1 and success exits with 0.
			int status = -1;
			if (args.Length > 0 && args[0] != null)
			{
				try
				{
					if (!File.Exists(args[0]))
					{
						Console.WriteLine ("*** Error: MWArray assembly not found.\n");
					}
					else
					{
						System.EnterpriseServices.Internal.Publish p = 
							new System.EnterpriseServices.Internal.Publish();
						p.GacInstall(args[0]);
						status = 0;
					}
				}
				catch (Exception exc)
				{
					Console.WriteLine("*** Error: MWArray assembly failed to install in GAC:\n{0}\n", exc);
				}
				finally
				{
					// Runs on every path inside the try. With no arguments or a null first
					// argument, Main just returns without calling Exit.
					Environment.Exit(status);
				}
			}
		}
	}
}

/*
 * Fills page-context values for the boot loader: a version tag built from the newest client config
 * write time, and the plugin-name mode flag. When ClientBin holds exactly one .xap package, it
 * also reads a desktop action from a machine-wide registry key named after that package.
 */
using System;
using Galbenia.Web.Framework.Plugins;
using Galbenia.Web.Common;
using Galbenia.Web.Script;

namespace Galbenia.Web.Framework
{
	public class BootLoaderPage : Page
	{
		public override void Initialize()
		{
			base.Initialize();

			ConfigInfoCollection configs = ClientPluginManager.LoadConfigs();
			
			Context["__ConfigsVersionTag"] = InternalUtils.GetVersionTag(configs.MaxLastModifiedTime);
			Context["__FileDividePluginName"] = ClientPluginManager.FileDividePluginName;
			
			string xapName = GetXapName();
			// With zero or several .xap files, GetXapName returns null, so the registry lookup is
			// skipped and __DesktopAction stays unset.
			if (string.IsNullOrEmpty(xapName)) return;

			string subkey = @"Software\Grasp\Galbenia\Framework\" + xapName;
			
			using (Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey))
			{
				// A missing key, or a value that is absent, not a string or empty, leaves
				// __DesktopAction unset.
				if (regKey != null)
				{
					var objDesktopAction = regKey.GetValue("DesktopAction");
					var desktopAction = objDesktopAction as string;
					if (!string.IsNullOrEmpty(desktopAction))
					{
						Context["__DesktopAction"] = desktopAction;
					}
				}
			}
		}

		private static string GetXapName()
		{
			string baseDir = AppDomain.CurrentDomain.BaseDirectory;
			string clientBin = System.IO.Path.Combine(baseDir, "ClientBin");
			
			string[] xapFiles = System.IO.Directory.GetFiles(clientBin, "*.xap", System.IO.SearchOption.TopDirectoryOnly);

			if (xapFiles.Length == 1)
				return System.IO.Path.GetFileName(xapFiles[0]);
			else
				return null;
		}
	}
}

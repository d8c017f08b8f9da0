/*
 * Resolves assemblies by name, first from the binaries folder and then from plugin subfolders. A
 * subfolder counts as a plugin folder when it directly holds at least one *.plugin file; the list
 * is taken once at construction. An assembly loaded from a plugin folder is registered by running
 * its Plugin class, if it has one, and its timestamp is logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using Galbenia.Common;
using Galbenia.Logging;
using Galbenia.Web.Common;
using Galbenia.Web.Framework.Common;
using Galbenia.Web.Handlers;

namespace Galbenia.Web.Framework.Internal {
	sealed class AssemblyLoader : IAssemblyLoader {
		private string binPath;
		private List<string> pluginNames = new List<string>();
        public AssemblyLoader() {
            binPath = ConfigUtils.BinPath;
			foreach (string dirName in Directory.GetDirectories(binPath, "*", SearchOption.TopDirectoryOnly)) {
				string[] plugins = Directory.GetFiles(dirName, "*.plugin", SearchOption.TopDirectoryOnly);
				if (plugins.Length > 0) {
					pluginNames.Add(Path.GetFileName(dirName));
				}
			}
		}

		public Assembly Load(string assemblyName) {
			// This resource assembly name returns null, meaning not found, instead of going
			// through the search and ending in FileNotFoundException.
			if (assemblyName == "MySql.Data.resources") {
				return null;
			}

			string dllName = assemblyName + ".dll";
			string dllPath = Path.Combine(binPath, dllName);
			if (File.Exists(dllPath)) {
				// Found in the binaries folder: loaded by name through the normal load context, so
				// no plugin registration runs for it.
				return Assembly.Load(assemblyName);
			}

			// Plugin folders are tried in directory-enumeration order and the first one holding
			// the DLL wins.
			foreach (string pluginName in pluginNames) {
				string pluginPath = Path.Combine(binPath, pluginName);
				dllPath = Path.Combine(pluginPath, dllName);
				if (File.Exists(dllPath)) {
					try {
						Assembly assembly = Assembly.LoadFrom(dllPath);
                        RegisterPlugin(assembly, assemblyName);
						return assembly;
					}
					catch (Exception ex) {
						Log.Fatal(dllPath + " 加载失败", ex);
						// The failure is logged as fatal and then rethrown unchanged to the
						// resolver's caller.
						throw;
					}
				}
			}
			throw new FileNotFoundException(string.Format("文件不存在“{0}”在“{1}”目录中", dllName, string.Join(",", pluginNames.ToArray())));
		}

		internal static void RegisterPlugin(Assembly assembly, string assemblyName) {
			// The registration class must be named <assemblyName>.Plugin, e.g.
			// "Shop.Orders.Plugin" for assembly "Shop.Orders"; if it is absent, registration is
			// skipped and only the timestamp is logged.
			string registerClassName = string.Format("{0}.Plugin", assemblyName);
			Type registerClass = assembly.GetType(registerClassName);
			if (registerClass != null) {
				object register = Activator.CreateInstance(registerClass);
				IPlugin plugin = register as IPlugin;
				if (plugin == null) throw new InvalidOperationException(string.Format("“{0}”没有实现接口“Galbenia.Web.Framework.IPlugin”", registerClassName));
				try {
					plugin.Register();
				}
				catch (Exception ex) {
					throw new InvalidOperationException(string.Format("调用“{0}”的 Register 接口失败", registerClassName), ex);
				}
			}
			InternalUtils.LogAssemblyDateTime(assembly);
		}
	}
}

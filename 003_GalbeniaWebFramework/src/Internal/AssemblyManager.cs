/*
 * Loads plugin assemblies by name and caches them in the shared ResourceHandler.AssemblyCache
 * table. GetAssembly looks in that table first. On a miss it locks the table, checks again, finds
 * the file, loads it and registers it through AssemblyLoader, and only then caches it. The file
 * search tries the plugin's own directory first and then one sibling directory for each name in
 * the plugin's comma-separated Depends list, taking the first .dll that exists.
 */
namespace Galbenia.Web.Framework.Internal {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    using Galbenia.Web.Framework;
	using Galbenia.Web.Handlers;
    using Galbenia.Web.Framework.Models.Server;

    internal sealed class AssemblyManager {
        public Assembly GetAssembly(string assemblyName, Plugin plugin) {
            Hashtable assemblyList = ResourceHandler.AssemblyCache;

            Assembly assembly = (Assembly)assemblyList[assemblyName];
            if (assembly == null) {
                // The second lookup inside the lock lets a thread that missed at the same time as
                // another reuse that thread's loaded assembly instead of loading and registering
                // it again.
                lock (assemblyList) {
                    assembly = (Assembly)assemblyList[assemblyName];
                    if (assembly == null) {
                        string assemblyFile = GetAssemblyFile(assemblyName, plugin);
                        try {
                            assembly = Assembly.LoadFrom(assemblyFile);
                            // A load or registration failure is rethrown with the file path in the
                            // message and the original as inner exception. The assembly is cached
                            // only after registration has succeeded.
                            AssemblyLoader.RegisterPlugin(assembly, assemblyName);
                        } catch (Exception ex) {
                            throw new InvalidOperationException(String.Format("加载程序集“{0}”失败，{1}", assemblyFile, ex.Message), ex);
                        }

                        if (assembly == null) {
                            throw new InvalidOperationException(String.Format("无法加载程序集“{0}”", assemblyFile));
                        }

                        assemblyList[assemblyName] = assembly;
                    }
                }
            }

            return assembly;
        }

        private static string GetAssemblyFile(string assemblyName, Plugin plugin) {
            #region 构建所有可能的文件列表

            List<string> files = new List<string>();

            string dir = plugin.BaseDirectory;

            string filename = GetAssemblyFilename(dir, assemblyName);
            files.Add(filename);

            if (!String.IsNullOrEmpty(plugin.Depends)) {
                // Depends entries resolve against the parent of the plugin's directory. For
                // BaseDirectory bin/A with Depends "B,C" and assembly X, the candidates are
                // bin/A/X.dll, bin/B/X.dll and bin/C/X.dll, in that order, and empty entries from
                // stray commas are skipped.
                string root = Path.Combine(dir, "..");
                root = Path.GetFullPath(root);

                string[] items = plugin.Depends.Split(',');
                foreach (string item in items) {
                    if (!String.IsNullOrEmpty(item)) {
                        dir = Path.Combine(root, item);
                        filename = GetAssemblyFilename(dir, assemblyName);
                        files.Add(filename);
                    }
                }
            }

            #endregion

            #region 找到存在的第一个文件
            foreach (string item in files) {
                if (File.Exists(item)) {
                    return item;
                }
            }
            #endregion

            #region 找不到文件时的出错信息
            // When no candidate exists, the error lists every path that was tried, joined with
            // commas.
            string f = String.Join(",", files.ToArray());
            throw new InvalidOperationException(String.Format("程序集文件“{0}”不存在", f));
            #endregion
        }

        private static string GetAssemblyFilename(string dir, string assemblyName) {
            return Path.Combine(dir, assemblyName + ".dll");
        }
    }
}

/*
 * Sets up the script platform once per application domain. The static constructor registers four
 * tag libraries by namespace and preloads two resource assemblies, and calling Init is what
 * triggers that constructor. GetTagLibrary and RegisterPathMap then work against the registered
 * libraries and the configured path map.
 */
using System;
using System.Collections;

namespace Galbenia.Web.Script {
	public static class Platform {
		static Platform() {
			TagLibrary.Register("Galbenia.Core", new Core.CoreTagLibrary());
			TagLibrary.Register("Galbenia.UI", new UI.UITagLibrary());
			TagLibrary.Register("Galbenia.Content", new Content.ContentTagLibrary());
			TagLibrary.Register("Galbenia.Doc", new Doc.DocTagLibrary());
			Web.Handlers.ResourceHandler.PreloadAssembly("Galbenia.V5");
			// The framework (003) is built into Galbenia.Web; preloading registers its paths.
			Web.Handlers.ResourceHandler.PreloadAssembly("Galbenia.Web");
		}

		// 显式调用该方法以初始化平台
		public static void Init() {
		}

		/// <summary>
		/// Throws instead of returning null when no library is registered under the namespace.
		/// </summary>
		public static TagLibrary GetTagLibrary(string namespaceURI) {
			TagLibrary lib = TagLibrary.GetTagLibrary(namespaceURI);
			if (lib == null) {
				throw new InvalidOperationException("找不到标签库 " + namespaceURI);
			}

			return lib;
		}

		/// <summary>
		/// Rejects empty names and already-registered path names, so an existing mapping is never
		/// overwritten.
		/// </summary>
		public static void RegisterPathMap(string pathName, string assemblyName) {
			if (string.IsNullOrEmpty(pathName)) {
				throw new ArgumentNullException("pathName");
			}

			if (string.IsNullOrEmpty(assemblyName)) {
				throw new ArgumentNullException("assemblyName");
			}

			Hashtable map = Configuration.GalbeniaWebSection.ApplicationSettings.PathMap;
			if (map.ContainsKey(pathName)) {
				throw new InvalidOperationException(string.Format("{0} 已经注册为 {1}", pathName, map[pathName]));
			}

			map[pathName] = assemblyName;
		}
	}
}

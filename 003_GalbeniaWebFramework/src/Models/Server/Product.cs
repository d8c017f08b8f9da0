/*
 * XML model of a product: its name plus comma-separated plugin and dependency lists, which Init
 * splits into trimmed lists without duplicates.
 */
using System.Collections.Generic;
using Galbenia.Serialization.Xml;

namespace Galbenia.Web.Framework.Models.Server {
	/// <summary>
	/// 模块的定义。
	/// </summary>
	public sealed class Product {
		/// <summary>
		/// 应用程序名称。
		/// </summary>
		[NotEmpty]
		public string Name { get; set; }

		/// <summary>
		/// 应用程序所包含的插件，可以包含多项，用逗号分隔。
		/// </summary>
        public string Plugins { get; set; }

		/// <summary>
		/// 模块所依赖的其它模块，可以包含多项，用逗号分隔。
		/// </summary>
        public string Depends { get; set; }

		internal void Init() {
			ParseList(this.Plugins, pluginList);
			ParseList(Depends, dependList);
		}
		private static void ParseList(string str, IList<string> list) {
			// Null or empty input leaves the list untouched.
			if (string.IsNullOrEmpty(str)) return;

			string[] items = str.Split(',');
			foreach (string item in items) {
				string trimItem = item.Trim();
				// Blank entries and repeats are skipped, e.g. "A, B,,A" gives [A, B]; Init adds to
				// the existing lists, so calling it twice adds nothing new.
				if (!string.IsNullOrEmpty(trimItem) && !list.Contains(trimItem)) {
					list.Add(trimItem);
				}
			}
		}
		internal IList<string> DependList {
			get { return dependList; }
		}

		internal IList<string> PluginList {
			get { return pluginList; }
		}

		internal bool IsDependsProcessed { get; set; }

		internal List<string> FullPluginList {
			get { return fullPluginList; }
		}

		/// <summary>
		/// Created with the instance and only read through getters, so Init fills these same lists
		/// in place.
		/// </summary>
		private IList<string> pluginList = new List<string>();
		private IList<string> dependList = new List<string>();
		private List<string> fullPluginList = new List<string>();
	}
}

/*
 * Root of the server configuration; the serializer fills its product list as the element's
 * content, through a list created with the instance.
 */
using System.Collections.Generic;
using Galbenia.Serialization.Xml;

namespace Galbenia.Web.Framework.Models.Server {
	/// <summary>
	/// 模块配置。
	/// </summary>
	[ContentProperty("Items")]
	public sealed class Server {

		/// <summary>
		/// 应用程序列表。
		/// </summary>
		public IList<Product> Items {
			get { return items; }
		}
        IList<Product> items = new List<Product>();
	}
}

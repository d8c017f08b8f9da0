using Galbenia.Serialization.Xml;

namespace Galbenia.Web.Framework.Models.Server {
	/// <summary>
	/// 属性定义。
	/// </summary>
	public class Property {
		/// <summary>
		/// 属性名称。
		/// </summary>
		[NotEmpty]
		public string Name { get; set; }

		/// <summary>
		/// 属性值。
		/// </summary>
		public string Value { get; set; }
	}
}

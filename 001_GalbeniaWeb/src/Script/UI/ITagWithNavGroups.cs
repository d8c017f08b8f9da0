/*
 * Contract for tags that expose a NavGroupCollection through a read-only Items property.
 */
namespace Galbenia.Web.Script.UI {
	public interface ITagWithNavGroups {
		NavGroupCollection Items { get; }
	}
}

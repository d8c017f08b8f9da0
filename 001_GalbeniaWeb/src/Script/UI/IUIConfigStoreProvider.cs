/*
 * Contract for saving and loading an arbitrary config object by element id.
 */
using Galbenia.Web.Script;

namespace Galbenia.Web.Script.UI {
	/// <summary>
	/// 负责读取和保存 UIConfig
	/// </summary>
	public interface IUIConfigStoreProvider {
		void SaveData(string elementId, object data);
		object LoadData(string elementId);
	}
}

/*
 * Storage contract that saves and loads CustomConfigData by grid ID, while delete takes only the
 * data object.
 */
namespace Galbenia.Web.Script.UI {
	public interface ICustomConfigStoreProvider {
        void SaveData(string gridId, CustomConfigData data);
        void DeleteData(CustomConfigData data);
        CustomConfigData LoadData(string gridId);
	}
}

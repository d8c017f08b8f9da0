/*
 * Storage contract that saves and loads GridConfigData keyed by a grid ID string.
 */
namespace Galbenia.Web.Script.UI {
	public interface IGridConfigStoreProvider {
        void SaveData(string gridId, GridConfigData data);
        GridConfigData LoadData(string gridId);
	}
}

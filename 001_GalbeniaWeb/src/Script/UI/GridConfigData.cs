using Galbenia.Web.Script;

namespace Galbenia.Web.Script.UI
{
	/// <summary>
	/// 实现这个接口的 PageInfo 对象可以在 Grid Config 加载完数据后，
	/// 被调用以便完成进一步处理。
	/// </summary>
	public interface IGridConfigAfterLoadData {
		/// <summary>
		/// 当 Grid 的 Config 数据加载完之后
		/// </summary>
		void AfterLoadData(string gridId, GridConfigData data);
	}

	/// <summary>
	/// 实现这个接口的 PageInfo 对象可以在 Grid Config 保存之前，
	/// 被调用一次以便进行最后的修改
	/// </summary>
	public interface IGridConfigBeforeSaveData {
		/// <summary>
		/// 当 Grid 的 Config 数据保存之前
		/// </summary>
		void BeforeSaveData(string gridId, GridConfigData data);
	}
}

using Galbenia.Web.Script;
using System.Data;

namespace EvteVex.Selector
{
    /// <summary>
    /// This is the contract a condition-tree selector implements. It offers a whole list, a paged
    /// list and a quick lookup over the same base data.
    /// </summary>
    public interface IFzDrpTCService
    {
        /// <summary>
        /// 生成条件树结构的配置项
        /// </summary>
        IHashObject ConditionTreeConfig { get; }

        /// <summary>
        /// This flag tells callers whether the selector's data is meant to be fetched page by page.
        /// </summary>
        bool IsPageData { get; }

        string BaseTableSpell { get; }

        /// <summary>
        /// 获取条件树
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        TreeNodeData GetConditionTree(IHashObject Params);

        /// <summary>
        /// 根据基本条件检索出数据表
        /// </summary>
        /// <param name="Params">基本条件</param>
        /// <returns>返回检索出来的数据表</returns>
        DataTable GetBaseListData(IHashObject Params);

        /// <summary>
        /// 根据基本条件检索出数据表
        /// </summary>
        /// <param name="Params"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        DataTable GetBaseListData(IHashObject Params, int PageIndex, int PageSize, out long Count);

        /// <summary>
        /// 获取基本信息
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        IHashObject QuickQueryBaseInfo(IHashObject Params);
    }
}

using System.Data;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// CacheProvider 的接口
    /// </summary>
    interface ICacheProvider
    {
        /// <summary>
        /// 清除指定 SessionID 的所有 cache 项
        /// </summary>
        void Clear(string sessionID);
        /// <summary>
        /// 添加指定内容到缓存当中
        /// </summary>
        void Add(string sessionID, string itemID, object data);
        /// <summary>
        /// 移除指定内容缓存当中
        /// </summary>
        void Remove(string sessionID, string itemID);
        /// <summary>
        /// 从缓存中获取指定内容
        /// </summary>
        object Get(string sessionID, string itemID);
        /// <summary>
        /// 获取指定的数据
        /// </summary>
        object Get(string itemID);
        /// <summary>
        /// 清除所有的缓存
        /// </summary>
        void ClearAll();

        /// <summary>
        /// 更新服务器端表缓存
        /// </summary>
        void UpdateTableCache(DataTable table);

        /// <summary>
        /// 更新服务器端表信息
        /// 要判断是否例如:已经存在数据了
        /// </summary>
        void UpdateTableInfo(DataTable table);
    }
}

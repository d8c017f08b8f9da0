using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 基础信息缓存数据提供者接口。
    /// </summary>
    public interface IXWBaseInfoCacheDataProvider
    {
        /// <summary>
        /// 获取基础信息缓存的增量数据。
        /// </summary>
        /// <param name="lastMaxVersion">上一次的最大版本号。</param>
        /// <returns>查询结果。</returns>
        IHashObjectList GetDelta(int lastMaxVersion);
    }
}

using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 用户信息数据提供者接口
    /// </summary>
    public interface IXWProfileBaseInfoProvider
    {
        /// <summary>
        /// 载入用户配置信息
        /// </summary>
        void RegisterProfileBaseInfo();
    }
}

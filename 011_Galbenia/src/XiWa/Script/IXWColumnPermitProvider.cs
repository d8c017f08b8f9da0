using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa.UI;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 列权限提供者接口
    /// </summary>
    public interface IXWColumnPermitProvider
    {
        /// <summary>
        /// 获取禁用的列名。
        /// </summary>
        /// <param name="groupName">组名。</param>
        /// <returns>列名数组。</returns>
        string[] GetDisallowFields(string groupName);
    }
}

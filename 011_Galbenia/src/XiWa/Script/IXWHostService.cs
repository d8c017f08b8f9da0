using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;
using Galbenia.XiWa.UI;
using System.Web.Security;
using System.Security;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 主服务提供者接口，包含一组必须实现的抽像方法，用于服务端支持功能，例如，用户管理服务、基础信息服务等。
    /// </summary>
    public interface IXWHostService
    {
        #region 用户管理用于消息管理等
        /// <summary>
        /// 获取用户列表。
        /// </summary>
        /// <returns>用户。</returns>
        IHashObjectList GetUserList();
        #endregion

        #region 基础信息,用于下拉框
        /// <summary>
        /// 获取基础信息。
        /// </summary>
        /// <param name="typeName">基础信息类型。</param>
        /// <param name="parentId">父节点Id。</param>
        /// <returns>基础信息。</returns>
        IHashObjectList GetBaseInfoChildren(string typeName, string parentId);
        #endregion
    }
}

using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;
using Galbenia.XiWa.Script;
using System.Security;
using Galbenia.Web.Common;
using System.Web;

namespace Galbenia.XiWa
{
    /// <summary>
    /// 自身数据库提供者接口。
    /// </summary>
    public interface ISelfData
    {
        /// <summary>
        /// 新建类型之前检查是否允许。
        /// </summary>
        /// <param name="data">数据类型参数。</param>
        void CheckEnableAddType(IHashObject data);

        /// <summary>
        /// 新建类型数据之前检查是否允许。
        /// </summary>
        /// <param name="data">数据类型参数。</param>
        void CheckEnableAddTypeData(IHashObject data);

        /// <summary>
        /// 删除类型之前检查是否允许。
        /// </summary>
        /// <param name="datatypeid">数据类型Id。</param>
        void CheckEnableRemoveType(string datatypeid);

        /// <summary>
        /// 删除类型数据之前检查是否允许。
        /// </summary>
        /// <param name="id">数据主键Id。</param>
        /// <param name="datatypeid">数据类型Id。</param>
        void CheckEnableRemoveTypeData(string id, string datatypeid);

        /// <summary>
        /// 修改类型之前检查是否允许。
        /// </summary>
        /// <param name="data">数据类型参数。</param>
        void CheckEnableEditType(IHashObject data);

        /// <summary>
        /// 修改类型数据之前检查是否允许。
        /// </summary>
        /// <param name="data">数据类型参数。</param>
        void CheckEnableEditTypeData(IHashObject data);
    }
}

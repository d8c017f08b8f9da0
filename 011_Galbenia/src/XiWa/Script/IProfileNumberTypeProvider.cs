using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 数字类型可编辑数据提供者接口
    /// </summary>
    public interface IProfileNumberTypeProvider
    {
        /// <summary>
        /// 获取数据类型信息列表
        /// </summary>
        /// <returns>数据类型信息列表</returns>
        System.Collections.Generic.IDictionary<string, XWNumberTypes> GetProfileNumberTypeInfo();
    }
}

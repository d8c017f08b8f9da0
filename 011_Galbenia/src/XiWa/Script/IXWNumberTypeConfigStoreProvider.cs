using Galbenia.Web.Script;
using System;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 数字类型可编辑数据提供者接口
    /// </summary>
    public interface IXWNumberTypeConfigStoreProvider
    {
        /// <summary>
        /// 得到信息根据类型名称
        /// </summary>
        /// <param name="typeName">数据类型名称</param>
        /// <returns>数据类型对应的信息</returns>
        XWNumberTypeStoreInfo LoadInfo(String typeName);

        /// <summary>
        /// 保存类型信息到存储中
        /// </summary>
        /// <param name="typeName">数据类型名称</param>
        /// <param name="info">数据类型信息</param>
        void SaveInfo(String typeName, XWNumberTypeStoreInfo info);
    }
}

using Galbenia.Web.Script;
using System;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 提供业务数据的接口
    /// </summary>
    public interface IXWBusinessDataProvider
    { 
        #region BusinessData
        /// <summary>
        /// 获取参数列表
        /// </summary>
        /// <returns>返回参数列表</returns>
        System.Collections.Generic.IList<XWBusinessDataParam> GetParams();

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="paramValues">查询参数</param>
        /// <returns>字段信息</returns>
        String GetData(IHashObject paramValues);
        #endregion
    }
}

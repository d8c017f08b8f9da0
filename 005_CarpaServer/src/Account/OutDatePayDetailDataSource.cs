using System;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    /// <summary>
    /// 超期应付款列表（首页的应付款面板）：应收款列表 OutDateGetDetailDataSource 的查询（Web_OutDate_Gathering），
    /// 同样的参数；两者的参数中没有分开应收、应付的
    /// </summary>
    [Serializable]
    public class OutDatePayDetailDataSource : OutDateGetDetailDataSource
    {
        public OutDatePayDetailDataSource(IHashObject pageParams)
            : base(pageParams)
        {
        }
    }
}

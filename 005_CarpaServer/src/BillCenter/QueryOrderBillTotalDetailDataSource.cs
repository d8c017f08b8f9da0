using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.BillCenter
{
    /// <summary>
    /// 商品订货统计的尺码明细：订货汇总统计的明细（QueryOrderPTotalDetailDataSource，FZOrderPtypeTotalDetail）的查询，
    /// 同样的页面参数
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class QueryOrderBillTotalDetailDataSource : QueryOrderPTotalDetailDataSource
    {
        public QueryOrderBillTotalDetailDataSource(IHashObject pageParams)
            : base(pageParams)
        {
        }
    }
}

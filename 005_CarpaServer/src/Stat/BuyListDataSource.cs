using System;
using Galbenia.Web.Script;

namespace CarpaServer.Stat
{
    /// <summary>
    /// 采购统计列表：其线性表 BuyLineDataSource 的查询（Web_StatTypeBuyLineQuery），同样的页面参数
    /// （inputType 的 G、J 与 chv* 参数；销售统计的列表读的是 P、B、E、K、A）
    /// </summary>
    [Serializable]
    public class BuyListDataSource : BuyLineDataSource
    {
        public BuyListDataSource(IHashObject pageParams)
            : base(pageParams)
        {
        }
    }
}

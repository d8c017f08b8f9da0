/*
 * Pager data processor for the other-in/out bill query. Its DoAfterJoin override has an empty
 * body, so the joined table is left unchanged.
 */
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.OtherInOutBill
{
    /// <summary>
    /// 入库出库单查询数据处理
    /// </summary>
    [Serializable]
    public class OtherOutOrOutlineXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }
}

/*
 * A serializable pager data processor whose after-join step is overridden to do nothing with the
 * table.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.SalePlan
{
    [Serializable]
    public class SalePlanDetailXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }
}

/*
 * Feeds the in side of the bill-pair page. It calls Web_GetBalanceGood with the goods and money
 * bill ids and InOrOut "I". For goods bill type 160 it then negates the quantities and amounts in
 * every row.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Vch;

namespace CarpaServer.Vch
{
    [Serializable]
    public class FillBalanceDoubleGoodsBillInDataSource : XWDbPagerDataSource
    {
        public FillBalanceDoubleGoodsBillInDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // This keeps the page parameters object itself. goodsbilltype must be a boxed int for
            // the cast in DoQuery.
            queryParams = pageParams;
        }

        //这个方法适用于拿数据完全是靠SQL语句(存储过程)。
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("BillNumberId", queryParams["goodsbillnumberid"]);
            dbHelper.AddParameter("MBillNumberId", queryParams["moneybillnumberid"]);
            dbHelper.AddParameter("InOrOut", "I");
            System.Data.DataTable dt = dbHelper.ExecuteProcedure("Web_GetBalanceGood");
            for (int i = 0, count = dt.Rows.Count; i < count; i++)
            {
                //红字销售换货单转置为-数量
                if ((int)queryParams["goodsbilltype"] == 160)
                {
                    dt.Rows[i]["qty"] = -1 * (decimal)dt.Rows[i]["qty"];
                    dt.Rows[i]["ntotalmoney"] = -1 * (decimal)dt.Rows[i]["ntotalmoney"];
                    dt.Rows[i]["uncompleteqty"] = -1 * (decimal)dt.Rows[i]["uncompleteqty"];
                    dt.Rows[i]["nuncompletetotal"] = -1 * (decimal)dt.Rows[i]["nuncompletetotal"];
                }
            }
            return dt;
        }
    }
}

/*
 * Serves a paged detail query over receivable and payable amounts through Web_QueryYsYfCxDetail,
 * totalling the listed summary fields. It also puts opening balances from Web_QueryYsYfPreTotal
 * into the page context, each formatted to two decimals. After each page is loaded, the data
 * processor copies four amount columns into new string columns. For certain bill types, it
 * replaces those strings with "****" when the user lacks the cost-price permission.
 */
using System;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class YsYfCxDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "YsYfCxDetailDataSource";
            ProcedureName = "Web_QueryYsYfCxDetail";
            SummaryFields = "totalmoney,ntotalmoney,ystotal,nystotal,yftotal,nyftotal,totalmoneystr,ntotalmoneystr,ystotalstr,nystotalstr";
            QueryParams["OperatorId"] = UserInfo.UserID;
            PagerDataProcessor = new YsYfCxDetailXWDbPagerDataProcessor();

            Context["billTypes"] = AppUtils.GetBillTypeList();
            // GetPreTotal runs its procedure on every call, so these four lines execute it four
            // times with the same PageParams and take one value from each result.
            Context["cqys"] = AppUtils.FormatNumberZero(GetPreTotal(PageParams)["YsTotal00"],2);
            Context["cqyf"] = AppUtils.FormatNumberZero(GetPreTotal(PageParams)["YfTotal00"],2);
            Context["ncqys"] = AppUtils.FormatNumberZero(GetPreTotal(PageParams)["NYsTotal00"],2);
            Context["ncqyf"] = AppUtils.FormatNumberZero(GetPreTotal(PageParams)["NYfTotal00"],2);
            Context["IsForeignCurrency"] =  SysData.IsForeignCurrency;
        }

        /// <summary>
        /// 获取前期期初应收应付款
        /// </summary>
        /// <returns></returns>
        private IHashObject GetPreTotal(IHashObject PageParams)
        {
            // Reads only the first row of the procedure's result, so an empty result throws on
            // Rows[0]. Values are passed through raw and formatted by the caller.
            IHashObject ResultParams = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                 System.Data.DataTable dt = dbHelper.ExecuteProcedure("Web_QueryYsYfPreTotal", PageParams);
                 ResultParams["YsTotal00"] = dt.Rows[0]["YsTotal00"];
                 ResultParams["YfTotal00"] = dt.Rows[0]["YfTotal00"];
                 ResultParams["NYsTotal00"] = dt.Rows[0]["NYsTotal00"];
                 ResultParams["NYfTotal00"] = dt.Rows[0]["NYfTotal00"];
            }
            return ResultParams;
        }
    }
    /// <summary>
    /// 应收应付预收预付凭证明细查询
    /// </summary>
    [Serializable]
    public class YsYfCxDetailXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// The string columns let masking put text in place of a number without changing the
        /// numeric columns' types. Masking applies only when Limit.LIMIT_CHECKCOSTPRICE is false
        /// and the row's billtype is in the fixed list; for example, such a user sees "****" in all
        /// four string columns of a row with bill type 6.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            bool ifLimitMoney = Limit.LIMIT_CHECKCOSTPRICE;
            table.Columns.Add("totalmoneystr", typeof(String));
            table.Columns.Add("ystotalstr", typeof(String));
            table.Columns.Add("ntotalmoneystr", typeof(String));
            table.Columns.Add("nystotalstr", typeof(String));
            foreach (System.Data.DataRow dr in table.Rows)
            {
                string billtype = dr["billtype"].ToString();
                dr["totalmoneystr"] = dr["totalmoney"];
                dr["ystotalstr"] = dr["ystotal"];
                dr["ntotalmoneystr"] = dr["ntotalmoney"];
                dr["nystotalstr"] = dr["nystotal"];
                if (ifLimitMoney == false && AppUtils.ListContains("34,6,145,17,21,57,144,146,147,157,161,173,174,187,188,201,202", billtype))
                {
                    dr["ntotalmoneystr"] = "****";
                    dr["nystotalstr"] = "****";
                    dr["totalmoneystr"] = "****";
                    dr["ystotalstr"] = "****";
                }
            }
        }
    }
}

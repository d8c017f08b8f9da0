/*
 * Pages car-wash station rows by sending the page parameters to the QP_Web_carWash stored
 * procedure, with the current user as operator, and totals two money columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// 洗车工位
    /// </summary>
    [Serializable]
    class carWashBaseSource : XWDbPagerDataSource
    {
        public carWashBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the caller's object, so the defaults and OperatorID written below
            // also appear in pageParams.
            queryParams = pageParams;
            queryParams.CheckSetValue("sortfild", "");
            queryParams.CheckSetValue("sorttype", "");
            queryParams.CheckSetValue("etypeid", "");
            queryParams.CheckSetValue("ratypeid", "");
            queryParams.CheckSetValue("btypeid", "");
            queryParams.CheckSetValue("dtypeid", "");
            queryParams.CheckSetValue("stypeid", "");
            // This is assigned outright, so any OperatorID already in pageParams is replaced by
            // the current user.
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("QP_Web_carWash", queryParams); 
        }

        /// <summary>
        /// 定义合计内容。
        /// </summary>
        /// <param name="items">合计项集合。</param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only TotalMoney and TotalInMoney get summary totals.
            items.Add("TotalMoney");
            items.Add("TotalInMoney");
        }
    }
}

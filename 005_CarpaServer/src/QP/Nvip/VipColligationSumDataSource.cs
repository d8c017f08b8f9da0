/*
 * Data source for the VIP summary report: each query runs QP_Web_VipColligationSum with the
 * current user ID, startdate and enddate, passed by position in that order.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.XiWa;

namespace CarpaServer.QP.Nvip
{
    [Serializable]
    public class VipColligationSumDataSource : XWDbPagerDataSource
    {
        public VipColligationSumDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            DataTable dt = dbHelper.ExecuteProcedure("QP_Web_VipColligationSum",
                 UserInfo.UserID,
                 queryParams["startdate"],
                 queryParams["enddate"]);
            return dt;
        }
    }
}

/*
 * Backs the query page for member points handling. Initialize adds a delayed-query data source, a
 * default date range with a branch limit, and the print permission. The data source blanks the
 * date, card-number and holder-name keys in the shared page parameters. The helper binds them as
 * named parameters, together with the branch limit and the user id, and calls
 * FN_FZGetIntegralTransact. VipCardId lets the client look up a card id from a card number.
 */
using System;
using System.Data;

using Galbenia.Common;
using Galbenia.Web.Common;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vip
{
    public class ZalbenixQryDealPointService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The data source is created before result, and its constructor resets startdate and
            // enddate in PageParams. The page's defaults therefore travel separately, in obj.
            this.Context["ZalbenixQryDealPointDataSource"] = new ZalbenixQryDealPointDataSource(this.PageParams);
            IHashObject result = new HashObject();
            result["startdate"] = AppUtils.CheckMonthProcDate();
            result["enddate"] = AppUtils.GetCruDate();
            // The branch id is kept only when it starts with "00004": "0000400012" is kept, while
            // "0000100001" becomes "". Substring throws if BranchID is shorter than five
            // characters.
            result["branchid"] = AppUtils.UserInfo.BranchID.ToString().Substring(0, 5) == "00004" ? AppUtils.UserInfo.BranchID.ToString() : ""; ;
            this.Context["obj"] = result;

            this.Context["enablePrint"] = UserLimit.VIPJFCLCX_DY;
        }

        /// <summary>
        /// 会员卡ID获取
        /// </summary>
        /// <returns></returns>
        [Galbenia.Web.Ajax.NeedSyncProxy, Galbenia.Web.Ajax.WebMethod]
        public string VipCardId(string vipCardNo)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                object temp = dbHelper.ExecuteScalerSQL("select cardid from vipcards where cardno='" + (vipCardNo ?? "").Replace("'", "''") + "'");
                if (temp == null)
                    return "";
                return temp.ToString();
            }
        }
    }

    [Serializable]
    [DelayQuery]
    public class ZalbenixQryDealPointDataSource : XWDbPagerDataSource
    {
        public ZalbenixQryDealPointDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
            this.queryParams["sCardNo"] = "";
            this.queryParams["sHolderName"] = "";

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ZalbenixQryDealPointDataSourceHelper helper = new ZalbenixQryDealPointDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }


    public class ZalbenixQryDealPointDataSourceHelper
    {
        private DbHelper dbHelper;

        public ZalbenixQryDealPointDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)//子表查询
        {
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@cardno", queryParams["sCardNo"]);
            dbHelper.AddParameter("@HolderName", queryParams["sHolderName"]);
            // The same "00004" prefix rule as in Initialize; both places must change together.
            dbHelper.AddParameter("@branchid", AppUtils.UserInfo.BranchID.ToString().Substring(0, 5) == "00004" ? AppUtils.UserInfo.BranchID.ToString() : "");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
           
            

            return dbHelper.ExecuteProcedure("FN_FZGetIntegralTransact");
        }
    }
}

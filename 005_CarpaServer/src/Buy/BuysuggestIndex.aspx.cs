/*
 * Serves the product purchase-order statistics page. Initialize puts the page parameters,
 * permission flags and a paged data source into Context. The data source is marked for delayed
 * query. When it runs, it hands the page parameters to BuyPtypeOrderListDataSourceHelper, which
 * maps them onto parameters of the FNOrderPtype stored procedure and returns the resulting table.
 * AddSummaryItems requests totals for five of the result columns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Collections.Concurrent;
using CarpaServer.Common;
using CarpaServer.Base;

namespace CarpaServer.Buy
{
    public class BuyPtypeOrderListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["info"] = PageParams;
            Context["BuyPtypeOrderListDataSource"] = new BuyPtypeOrderListDataSource(PageParams);
            Context["enablePrint"] = UserLimit.SPCGDHTJ_DY;
            // Users without UserLimit.SPCGDHTJ_CBCK get **** as the replacement text; everyone
            // else gets an empty string.
            Context["ReplaceText"] = UserLimit.SPCGDHTJ_CBCK ? "" : "****";
            Context["enableLinkPage"] = UserLimit.GYSCGDHTJ;
            AppUtils.GetDigits(Context);
            Context["Opid2"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);//采购订货统计查询   顶部菜单按钮
        }
    }

    [Serializable]
    [DelayQuery]
    public class BuyPtypeOrderListDataSource : XWDbPagerDataSource
    {
        public BuyPtypeOrderListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The parameters are kept as the query parameters and read only when DoQuery runs.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The helper wraps the DbHelper that was passed in, so its parameters go onto that
            // helper's command.
            BuyPtypeOrderListDataSourceHelper helper = new BuyPtypeOrderListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");
            items.Add("actualqty");
        }
    }
    public class BuyPtypeOrderListDataSourceHelper
    {
        DbHelper dbHelper;
        public BuyPtypeOrderListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname defaults to 全部 before it is sent as
            // @CustValue1.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            // The voucher type is fixed at 7, and @szKType2 and @branchid2 are sent empty. The
            // other filters come straight from the page parameters.
            dbHelper.AddParameter("@szvchtype", 7);
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBType", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEType", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKType2", "");//库房类型id
            dbHelper.AddParameter("@szKType", queryParams["ktypeid"]);
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid2", "");
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            // AuditStatus and the current user id are sent as strings.
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@flag", 0);
            DataTable dt = new DataTable();
            dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
            dt = dbHelper.ExecuteProcedure("FNOrderPtype");
            return dt;            
        }
    }
}

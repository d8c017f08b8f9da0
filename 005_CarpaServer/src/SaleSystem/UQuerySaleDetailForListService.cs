/*
 * Backs the sale detail list page. Initialize echoes the filters from PageParams into
 * Context["info"] and loads the operation-type list. It also loads the operation list for the
 * chosen type and branch, and sets the cost-masking text and print flag. GetOperationList lets the
 * client fetch that operation list again for another type or branch. The deferred data source
 * blanks three filters, and its helper maps the remaining values onto the FZSaleBillDetail
 * procedure with IsBillMode fixed at "2".
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.SaleSystem
{
    public class UQuerySaleDetailForListService : PageService
    {

        
        override public void Initialize()
        {
            base.Initialize();
            // A missing or null date falls back to the month-processing start date or the current
            // date; any value that is present is used as given.
            string startdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
           string enddate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() :AppUtils.GetCruDate(); 
            
            IHashObject info = new HashObject(); 
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "" ; 
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : ""; 
                   info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : ""; 
                   info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() :""; 
                   info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() :""; 
                   info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() :""; 
                   info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() :""; 
                   info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() :""; 
                   info["vtypeid"] = PageParams.ContainsKey("vtypeid") && PageParams["vtypeid"] != null ? PageParams["vtypeid"].ToString() :""; 
                   info["vfullname"] = PageParams.ContainsKey("vfullname") && PageParams["vfullname"] != null ? PageParams["vfullname"].ToString() :""; 
                   info["startdate"] = startdate; 
                   info["enddate"] = enddate;
                   info["optypeid"] = PageParams.ContainsKey("optypeid") && PageParams["optypeid"] != null ? PageParams["optypeid"].ToString() :""; 
                   info["opid"] = PageParams.ContainsKey("opid") && PageParams["opid"] != null ? PageParams["opid"].ToString() :"";
                   Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
                   // optypeid and ctypeid were already turned into strings above, empty when
                   // absent, so these ToString calls never see null.
                   Context["ddlOpSource"] = SalePageHelper.GetOperationListByOp(info["optypeid"].ToString(),info["ctypeid"].ToString());
            Context["info"] = info; 
            Context["UQuerySaleDetailForListPagerSource"] = new UQuerySaleDetailForListDataSource(PageParams); 
            // Users holding SPXSMXB_CBCK get an empty replacement text. All other users get
            // "****".
            Context["ReplaceText"] = (UserLimit.SPXSMXB_CBCK == true) ? "" : "****";
            Context["enablePrint"] = UserLimit.SPXSMXB_DY;

           

        }

        /// <summary>
        /// Client-callable web method returning the same lookup that Initialize stores as
        /// ddlOpSource, for any type and branch pair the client sends.
        /// </summary>
        [WebMethod()]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }

	
    }
	
	[DelayQuery()]
    [Serializable]
    public class UQuerySaleDetailForListDataSource : XWDbPagerDataSource
    {
        public UQuerySaleDetailForListDataSource(IHashObject pageParams)
            : base( AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // ptypeid, btypeid and ktypeid are blanked on every construction, in the same object
            // the page holds. As a result, the procedure always receives empty strings for them
            // whatever the request contained.
            queryParams["ptypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["ktypeid"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQuerySaleDetailForListDataSourceDataSourceHelper helper=new UQuerySaleDetailForListDataSourceDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("bargaintotal");
            items.Add("costtotal");
            items.Add("profittotal");
        }
    }

    public class UQuerySaleDetailForListDataSourceDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQuerySaleDetailForListDataSourceDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {

            // IsBillMode is fixed at "2"; the other values come straight from queryParams, except
            // the operator id.
            dbHelper.AddParameter("IsBillMode", "2");
            dbHelper.AddParameter("VchTypeID", queryParams["vtypeid"]);
            dbHelper.AddParameter("PtypeID",  queryParams["ptypeid"]);
            dbHelper.AddParameter("BtypeID",  queryParams["btypeid"]);
            dbHelper.AddParameter("KtypeID",  queryParams["ktypeid"]);
            dbHelper.AddParameter("BeginDate",  queryParams["startdate"]);
            dbHelper.AddParameter("EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            // An absent, null or empty opid is sent as "0". For example, "" becomes "0" and "15"
            // stays "15".
            dbHelper.AddParameter("@OpID",string.IsNullOrEmpty( queryParams.GetValue<string>("opid"))?"0": queryParams.GetValue<string>("opid","0"));
      
            DataTable dt = dbHelper.ExecuteProcedure("FZSaleBillDetail");

            return dt;

        }

    }

}

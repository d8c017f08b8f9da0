/*
 * Builds a franchise order statistics page and its report query. Initialize passes the page
 * parameters into the context both as info and to the data source. It also sets print and link
 * permissions, calls AppUtils.GetDigits on the context and stores two operation-info values. The
 * helper first fills in ochildfullname when it is missing or empty. It then binds the query values
 * and several fixed values to FNOrderBtype_BS and returns that result.
 */
using System;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.vch;




namespace CarpaServer.PH
{
	public class JMPHBtypeOrderListService : PageService
	{	
		public override void Initialize()
		{
			base.Initialize();
			// The same PageParams object serves as the info and as the data source's query
			// parameters.
			Context["info"] = PageParams;
			Context["JMPHBtypeOrderListDataSource"] = new JMPHBtypeOrderListDataSource(this.PageParams);
			// isEnablePrint is false for franchise operators; enablePrint follows the JMSDHTJ_DY
			// permission separately.
			Context[ "isEnablePrint" ] = !AppUtils.UserInfo.IsJmOperator;
			Context["enablePrint"] = UserLimit.JMSDHTJ_DY;
			Context["enableLinkPage"] = UserLimit.JMSSPDHTJ;
			
			AppUtils.GetDigits(Context);
			Context["Opid1"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(222, "00001");
			Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(224, "00001");
            			
		}
	}

	[Serializable]
    [DelayQuery]	
	public class JMPHBtypeOrderListDataSource : XWDbPagerDataSource
	{
        public JMPHBtypeOrderListDataSource(IHashObject pageParams)
        	: base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            JMPHBtypeOrderListDataSourceHelper helper = new JMPHBtypeOrderListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
		public override void  AddSummaryItems(SummaryItemCollection items)
		{
			// These column names must match columns returned by FNOrderBtype_BS for the summary
			// totals.
			items.Add("dhqty");
			items.Add("dhtotal");
			items.Add("wcqty");
			items.Add("wwcqty");
			items.Add("bdhqty");
			items.Add("bdhtotal");
			items.Add("bwcqty");
			items.Add("bwwcqty");
		}		
	}
	
	public class JMPHBtypeOrderListDataSourceHelper
	{
        private  DbHelper dbHelper;
        public JMPHBtypeOrderListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname becomes a fixed default label. The value is
            // written back into queryParams, so later queries through the same data source see it
            // too.
            if(queryParams.ContainsKey( "ochildfullname" ) == false)
            	{
				queryParams[ "ochildfullname" ] = "全部";         		
            	}
            else
            	{
            	if(queryParams[ "ochildfullname" ] == null || queryParams[ "ochildfullname" ].ToString() == "")
            		{
        			queryParams[ "ochildfullname" ] = "全部";         		
            		}
            	}
			// vchtype and AuditStatus must be non-null because ToString is called on them; the
			// other page values are passed as they come.
			dbHelper.AddParameter("@szvchtype",queryParams["vchtype"].ToString()); 			//单据类型			
			dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
			dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
			dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
			dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
			dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
			// The B, E, K and K2 type filters and branchid2 are always bound as empty strings.
			dbHelper.AddParameter("@szBType", "");
			dbHelper.AddParameter("@szEType", "");
			dbHelper.AddParameter("@szKType2", "");
			dbHelper.AddParameter("@szKType", "");
			dbHelper.AddParameter("@include", queryParams["IncludeB"]); 
			dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
			dbHelper.AddParameter("@branchid2", "");
			dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
			dbHelper.AddParameter("@AuditStatus",queryParams["AuditStatus"].ToString());
			
			
			dbHelper.AddParameter("@OperatorId",AppUtils.UserInfo.UserID.ToString());			
			
			
			// The flag is always bound as 0.
			dbHelper.AddParameter("@flag",0);
			dbHelper.AddParameter("@OpId1",queryParams["Opid1"]);
        	dbHelper.AddParameter("@OpId3",queryParams["Opid3"]);
            
            // The empty DataTable is replaced at once by the procedure result.
            DataTable dttb = new DataTable(); 
            dttb = dbHelper.ExecuteProcedure("FNOrderBtype_BS");

		return dttb;
        }
    }
}

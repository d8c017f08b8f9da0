/*
 * Builds a franchise distribution analysis page and its report query. Initialize puts the print
 * permission, a cost-masking text, default query values and two operation-info values into the
 * context. For franchise operators, the branch is prefilled with their own and locked. The data
 * source hands the page parameters to its helper, which binds them to the procedure
 * FN_JMDPtypeQrySend. The helper then adds a computed OutRate column, filters rows by DisplayMode
 * and returns a copy of the remaining rows.
 */
using System;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;


using CarpaServer;
using CarpaServer.vch;

namespace CarpaServer.PH
{
	public class JMDPtypeQrySendService : PageService
	{	
		public override void Initialize()
		{
			base.Initialize();
			Context[ "title" ] = "加盟商配货分析";
			Context[ "JMDPtypeQrySendDataSource" ] = new JMDPtypeQrySendDataSource(this.PageParams);
            Context["enablePrint"] = UserLimit.JMSPHFX_DY;
            // Without the JMSPHFX_CBCK permission the replace text is "****"; with it the text is
            // empty.
            Context["ReplaceText"] = UserLimit.JMSPHFX_CBCK == true ? "" : "****";
            IHashObject info = new HashObject();
    		bool IsJm = AppUtils.UserInfo.IsJmOperator;
    		string BranchID = AppUtils.UserInfo.BranchID.ToString();
    		info[ "StartDate" ] = AppUtils.CheckMonthProcDate(); //查询期初
    		info[ "Enddate" ] =  AppUtils.GetCruDate();		 //查询起始期末
    		// A franchise operator gets their own branch ID and name, and BranchIsEnabled is false
    		// so it cannot be changed; other users start with both empty and editable.
    		info[ "ctypeid" ] = IsJm ? BranchID : "";	         //部门编码
            info["cfullname"] = IsJm ? AppUtils.GetBaseFullName("Branch", BranchID) : "";
            Context["BranchIsEnabled"] = !IsJm;
            Context["info"] = info; 
			Context["Opid1"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(222, "00001");
			Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(224, "00001");
        }
	}

	[Serializable]
    [DelayQuery]	
	public class JMDPtypeQrySendDataSource : XWDbPagerDataSource
	{
        public JMDPtypeQrySendDataSource(IHashObject pageParams)
        	: base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            JMDPtypeQrySendDataSourceHelper helper = new JMDPtypeQrySendDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
		public override void  AddSummaryItems(SummaryItemCollection items)
		{
			// These column names must match columns returned by the procedure, since they are
			// totalled in the summary.
			items.Add("QtyIn");
			items.Add("TotalIn");
			items.Add("QtyOut");
			items.Add("TotalOut");
			items.Add("SpQty");
			items.Add("SpTotal");
		}
	}
	
	public class JMDPtypeQrySendDataSourceHelper
	{
        private  DbHelper dbHelper;
        public JMDPtypeQrySendDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
			dbHelper.AddParameter("@szBeginData", queryParams["StartDate"]);
			dbHelper.AddParameter("@szEndData", queryParams["Enddate"]);
			dbHelper.AddParameter("@ptypeid",queryParams["ptypeid"]);
			dbHelper.AddParameter("@ktypeId", queryParams["ktypeid"]);
			dbHelper.AddParameter("@branchId", queryParams["ctypeid"]);
			// The operator ID and franchise flag come from the session, not from the page
			// parameters.
			dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
			dbHelper.AddParameter("@IsJm", AppUtils.UserInfo.IsJmOperator ? 1 : 0); ;//判断用户是否为加盟商
			dbHelper.AddParameter("@SendBranchid", queryParams["sendctypeid"]);
			dbHelper.AddParameter("@drftState",queryParams["drftState"]);
			dbHelper.AddParameter("@OpId1",queryParams["Opid1"]);
			dbHelper.AddParameter("@OpId3",queryParams["Opid3"]);

            DataTable dt = dbHelper.ExecuteProcedure("FN_JMDPtypeQrySend");


            DataColumn colPredictBonus = dt.Columns.Add("OutRate", typeof(Decimal));
            // OutRate is QtyOut as a percentage of QtyIn, and 0 when QtyIn is 0; for example,
            // QtyIn 10 and QtyOut 20 give 200.
            colPredictBonus.Expression = "IIF(QtyIn<>0,QtyOut/QtyIn*100,0)";
            DataView dv = dt.DefaultView;
            
            // Modes 1 to 6 keep rows where QtyIn, Supplyqty or QtyOut is zero (odd modes) or
            // non-zero (even modes). Any other value applies no filter, and Convert.ToInt32 turns
            // null into 0.
            switch (Convert.ToInt32(queryParams["DisplayMode"]))
            {
                case 1: dv.RowFilter = "QtyIn = 0"; break;  
                case 2: dv.RowFilter = "QtyIn <> 0"; break;
                case 3: dv.RowFilter = "Supplyqty = 0"; break;
                case 4: dv.RowFilter = "Supplyqty <> 0"; break;
                case 5: dv.RowFilter = "QtyOut = 0"; break;
                case 6: dv.RowFilter = "QtyOut <> 0"; break;
            }

            // ToTable copies only the rows that pass the filter, with OutRate already computed.
            return dv.ToTable();      
        }
    }
}

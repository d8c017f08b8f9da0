/*
 * Backs a page for picking buy request bills to import. It seeds the page parameters and the
 * script Context with today's date range, a default stype and grid display flags. Initialize must
 * run first, because it writes billtype, startdate and enddate into PageParams. Both data sources
 * keep that same parameter object, so their queries read those keys. ImportBillDataSource1 lists
 * matching bill headers through Gp_QueryBuyRequestBillIndex. ImportBillDataSource2 loads details
 * through Qp_ImportDataToBillMx and marks every row selected. PtypeItemBuySearchInputService is a
 * separate page that only publishes the bill types a product search covers.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.Buy
{
	[NeedLogin]
	public class SelectRequestBillService : PageService
	{
		public override void Initialize()
		{            
			base.Initialize();
            string billType = PageParams.GetValue<string>("billType");
            // The value is stored again under the lowercase key "billtype", which both helpers
            // read with the indexer, so it must exist before either query runs.
            PageParams.Add("billtype", billType);
            Context["billtype"] = billType;
			string btypeid = PageParams.GetValue<string>("btypeid");
			Context["btypeid"] = btypeid;
			// A null or empty stypeid falls back to a fixed default code, and the display name is
			// then looked up for whichever id was chosen.
			string stypeid = string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) ? "00001" : PageParams.GetValue<string>("stypeid");
			Context["stypeid"] = stypeid;
			Context["sfullname"] = AppUtils.GetBaseFullName("stype",stypeid);
            // Start and end are both the current date, so the first query covers a single day
            // until the page changes them.
            string startdate = AppUtils.GetCruDate();
            string enddate = AppUtils.GetCruDate();
			PageParams.Add("startdate",startdate);
			PageParams.Add("enddate",enddate);
			Context["startdate"] = startdate;
			Context["enddate"] = enddate;
            string gridtype = UserConfig.Gridtype.ToString();
            // gridtype "4" sets both showsl and showzk true, "3" sets both false, "1" sets only
            // showsl, "2" sets only showzk, and any other value sets both false; for example "1"
            // gives showsl true and showzk false.
            Context["showsl"] = gridtype == "4" ? true : gridtype == "3" ? false : gridtype == "1" ? true : false;
            Context["showzk"] = gridtype == "4" ? true : gridtype == "3" ? false : gridtype == "2" ? true : false;
            Context["gridtype"] = gridtype;

            //自由项参数
            Context["IfUserFreeCustom"] = SysData.IsFreeItem;       
			if (Limit.LIMIT_CHECKCOSTPRICE)
				Context["showCostPrice"] = "";
            else if (AppUtils.ListContains("34,6,144,146,17,21,57", billType))
				Context["showCostPrice"] = "";
			else
				Context["showCostPrice"] = "";
            
			// Construction order matters: ImportBillDataSource1 adds isdraft to the shared
			// PageParams, and ImportBillDataSource2Helper later reads queryParams["isdraft"] from
			// that same object.
			Context["FillSelectDraftBillDs"] = new ImportBillDataSource1(PageParams);
            Context["ImportBillDetailDataSource"] = new ImportBillDataSource2(PageParams);
		}

        [Serializable]
        public class ImportBillDataSource1 : XWDbPagerDataSource
        {
            /// <summary>
            /// queryParams is the page's own parameter object, not a copy, so the billcode reset
            /// and the isdraft value written here are seen by every other holder of PageParams.
            /// </summary>
            public ImportBillDataSource1(IHashObject pageParams) : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                queryParams["billcode"] = "";
                queryParams.Add("isdraft", -1);
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                ImportBillDataSource1Helper helper = new ImportBillDataSource1Helper(dbHelper);
                return helper.DoQuery(queryParams);
            }
        }

        /// <summary>
        /// Runs the header query. Missing stypeid, etypeid and dtypeid become empty strings and a
        /// missing isini becomes 0. billtype, startdate, enddate and billcode are read with the
        /// indexer, so they must already be present.
        /// </summary>
        public class ImportBillDataSource1Helper
        {
            private DbHelper dbHelper;
            public ImportBillDataSource1Helper(DbHelper dbHelper)
            {
                this.dbHelper = dbHelper;
            }
            public DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
            {
                object stypeid;
                if(!queryParams.TryGetValue("stypeid",out stypeid))
                    stypeid =string.Empty;
                object etypeid;
                if(!queryParams.TryGetValue("etypeid",out etypeid))
                    etypeid = string.Empty;
                object dtypeid;
                if(!queryParams.TryGetValue("dtypeid",out dtypeid))
                    dtypeid = string.Empty;
                object isini;
                if(!queryParams.TryGetValue("isini",out isini))
                    isini = 0;
                // The literal arguments fill the procedure's remaining positional parameters, so
                // the argument order must match the procedure signature exactly.
                return dbHelper.ExecuteProcedure("Gp_QueryBuyRequestBillIndex",
                    UserInfo.UserID, queryParams["billtype"],
                    queryParams["startdate"], queryParams["enddate"], queryParams["billcode"], 
                    etypeid, "", "-1", "", "1", "", 0, "", "", stypeid,dtypeid, (int)isini);
            }
            /// <summary>
            /// Returns the table unchanged.
            /// </summary>
            public System.Data.DataTable GetResultTable(System.Data.DataTable dt)
            {
                return dt;
            }
        }

        [Serializable]
        public class ImportBillDataSource2 : XWDbPagerDataSource
        {
            public ImportBillDataSource2(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                // nbillids starts as an empty string, so a detail query run before it is set sends
                // an empty value for it.
                queryParams.Add("nbillids", "");
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                ImportBillDataSource2Helper helper = new ImportBillDataSource2Helper(dbHelper);
                return helper.DoQuery(queryParams);
            }
        }

        public class ImportBillDataSource2Helper
        {
            private DbHelper dbHelper;
            public ImportBillDataSource2Helper(DbHelper dbHelper)
            {
                this.dbHelper = dbHelper;
            }
            /// <summary>
            /// A missing OperateType defaults to 0, and missing ktypeid and isini default to an
            /// empty string and 0.
            /// </summary>
            public DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
            {
                object operateType;
                if (!queryParams.TryGetValue("OperateType", out operateType))
                    operateType = 0;
                object ktypeid;
                if (!queryParams.TryGetValue("ktypeid", out ktypeid))
                    ktypeid = string.Empty;
                object isini;
                if(!queryParams.TryGetValue("isini",out isini))
                    isini=0;
                DataTable dt = new DataTable();
                // Only an OperateType that converts to 204 passes ktypeid through. Any other
                // value, including the default 0, sends an empty string in that position.
                if (Convert.ToInt32(operateType) == 204)
                    dt = GetResultTable(dbHelper.ExecuteProcedure("Qp_ImportDataToBillMx",
                        UserInfo.UserID, queryParams["isdraft"],
                        queryParams["billtype"], queryParams["nbillids"], "",
                        ktypeid,(int)isini));

                else
                    dt = GetResultTable(dbHelper.ExecuteProcedure("Qp_ImportDataToBillMx",
                        UserInfo.UserID, queryParams["isdraft"],
                        queryParams["billtype"], queryParams["nbillids"], "",
                        "",(int)isini));
                return dt;
            }
            /// <summary>
            /// Adds a "selected" column and sets it to 1 on every row, so all loaded details start
            /// out selected; an empty table just gains the column.
            /// </summary>
            public System.Data.DataTable GetResultTable(System.Data.DataTable dt)
            {
                dt.Columns.Add("selected");
                foreach (DataRow dr in dt.Rows)
                {
                    dr["selected"] = 1;
                }
                return dt;
            }
        }
    }
    /// <summary>
    /// Publishes the bill types as two parallel comma lists, with four codes in billType and four
    /// names in billTypeName, matched by position.
    /// </summary>
    [NeedLogin]
    public class PtypeItemBuySearchInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject billtypes = new HashObject();
            PageParams.CheckSetValue("notre", 0);
            billtypes["billType"] = "34,6,145,161";
            billtypes["billTypeName"] = "采购入库单,采购退货单,受托代销结算单,采购换货单";
            Context["BillTypes"] = billtypes;
        }
    }
}

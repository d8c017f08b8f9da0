/*
 * Serves the order-selection page and two checks it can call. Initialize picks purchase wording
 * for bill type 301 and sales wording for any other type. It seeds a SelectOrderBillDs with
 * today's date range, the stype, the dealing party and isini, and records labels and visibility in
 * Context. SelectOrderBillDs keeps those values in SelectOrderBillDsQueryParams and passes them to
 * the Web_SearchOrderIndex procedure on each query. CheckBillUsed and CheckHasSaleOrder each open
 * their own database helper for a single lookup.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System;
using System.Data;
using System.Linq;
using Galbenia.Web;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class SelectOrderBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // ToString throws on a null billType, unlike the GetValue reads that follow.
            string strBilltype = PageParams["billType"].ToString();                        //单据类型
            string btypeid = PageParams.GetValue<string>("dealbtypeid");
            string btypename = PageParams.GetValue<string>("dealbname");
            string startdate = AppUtils.GetCruDate();
            string enddate = AppUtils.GetCruDate();
            string strbtypestyle;

            bool btypeall = UserConfig.BtypeAll;
            // Only 301 gets purchase labels and the cg style; every other value, including unknown
            // ones, is treated as a sales order.
            if (strBilltype == "301")
            {
                Context["repname"] = "采购订单列表";
                strbtypestyle = "cg";
                Context["typename"] = "rtgtype";
                Context["ktitle"] = "入货仓库：";
                Context["datetitle"] = "到货时间";
                Context["qtyname"] = "已收货数量";
            }
            else
            {
                Context["repname"] = "销售订单列表";
                strbtypestyle = "xs";
                Context["typename"] = "rtjtype";
                Context["ktitle"] = "出货仓库：";
                Context["datetitle"] = "发货时间";
                Context["qtyname"] = "已发货数量";
            }
            // BtypeAll widens the party picker to rtbtype for both purchase and sales.
            if (btypeall)
            {
                Context["typename"] = "rtbtype";
            }

            Context["startDate"] = startdate;
            Context["endDate"] = enddate;
            Context["btypeall"] = AppUtils.GetBtypeAll(strbtypestyle);
            string stypeid = (string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid"))) ? UserInfo.StypeID : PageParams.GetValue<string>("stypeid");
            Context["stypeid"] = stypeid;
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
            // A missing dealbtypeid is shown as an empty string, but the data source receives the
            // raw value, which may be null.
            Context["dealbtypeid"] = string.IsNullOrEmpty(btypeid) ? "" : btypeid;
            Context["dealbname"] = AppUtils.GetBaseFullName("btype", btypeid);

            int isini = 0;
            if (PageParams.ContainsKey("isini"))
            {
                isini = Convert.ToInt32(PageParams.GetValue<string>("isini", "0"));
            }
            Context["SelectOrderBillDs"] = new SelectOrderBillDs(startdate, enddate, strBilltype, true, stypeid, btypeid, isini);
            Context["billtype"] = strBilltype;
            Context["StypeVisible"] = SysData.IfSType;
        }


        [WebMethod]
        [NeedSyncProxy]
        public int CheckBillUsed(int billnumberid)
        {
            // Returns the return value of gp_IsOrderCanEdit unchanged; 0 is only the starting
            // value before the call.
            int retCode = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                retCode =  db.ExecuteReturnValueProcedure("gp_IsOrderCanEdit", billnumberid);
            }  
            return retCode;
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool CheckHasSaleOrder(int billnumberid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@billnumberid", billnumberid);
                // Returns true when at least one orderindex row of bill type 300 names this bill
                // number as its source. Only existence is tested, so several matches still give
                // true.
                DataRow dr = db.ExecuteFirstRowSQL("select 1 from orderindex where frombillnumberid=@billnumberid and billtype=300");
                return dr != null;
            }
        }
    }

    /// <summary>
    /// Fields the constructor does not set keep these defaults. So kTypeId, eTypeId, billcode and
    /// reachDate reach the procedure as empty strings, orderState as 0 and ifaudit as 2.
    /// </summary>
    [Serializable]
    public class SelectOrderBillDsQueryParams
    {
        public string startDate = "";                         //发货开始日期
        public string endDate = "";                           //发货截至日期
        public string billtype;
        public string orderState = "0";                      //订单状态
        public string reachDate = "";
        public string kTypeId = "";
        public string sTypeId = "";
        public string dealbtypeid = "";
        public string eTypeId = "";
        public string billcode = "";
        public string pTypeId = "";
        public string explain = "";
        public string comment = "";
        public bool isExistAuditing = false;
        public string ifaudit = "2";
        public int isini = 0;
    }

    [Serializable]
    public class SelectOrderBillDs : XWDbPagerDataSource<SelectOrderBillDsQueryParams>
    {
        /// <summary>
        /// Stores the filters in queryParams; the connection string comes from the logged-in user.
        /// </summary>
        public SelectOrderBillDs(string startDate, string endDate, string billtype, bool isExistAuditing, string stypeid, string dealbtypeid,int isini)
            : base(UserInfo.ConnectionString)
        {
            queryParams.startDate = startDate;
            queryParams.endDate = endDate;
            queryParams.billtype = billtype;
            queryParams.isExistAuditing = isExistAuditing;
            queryParams.sTypeId = stypeid;
            queryParams.dealbtypeid = dealbtypeid;
            queryParams.isini = isini;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@isExistAuditing", 1);
            dbHelper.AddParameter("@chvBillType", queryParams.billtype);
            dbHelper.AddParameter("@chvSTypeID", queryParams.sTypeId);
            dbHelper.AddParameter("@chvBTypeID", queryParams.dealbtypeid);
            dbHelper.AddParameter("@chvETypeID", queryParams.eTypeId);
            dbHelper.AddParameter("@chvKTypeID", queryParams.kTypeId);
            dbHelper.AddParameter("@datStartDate", queryParams.startDate);
            dbHelper.AddParameter("@datEndDate", queryParams.endDate);
            dbHelper.AddParameter("@chvBillCode", queryParams.billcode);
            dbHelper.AddParameter("@chvOrderState", queryParams.orderState);
            // The operator id and the draft permission flag are read from the session each time
            // the query runs, not stored in queryParams. The flag is sent as the text 1 or 0.
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@datReachDate", queryParams.reachDate);
            dbHelper.AddParameter("@chvIfAudit", queryParams.ifaudit);
            dbHelper.AddParameter("@LIMIT_DRAFTREADONLY_BILLPASS", Limit.LIMIT_DRAFTREADONLY_BILLPASS ? "1" : "0");
            dbHelper.AddParameter("@IsIni", queryParams.isini);
            return dbHelper.ExecuteProcedure("Web_SearchOrderIndex");
        }
    }


}

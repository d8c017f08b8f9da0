/*
 * Drives the page that picks an order to load into a bill. Initialize derives purchase-or-sale
 * labels from billType, resolves the stype and counts active audit flows. It then builds two data
 * sources: FillLoadOrderBillDataSource lists order headers through Web_LoadOrderIndexFromBill, and
 * FillLoadOrderBillPTypeDs lists one bill's details through Web_LoadOrderBill. The details source
 * starts with bill id 0, so it stays empty until a bill is chosen. Search maps a base-info name to
 * a numeric type code for BillUtils.QueryBaseInfo, and SetMoneyType puts a blank choice in front
 * of the account currencies.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.AC;
using CarpaServer.Vch;
using System.Collections;
using System.Data;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class LoadOrderBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string billType = PageParams.GetValue<string>("billType");
            // Both ends of the default date range are the current date.
            string startDate = AppUtils.GetCruDate();
            string endDate = AppUtils.GetCruDate();
            // isbuyorsale holds for 300 and 301. waitname uses the ship label only for 300, so 301
            // and every other type get the receive label.
            Context["isbuyorsale"] = (billType == "300" || billType == "301");
            Context["waitname"] = billType == "300" ? "待发货数量" : "待收货数量";
            string otherpicitem="";
            string dealbtypeid = PageParams.GetValue<string>("dealbtypeid"); string dealbname = PageParams.GetValue<string>("dealbname");
		    // The literal text undefined is treated as no name, both in the query parameters and
		    // in the displayed name.
		    if (dealbname == "undefined")
			    dealbname = "";
            Context["dealbtypeid"] = dealbtypeid;

            IHashObject getQueryParams = new HashObject();
			((IDictionary<string, object>)getQueryParams)["dealbtypeid"] = dealbtypeid;
			((IDictionary<string, object>)getQueryParams)["dealbname"] = dealbname;
            Context["pds"] = getQueryParams;

            bool BtypeAll = UserConfig.BtypeAll;
            // 301 gets purchase labels and the cg item; any other billType falls into the sale
            // branch with xs. btype is rtbtype when UserConfig.BtypeAll is set, otherwise a list
            // specific to the direction.
            if (billType == "301")
            {
                Context["strReportName"] = "采购订单列表";
                otherpicitem = "cg";
                Context["kname"] = "入货";
                Context["btype"] = BtypeAll ? "rtbtype" : "rtgtype";
                Context["reachDateName"] = "到货时间";
                Context["qtyname"] = "已发货数量";
            }
            else
            {
                Context["strReportName"] = "销售订单列表";
                otherpicitem = "xs";
                Context["kname"] = "发货";
                Context["btype"] = BtypeAll ? "rtbtype" : "rtjtype";
                Context["reachDateName"] = "交货时间";
                Context["qtyname"] = "已发货数量";
            }
            Context["startDate"] = startDate;
            Context["endDate"] = endDate;
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["btypeall"] = AppUtils.GetBtypeAll(otherpicitem);
            // An empty or missing stypeid falls back to the logged-in user's stype.
            string stypeid = string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : PageParams.GetValue<string>("stypeid");
            
            
            // ifaudit is a count of matching flows rather than a 0/1 flag, and it is passed
            // unchanged to the order procedure.
            int ifaudit = IsExistsAuditingFlow(billType, stypeid);
            int isini = 0;
            // isini stays 0 unless the key is present, in which case its value must be an integer
            // string.
            if(((IDictionary<string, object>)PageParams).ContainsKey("isini"))
            {
                isini = Convert.ToInt32(PageParams.GetValue<string>("isini","0"));
            }
            // billproperty defaults to -1 when absent and cid to 0.
            string billproperty = ((IDictionary<string, object>)PageParams).ContainsKey("billproperty") ? PageParams.GetValue<string>("billproperty") : "-1" ;
            string cid = PageParams.GetValue<string>("cid", "0");
            Context["FillLoadOrderBillDs"] = new FillLoadOrderBillDataSource(startDate, endDate, billType, ifaudit, dealbtypeid, stypeid, isini, billproperty, cid);
            
            // A bill id of 0 makes the detail source return an empty table without querying.
            IHashObject param = new HashObject();
			((IDictionary<string, object>)param)["nbillId"] = "0";
            ((IDictionary<string, object>)param)["loadcomplete"] = "1";
            Context["FillLoadOrderBillPTypeDs"] = new FillLoadOrderBillPTypeDs(param);
            Context["billtype"] = billType;
            Context["sbfullname"] = dealbname;
           
            Context["StypeVisible"] = SysData.IfSType;
            Context["stypeid"] = stypeid;
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
            Context["moneytype"] = SetMoneyType();
        }

        /// <summary>
        /// 判断该单据类型是否设置了审核流程
        /// </summary>
        /// <param name="billtype">单据类型</param>
        public int IsExistsAuditingFlow(string billtype,string strStypeID)
        {
            int total = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billtype", billtype);
                dbHelper.AddParameter("@stypeid", strStypeID);
                // Counts enabled flows for this bill type and stype whose AuditingReason does not
                // start with 1; zero means no flow applies.
                total = dbHelper.ExecuteIntSQL("SELECT count(BillType) FROM AuditingFlowSet WHERE stypeid=@stypeid AND  BillType=@billtype AND IfUse = 1 AND LEFT(AuditingReason,1)<>1");
                return total;
            }
        }

        [WebMethod]
        public IHashObject Search(string dbname, string usercodeOrfullname, string billtype)
        {
            string dbtype = "";
            // btype maps to 3 for purchase orders (301) and to 2 for any other bill type.
            switch (dbname)
            {
                case "employee":
                    dbtype = "1";
                    break;
                case "btype":
                    if (billtype == "301")
                        dbtype = "3";
                    else
                        dbtype = "2";
                    break;
                case "stock":
                    dbtype = "4";
                    break;
                case "ptype":
                    dbtype = "14";
                    break;
                // Unknown names are reported through CheckError while dbtype is still empty.
                default:
                    AppUtils.CheckError(true, "无此基本信息类型！", "");
                    break;
            }
            return BillUtils.QueryBaseInfo(dbtype, usercodeOrfullname);
        }
        /// <summary>
        /// Inserts a row with every field empty at index 0, so the currency list starts with a
        /// blank choice.
        /// </summary>
        protected IHashObjectList SetMoneyType()
        {
            IHashObjectList moneyTypeList = GetAccountCurrency();

            Dictionary<string, object> moneyTypeRow = new Dictionary<string, object>();
            moneyTypeRow.Add("cid", "");
            moneyTypeRow.Add("usercode", "");
            moneyTypeRow.Add("fullname", "");
            moneyTypeRow.Add("Sysrow", "");
            moneyTypeRow.Add("basistype", "");
            moneyTypeRow.Add("rate", "");
            moneyTypeList.Insert(0, new HashObject(moneyTypeRow));
            return moneyTypeList;
        }

        protected IHashObjectList GetAccountCurrency()
        {
            IHashObjectList retList;
            // The DbHelper is disposed as soon as the currency list has been read.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                retList = VoucherBillUtils.GetAccountCurrency(dbHelper);
            }
            return retList;
        }

    }

    [Serializable]
    public class FillLoadOrderQueryParams
    {
        public string billType;
        /// <summary>
        /// Fields the FillLoadOrderBillDataSource constructor does not set keep these defaults:
        /// orderState 1, and reachDate, the type ids and the text filters empty.
        /// </summary>
        public string orderState = "1";
        public string reachDate = "";
		public string startDate="";
		public string endDate="";
		public String stypeid = "";
        public String kTypeId = "";
		public String dealbtypeid="";
		public String eTypeId="";
		public String billcode = "";
		public String pTypeId="";
        public String explain="";
        public String comment="";
        public int ifaudit =0;
        public int isini = 0;
        public string billproperty = "";
        public string cid = "0";
    }

    [Serializable]
    public class FillLoadOrderBillDataSource : XWDbPagerDataSource<FillLoadOrderQueryParams>
    {
        public FillLoadOrderBillDataSource(string startDate, string endDate, string billType, int ifaudit, string dealbtypeid, string stypeid,int isini,string billproperty,string cid)
            : base(UserInfo.ConnectionString)
        {
            queryParams.startDate = startDate;
            queryParams.endDate = endDate;
            queryParams.billType = billType;
            queryParams.ifaudit = ifaudit;
            queryParams.dealbtypeid = dealbtypeid;
            queryParams.stypeid = stypeid;
            queryParams.isini = isini;
            queryParams.billproperty = billproperty;
            queryParams.cid = cid;
        }

        /// <summary>
        /// Arguments are positional, so their order must match the procedure's parameter list, with
        /// the operator id first and cid last.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("Web_LoadOrderIndexFromBill", new object[] { UserInfo.UserID, queryParams.billType, queryParams.startDate, queryParams.endDate, queryParams.reachDate, queryParams.stypeid, queryParams.kTypeId, queryParams.dealbtypeid, queryParams.eTypeId, queryParams.billcode, queryParams.pTypeId, queryParams.explain, queryParams.comment, queryParams.orderState, queryParams.ifaudit, queryParams.isini, queryParams.billproperty, queryParams.cid });
        }
    }

    [Serializable]
    public class FillLoadOrderPtypeQueryParams
    {
        public string nBillId = "0";
        public string loadcomplete = "1";
    }

    [Serializable]
    public class FillLoadOrderBillPTypeDs : XWDbPagerDataSource<FillLoadOrderPtypeQueryParams>
    {
        public FillLoadOrderBillPTypeDs(IHashObject param)
            : base(UserInfo.ConnectionString)
        {
			// Both values are read with ToString, so param must carry nbillId and loadcomplete.
			queryParams.nBillId = ((IDictionary<string, object>)param)["nbillId"].ToString();
            queryParams.loadcomplete = ((IDictionary<string, object>)param)["loadcomplete"].ToString();
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
			// Bill id 0 short-circuits to an empty table with no columns.
			if(queryParams.nBillId=="0")
				return new DataTable();
            dbHelper.AddParameter("@intBillNumberID", queryParams.nBillId);
            dbHelper.AddParameter("@loadcomplete", queryParams.loadcomplete);
			dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
			return dbHelper.ExecuteProcedure("Web_LoadOrderBill");
        }
    }
}

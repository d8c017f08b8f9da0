/*
 * Serves an order-query page: Initialize puts permission flags, a default branch, date ranges and
 * a delay-query data source into the page context, and web methods then check, delete, copy,
 * complete or merge orders by vchcode. DeleteBill, CheckBillStatus and CompleteBill first read the
 * order row from dlyndxorder and return negative codes (-100 missing, -101 transferred, -102
 * finished, -103 no right) before any stored procedure runs. QueryOrderDataSource keeps the page
 * parameters and, when queried, hands them to QueryOrderDataSourceHelper, which binds them to
 * FZOrderSearch and adds display columns. SaveVirtualGoods runs after a successful delete with
 * type 0, and during a merge with 0 for each old order and 1 for the new one.
 */
using System;
using System.Data;
using CarpaServer;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using System.Web;
using Galbenia.XiWa.Script;

namespace CarpaServer.BillCenter
{
	/// <summary>
	/// 订单查询数据交互类
	/// </summary>
	public class QueryOrderService : PageService
	{
		public override void Initialize()
		{
			// The base setup runs first; every entry below is added on top of the context it
			// prepares.
			base.Initialize();
            Context["title"] = "订单查询";
            Context["enablePrint"] = UserLimit.DDCX_DY;
            Context["DDFZ"] = UserLimit.DDCX_DDFZ;
            Context["DDZH"] = UserLimit.DDCX_DDZH;
            Context["QZWC"] = UserLimit.DDCX_QZWC;
            Context["SCTRDD"] = UserLimit.DDCX_SCTRDD;
            Context["XGTRDD"] = UserLimit.DDCX_XGTRDD;
            Context["CGDD_CBCK"] = UserLimit.CGDD_CBCK;
            IHashObject info = new HashObject();
            // A franchise operator gets their own branch as the default and, further down, cannot
            // change it, since BranchIsEnabled is the negation of this flag; other users default
            // to branch "00001" with a fixed name.
            bool IsJmOperator = AppUtils.UserInfo.IsJmOperator;
            string Id= AppUtils.UserInfo.BranchID.ToString();
            info["ctypeid"] = IsJmOperator ? Id : "00001";
            info["cfullname"] = IsJmOperator ? AppUtils.GetBaseFullName("Branch", Id) : "内部机构"; //  用户信息.全称
            // Both date pairs start from the same values; the helper binds StartDate/Enddate and
            // JStartDate/JEnddate to separate procedure parameters, so the page can narrow them
            // independently.
            info["StartDate"] = AppUtils.CheckMonthProcDate();
            info["Enddate"] = AppUtils.GetCruDate();
            info["JStartDate"] = AppUtils.CheckMonthProcDate();
            info["JEnddate"] = AppUtils.GetCruDate();

            Context["BranchIsEnabled"] = !IsJmOperator;
            Context["info"] = info;
            Context["IsJmOperator"] = IsJmOperator;
            // Because the data source class is marked DelayQuery, creating it here does not query;
            // the search runs only once the user asks for it.
            Context["QueryOrderDataSource"] = new QueryOrderDataSource(PageParams);
		}

        #region 删除指定单（交货单删除）
        /// <summary>
        /// 删除指定单（交货单删除）
        /// </summary>
        /// <param name="RowData"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject DeleteBill(IHashObject RowData)
        {
            // result stays 0 only if FZDeleteDly returns 0; every early return overwrites it with
            // an error code, and the type name and number are echoed back so the caller can name
            // the bill in its message.
            IHashObject retValue = new HashObject();
            retValue["result"] = 0;
            retValue["VchTypeName"] = RowData.GetValue<string>("vchtype_vfullname");
            retValue["BillNumber"] = RowData.GetValue<string>("number");
            int vchtype = RowData.GetValue<int>("vchtype");
            int vchcode = RowData.GetValue<int>("vchcode");
            DataTable dtVchInfo = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // vchcode comes from GetValue<int>, so the concatenated text is always a
                    // number.
                    dtVchInfo = dbHelper.ExecuteSQL("SELECT TransferNumber,userover,isover,InputNo FROM dlyndxorder WHERE vchcode= " + vchcode);
                    //发送结果 -100单据不存在 -101已转后续单据 -102已完结 -103无权限 0成功
                    if (dtVchInfo.Rows.Count == 0)
                    {
                        retValue["result"] = -100;
                        return retValue;
                    }
                    // Checks run in this order: existence, then ownership (the entry operator, or
                    // anyone holding DDCX_SCTRDD), then completion, then transfer; the first
                    // failing check decides the code.
                    if (dtVchInfo.Rows[0]["InputNo"].ToString() != AppUtils.UserInfo.UserID && !UserLimit.DDCX_SCTRDD)
                    {
                        retValue["result"] = -103;
                        return retValue;
                    }
                    if ((int)dtVchInfo.Rows[0]["isover"] == 1)
                    {
                        retValue["result"] = -102;
                        return retValue;
                    }
                    if ((int)dtVchInfo.Rows[0]["TransferNumber"] > 0)
                    {
                        retValue["result"] = -101;
                        return retValue;
                    }
                    dbHelper.AddParameter("dbname", "bakdlyorder");
                    dbHelper.AddParameter("vchcode", vchcode);
                    dbHelper.AddParameter("SiteId", 0);
                    // Deletion works on the bakdlyorder table; a non-zero procedure result is
                    // passed to the caller unchanged and skips the virtual goods update.
                    int result = dbHelper.ExecuteReturnValueProcedure("FZDeleteDly");
                    if (result == 0)
                    {
                        SaveVirtualGoods(vchcode, 0);
                    }
                    retValue["result"] = result;
                    return retValue;
                }
                catch
                {
                    // The exception propagates after the using block disposes the helper; nothing
                    // is rolled back here because no transaction was started.
                    throw;
                }
            }
          
        }

        /// <summary>
        /// Opens its own DbHelper, so this call runs on a connection separate from any helper the
        /// caller is using; the arguments are passed to FZModifyVirtualGoods by position.
        /// </summary>
        public int SaveVirtualGoods(int vchcode, int type)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int result = dbHelper.ExecuteReturnValueProcedure("FZModifyVirtualGoods", new object[] { "dlyorder", "", vchcode, type, "",2});
                return result;
            }
        }
        #endregion

        #region 查询当前订单状态
        /// <summary>
        /// Same checks as DeleteBill but against the modify right DDCX_XGTRDD, and any isover above
        /// 0 counts as finished; returns 0 when the order may be edited.
        /// </summary>
        [WebMethod]
        public int CheckBillStatus(int VchCode)
        {
            DataTable dtVchInfo = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The transaction covers only the read; success commits, and an exception
                    // rolls back before rethrowing.
                    dbHelper.BeginTransaction();
                    dtVchInfo = dbHelper.ExecuteSQL("SELECT TransferNumber,userover,isover,InputNo FROM dlyndxorder WHERE vchcode= " + VchCode);  
                    if (dtVchInfo.Rows.Count == 0) return -100;
                    if (dtVchInfo.Rows[0]["InputNo"].ToString() != AppUtils.UserInfo.UserID && !UserLimit.DDCX_XGTRDD) return -103;
                    if ((int)dtVchInfo.Rows[0]["isover"] > 0) return -102;
                    if ((int)dtVchInfo.Rows[0]["TransferNumber"] > 0) return -101;
                    dbHelper.CommitTransaction();
                    return 0;
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }
        #endregion

        #region 订单复制
        /// <summary>
        /// Nothing is checked here; the order number, type, current operator and the only-undone
        /// flag go straight to FZCopyOrder, whose return value is the result.
        /// </summary>
        [WebMethod]
        public int CopyBill(int VchCode, int VchType, int IsOnlyUndone)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
               
                // Parameters are collected on the helper and consumed by the next procedure call.
                dbHelper.AddParameter("vchcode", VchCode);
                dbHelper.AddParameter("nvchtype", VchType);
                dbHelper.AddParameter("OperID", AppUtils.UserInfo.UserID.ToString());
                dbHelper.AddParameter("OnlyCopyUndone", IsOnlyUndone);
                result = dbHelper.ExecuteReturnValueProcedure("FZCopyOrder");
                return result;
            }
        }
        #endregion

        #region   完结指定单
        [WebMethod]
        public int CompleteBill(int VchType, int VchCode)
        {
            //  结果 -100 单据不存在 -102 已完结
            int result = 0;
            DataTable dtVchInfo = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    // Only existence and isover == 1 are checked; ownership and transfer status
                    // are not consulted before forcing completion.
                    dtVchInfo = dbHelper.ExecuteSQL("SELECT isover,userover FROM dlyndxorder WHERE vchcode= " + VchCode);
                    if (dtVchInfo.Rows.Count == 0) return -100;
                    if ((int)dtVchInfo.Rows[0]["isover"] == 1) return -102;
                    // The procedure takes a comma-terminated list, so a single order 123 is sent
                    // as "123,".
                    dbHelper.AddParameter("VchcodeList", VchCode.ToString()+",");
                    dbHelper.AddParameter("Pub_CurrSiteId", 0);
                    result = dbHelper.ExecuteReturnValueProcedure("FZCompellingOrderOver");
                    dbHelper.CommitTransaction();
                    return result;
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }
        #endregion

        #region 生成新NumberId
        /// <summary>
        /// 生成新NumberId
        /// </summary>
        /// <param name="Param">@NumberId,@TypeId,@FieldName,@TableName,@Type(0返回int 1返回string),@Length</param>
        /// <returns></returns>
        [WebMethod]
        public string GetVchNumber(IHashObject Param)
        {
            string retValue = "";
            // Number generation is delegated entirely, with this page service passed along as
            // context.
            retValue = vch.VchServiceUtils_BaseInfo.GetVchNumber(Param,this);
            return retValue;
        }
        #endregion

        #region
        /// <summary>
		/// 订单合并
		/// </summary>
        /// <param name="OrderBillInfo"></param>
		/// <returns></returns>
		[WebMethod]
        public int UniteOrderBill(IHashObject OrderBillInfo)
        {
            // Builds a new order header with FZInsertDlyNdxOrder, whose return value is used as
            // the new vchcode, then lets UniteOrderBill move the old orders into it.
            int result = 0;
            int vchcode;
            string sql;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Wrapping both sides in commas makes the match exact: vchtype 221 finds
                    // ",221," while 22 gives ",22," and is not found.
                    if (",221,223,".Contains("," + OrderBillInfo["vchtype"].ToString() + ","))
                    {
                        // For these types the caller's btypeid is replaced by the one stored for
                        // the branch, and that value is used for both procedure calls below.
                        OrderBillInfo["btypeid"] = dbHelper.ExecuteScalerSQL ("SELECT BtypeId FROM Branch WHERE branchid = '"+ OrderBillInfo["branchid"].ToString().Replace("'", "''") +"'");
                    }
                    dbHelper.AddParameter("Date", AppUtils.GetCruDate());
                    dbHelper.AddParameter("number", OrderBillInfo["number"]);
                    dbHelper.AddParameter("VchType", OrderBillInfo["vchtype"]);
                    dbHelper.AddParameter("summary", "订单合并生成的新订单");
                    dbHelper.AddParameter("Comment", "");
                    dbHelper.AddParameter("btypeid", OrderBillInfo["btypeid"].ToString());
                    dbHelper.AddParameter("etypeid", OrderBillInfo["etypeid"].ToString());
                    dbHelper.AddParameter("ktypeid", OrderBillInfo["ktypeid"].ToString());
                    dbHelper.AddParameter("ktypeid2", OrderBillInfo["ktypeid2"].ToString());
                    dbHelper.AddParameter("ifcheck", "0");
                    dbHelper.AddParameter("checke", "");
                    dbHelper.AddParameter("account","");
                    dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("ToDate", AppUtils.GetCruDate());
                    dbHelper.AddParameter("SiteId", AppUtils.pub_CurrSiteId);
                    dbHelper.AddParameter("BranchId", OrderBillInfo["branchid"].ToString());
                    dbHelper.AddParameter("BranchId2", OrderBillInfo["branchid2"].ToString());
                    // phid must convert to an int; a failure here lands in the catch and the
                    // method returns 0.
                    dbHelper.AddParameter("phid", Convert.ToInt32(OrderBillInfo["phid"]));
                    dbHelper.AddParameter("BranchId3", OrderBillInfo["branchid3"].ToString());
                    vchcode = dbHelper.ExecuteReturnValueProcedure("FZInsertDlyNdxOrder");

                    // Each comma-separated piece must parse as an int, so an empty or non-numeric
                    // piece throws and the method returns 0.
                    string[] oldvchcodes = OrderBillInfo["oldvchcodes"].ToString().Split(new char[] { ',' });
                    foreach (string s in oldvchcodes)
                    {
                        SaveVirtualGoods(Convert.ToInt32(s), 0);
                    }
                    // The same comma-separated text is passed unsplit, together with the header
                    // values, by position.
                    result = dbHelper.ExecuteReturnValueProcedure("UniteOrderBill", new object[] {vchcode,OrderBillInfo["oldvchcodes"].ToString(),
                        OrderBillInfo["branchid"].ToString() ,OrderBillInfo["btypeid"].ToString(),
                        OrderBillInfo["etypeid"].ToString(),OrderBillInfo["ktypeid"].ToString()});
                    // Type 1 is applied to the new order after the old orders were processed with
                    // type 0.
                    SaveVirtualGoods(vchcode, 1);
                    // For a franchise order the operator is reset: a branch id beginning with
                    // "00001", e.g. "0000100003", maps to "0000100001", any other branch maps to
                    // itself, and the default type-1 operator of that branch is written only if
                    // the current operator is not already one of its type-1 operators.
                    if (OrderBillInfo["vchtype"].ToString() == "8")   //  如果是加盟店订单 修改 订单经办人 为总公司经办人 0000100001  
                    {
                        //  选择的分店如果是 总公司00001 则 更改加盟商为 0000100001 
                        //  生成的订单  加盟商非00001 则更改 加盟商 经办人为 加盟商的默认经办人，
                        sql = string.Format("UPDATE BakDlyOrder SET OpID = (SELECT OpID FROM OperationInfo WHERE OpType = 1 AND BranchID = CASE WHEN LEFT('{0}',5) = '00001' THEN '0000100001' ELSE '{0}' END AND IsDefault = 1) WHERE Vchcode = {1} AND OpID NOT IN (SELECT OpID FROM OperationInfo WHERE OpType = 1 AND BranchID = CASE WHEN LEFT('{0}',5) = '00001' THEN '0000100001' ELSE '{0}' END)",
                            OrderBillInfo["branchid"].ToString().Replace("'", "''"),vchcode);
                        dbHelper.ExecuteNonQuerySQL(sql);
                    }
                    return result;
                }
                catch
                {
                    // Every exception is swallowed and reported as 0.
                    return 0;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// 订单查询数据源类
    /// </summary>
    /// 延迟条件查询属性，当用户点击查询按钮后，才会查询
    [Serializable]
    [DelayQuery()]
    public class QueryOrderDataSource : XWDbPagerDataSource
    {
        //  带进入的参数
        //  vchtype szBType szKtype szEType StartDate Enddate  itemid
        //  inflag  itemid  comment  
        public QueryOrderDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The class is Serializable, so the page parameters are stored with it and reused on
            // each later query.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            //数据设置
            QueryOrderDataSourceHelper helper = new QueryOrderDataSourceHelper(dbHelper);
            // The helper binds parameters on the DbHelper supplied by the base class for this
            // query.
            return helper.DoQuery(queryParams);
        }
    }

    /// <summary>
    /// 订单查询数据源类帮助类
    /// </summary>
    public class QueryOrderDataSourceHelper
    {
        /// <summary>
        /// Parameters are added to this shared helper, so one procedure call consumes everything a
        /// DoQuery call binds.
        /// </summary>
        private DbHelper dbHelper;

        public QueryOrderDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            //  带进入的参数
            //  vchtype szBType szKtype szEType StartDate Enddate  itemid
            //  inflag  itemid  comment  
            dbHelper.AddParameter("vchtype", queryParams["vtypeid"].ToString());
            // Page keys and procedure parameter names differ (vtypeid to vchtype, edtMemo to
            // comment, edtSummary to summary); all values are sent as text.
            dbHelper.AddParameter("szbtype", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("szetype", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("StartDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("EndDate", queryParams["Enddate"].ToString());

            dbHelper.AddParameter("StartDateJ", queryParams["JStartDate"].ToString());
            dbHelper.AddParameter("EndDateJ", queryParams["JEnddate"].ToString());

            dbHelper.AddParameter("comment", queryParams["edtMemo"].ToString());
            dbHelper.AddParameter("summary", queryParams["edtSummary"].ToString());
            // Franchise operators get MenType 2 and their own branch regardless of ctypeid; other
            // users get MenType 0 and whatever branch the page selected.
            dbHelper.AddParameter("MenType",AppUtils.UserInfo.IsJmOperator ? 2:0);  //  确认状态
            
            dbHelper.AddParameter("branchid", AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : queryParams["ctypeid"].ToString());  //  分店
            dbHelper.AddParameter("AuditStatus", queryParams["AuditStatus"].ToString());  //  审核状态
            dbHelper.AddParameter("DataType", queryParams["DataType"].ToString());  //  单据状态

            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);  //  操作员ID

            // A missing inflag counts as false and is sent as 0.
            dbHelper.AddParameter("inflag",queryParams.GetValue<bool>("inflag", false) ? 1 : 0);  //  订单情况的传入参数
            

            DataTable dt = dbHelper.ExecuteProcedure("FZOrderSearch");

            //虚拟列
            DataColumn columnIfTransfer = dt.Columns.Add("IfTransfer", typeof(string));
            // The mark appears only when TransferNumber is exactly 1; a value of 2 shows blank.
            columnIfTransfer.Expression = "IIF(TransferNumber=1, '√', '')";

            DataColumn columnIfIsover = dt.Columns.Add("IfIsover", typeof(string));
            // Computed from the isover column of each row, showing a mark only for the value 1.
            columnIfIsover.Expression = "IIF(isover=1, '√', '')";

            // A computed Boolean column whose expression is the constant false.
            dt.Columns.Add("select", typeof(bool), "false");  //  增加 选择 列， 用来判断 是否是选中的列

            //  根据ShowCompleted 是否显示 已完结单据
            if ((bool)queryParams["ShowCompleted"] == false)
            {
                // When completed orders are hidden, rows with isover = 1 are filtered out and
                // copied into a new table that replaces the original.
                DataView dv = dt.DefaultView;
                dv.RowFilter = " isover <> 1";
                dt = dv.ToTable();
            }
            return dt;
        }
    }
}

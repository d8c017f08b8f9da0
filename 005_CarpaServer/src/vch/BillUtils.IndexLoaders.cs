/*
 * Loads the header of one bill of a given kind by its number and returns it as a single
 * IHashObject, or null unless the query yields exactly one row. Each loader binds the number as a
 * parameter on the passed DbHelper, then runs a stored procedure or inline SQL against it. Some
 * loaders return the row itself. Others copy chosen columns into a new HashObject, renaming some
 * and mixing in UserConfig and UserInfo settings. GetAuditer turns the packed billdetail text from
 * a procedure row into an approver list and is shared by two loaders.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
	/// <summary>
	/// 单据帮助处理类
	/// </summary>
	public static partial class BillUtils
	{
		/// <summary>
		/// 加载质检单的单据信息头部
		/// </summary>
		public static IHashObject LoadQp_BillIndex(DbHelper dbHelper, Int32 billnumberId)
		{
			// The bill number must be bound before the procedure runs, since the procedure is the
			// only call that follows on this helper.
			dbHelper.AddParameter("@BillNumberId", billnumberId);
			var data = dbHelper.ProcedureSelect("QP_GP_SelectBillIndex");
			// Zero rows and several rows are handled alike: the caller gets null rather than a
			// partial header.
			if (data.Count != 1) return null;
			var row = data[0];
			var re = new HashObject();
			re["redword"] = row["redword"];
			re["draft"] = row["draft"];
			re["ifcheck"] = row["ifcheck"];
			re["billtype"] = row["billtype"];
			re["defaultqty"] = null;
			// defaultqty stays null unless UserConfig.SaleBillNum is on, in which case it is the
			// decimal 1.
			if (UserConfig.SaleBillNum)
			{
				re["defaultqty"] = 1M;
			}
			re["billnumberid"] = row["billnumberid"];
			re["checkindex"] = -1;
			re["gridtype"] = UserConfig.Gridtype;
			re["pricetrack"] = UserConfig.PriceTrack;
			// gridtype is compared as text, so both an int 2 and the string "2" select
			// UserConfig.ZekouValue. Types 1 and 3 force a discount of 1, and any other value,
			// null included, falls back to ZekouValue.
			if (Convert.ToString(re["gridtype"]) == "1")
			{
				re["discount"] = 1;
			}
			else if (Convert.ToString(re["gridtype"]) == "2")
			{
				re["discount"] = UserConfig.ZekouValue;
			}
			else if (Convert.ToString(re["gridtype"]) == "3")
			{
				re["discount"] = 1;
			}
			else re["discount"] = UserConfig.ZekouValue;
			re["tax"] = row["tax"];
			re["vipcardno"] = row["vipcardno"];
			re["vipcardkl"] = row["vipcardkl"];

			// An empty or missing checkman falls back to the current operator's UserInfo.UserName,
			// so checke is only blank if that name is blank too.
			re["checke"] = string.IsNullOrEmpty(row.GetValue<string>("checkman")) ? UserInfo.UserName : row.GetValue<string>("checkman"); //审批人是当前操作员 ArithmeticUser
			re["checker"] = GetAuditer((string)row["billdetail"]); //第二个审批人 Assessor

			re["billdate"] = row["billdate"];
			re["billcode"] = row["billcode"];
			re["etypeid"] = row["etypeid"];
			re["efullname"] = row["efullname"];
			re["dtypeid"] = row["dtypeid"];
			re["dfullname"] = row["dfullname"];
			re["btypeid"] = row["btypeid"];
			re["bfullname"] = row["bfullname"];
			re["bfullname1"] = row["bfullname1"];
			re["btypeid1"] = row["btypeid1"];
			re["ktypeid"] = row.GetValue<string>("ktypeid");
			re["ktypeid2"] = row.GetValue<string>("ktypeid2");
			re["kfullname"] = row.GetValue<string>("kfullname");
			re["kfullname2"] = row.GetValue<string>("kfullname2");
			re["alertday"] = row["alertday"];
			// The stored values 9999 and 0 are both turned into null, so the client sees no alert
			// day. Convert.ToDecimal also accepts int or string columns here.
			if (Convert.ToDecimal(row["alertday"]) == 9999 || Convert.ToDecimal(row["alertday"]) == 0) re["alertday"] = null;
			re["explain"] = row["explain"];
			re["comment"] = row["comment"];
			re["atypeid"] = row["atypeid"];
			re["afullname"] = row["atype"];
			// An empty or null atypeid clears both atypeid and afullname. The next assignment sets
			// afullname from row["atype"] again, so only atypeid stays cleared.
			if (String.IsNullOrEmpty(Convert.ToString(row["atypeid"])))
			{
				re["atypeid"] = null;
				re["afullname"] = null;
			}
			re["afullname"] = row["atype"];
			re["waybillcode"] = row["waybillcode"];
			re["goodsnumber"] = row["goodsnumber"];
			re["packway"] = row["packway"];
			re["tel"] = row["tel"];
			re["totalmoney"] = row["totalmoney"];
			re["totalinmoney"] = row["totalinmoney"];
			re["preference"] = row["preferencemoney"];
			re["ifwx"] = row["ifwx"];
			re["totalqty"] = row["totalqty"];
			re["cwcheck"] = row["cwcheck"];
			re["ifyearbill"] = row.GetValue<string>("ifyearbill");
			re["status"] = row.GetValue<Int32>("status", 0);
			re["rafullname"] = row.GetValue<string>("rafullname");
			re["ratypeid"] = row.GetValue<string>("ratypeid");
			// From here on, GetValue with a default fills "" or 0 when a column has no value, so
			// the client gets typed blanks instead of nulls.
			re["operationsort"] = row.GetValue<string>("operationsort", ""); //作业类型
			re["repairmode"] = row.GetValue<string>("repairmode", ""); //维修方式
			re["mileage"] = row.GetValue<string>("mileage", ""); //行驶里程
			re["oil"] = row.GetValue<string>("oil", ""); //油表
			// This is overwritten later from the inpricetype column, which also defaults to 0.
			re["inpricetype"] = 0;
			re["manhourtotal"] = row.GetValue<decimal>("manhourtotal", 0); //人工费合计
			re["manhourtax"] = row.GetValue<decimal>("manhourtax", 0); //人工费税金
			re["manhourtaxtotal"] = row.GetValue<decimal>("manhourtaxtotal", 0); //人工费价税合计
			// The tax is derived from the two totals already stored in re. For example, a
			// manhourtaxtotal of 113 and a manhourtotal of 100 give 13, and both default to 0 when
			// missing.
			re["gstaxmoney"] = re.GetValue<decimal>("manhourtaxtotal") - re.GetValue<decimal>("manhourtotal"); //服务项目税额
			re["ptypetotal"] = row.GetValue<decimal>("ptypetotal", 0); //配件合计
			re["ptypetax"] = row.GetValue<decimal>("ptypetax", 0); //配件税金
			re["ptypetaxtotal"] = row.GetValue<decimal>("ptypetaxtotal", 0); //配件价税合计
			// This is the same derivation for parts: a ptypetaxtotal of 56.5 and a ptypetotal of
			// 50 give 6.5.
			re["mtaxmoney"] = re.GetValue<decimal>("ptypetaxtotal") - re.GetValue<decimal>("ptypetotal"); //材料款服务项目税额
			re["epibolytotal"] = row.GetValue<decimal>("epibolytotal", 0); //外加工合计
			re["othertotal"] = row.GetValue<decimal>("othertotal", 0); //其它合计
			re["epibolyitem"] = row.GetValue<string>("epibolyitem", ""); //外加工项目
			re["otheritem"] = row.GetValue<string>("otheritem", ""); //其它项目
			re["inpricetype"] = row.GetValue<int>("inpricetype", 0); //配件价格类型
			re["invoicemode"] = row.GetValue<int>("invoicemode", 0); //开票方式
			re["invoicecode"] = row.GetValue<string>("invoicecode", ""); //发票代码
			re["sendperson"] = row.GetValue<string>("sendperson", ""); //送修人
			re["completedate"] = row.GetValue<string>("completedate"); //预计完工日期
			re["bespokedate"] = row.GetValue<string>("bespokedate"); //预约进厂日期
			re["receptiondate"] = row.GetValue<string>("receptiondate"); //接车日期
			re["infactorydate"] = row.GetValue<string>("infactorydate"); //送厂日期
			re["receptionid"] = row.GetValue<string>("receptionid"); //接待人员
			re["unitsatrap"] = row.GetValue<string>("unitsatrap"); //经手人员
			re["receptionname"] = row.GetValue<string>("receptionname"); //接待人员
			re["unitsatrapname"] = row.GetValue<string>("unitsatrapname"); //经手人员
			re["errdescription"] = row.GetValue<string>("errdescription"); //故障描述
			re["factcompletedate"] = row.GetValue<string>("factcompletedate"); //实际完工日期
			re["preferencereason"] = row.GetValue<string>("preferencereason"); //优惠原因
			re["repairtype"] = row.GetValue<string>("repairtype"); //维修类型
			// infactorydate is assigned a second time with the same value, so the result is
			// unchanged.
			re["infactorydate"] = row.GetValue<string>("infactorydate"); //送厂日期
			re["intendingkickback"] = row.GetValue<string>("intendingkickback"); //结算方式
			re["settlementkickback"] = row.GetValue<string>("settlementkickback"); //结算方式
			re["epibolycosttotal"] = row.GetValue<decimal>("epibolycosttotal"); //外加工成本合计
			re["pricetype"] = row.GetValue<int>("pricetype"); //价格模板
			re["wctypeid"] = row.GetValue<string>("wctypeid");
			re["wcfullname"] = row.GetValue<string>("wcfullname");
			// The raw balancedate text is passed through AppUtils.MaxDateTimeToEmpty before it is
			// stored.
			re["balancedate"] = AppUtils.MaxDateTimeToEmpty(row.GetValue<string>("balancedate"));
			re["stypeid"] = row.GetValue<string>("stypeid");
			re["sfullname"] = row.GetValue<string>("sfullname");
			re["billstate"] = row.GetValue<string>("billstate");

			re["repairbillid"] = row.GetValue<string>("repairbillid");
			re["quickrepairbillid"] = row.GetValue<string>("quickrepairbillid");
			return re;
		}

		/// <summary>
		/// 得到审批人
		/// 保险理赔中实例化门店单据时 此处获取审批人会发生异常，现添加如下空判断
		/// </summary>
		/// <param name="billDetail">单据明细</param>
		/// <returns>审批人</returns>
		public static string GetAuditer(string billDetail)
		{
			// Null or empty detail yields null rather than an empty string, so callers can tell
			// "no detail" apart from a detail that holds no approvers.
			if (string.IsNullOrEmpty(billDetail)) {
				return null;
			} else {
				var auditer = string.Empty;
				// Segments are split on one separator character and fields on another. The loop
				// stops one short of the segment count, so the text after the last segment
				// separator is never read.
				string[] arrDetail = billDetail.Split('и');
				// Take the three segments A, B and C. The loop visits A and B and returns "A2;B2",
				// where A2 and B2 are the third fields of A and B. With a single segment it
				// returns string.Empty. Each segment it visits must have at least three fields, or
				// the [2] index throws.
				for (int j = 0, arrCount = arrDetail.Length; j < arrCount - 1; j++) {
					if (j == 0) {
						auditer = arrDetail[j].Split('ж')[2];
					} else {
						auditer = auditer + ";" + arrDetail[j].Split('ж')[2];
					}
				}
				return auditer;
			}
		}

		/// <summary>
		/// 加载借还单的单据信息头部
		/// </summary>
		public static IHashObject LoadLendBowrrowBillIndex(DbHelper dbHelper, Int32 billnumberId, string showSourceBill)
		{
			dbHelper.AddParameter("@BillNumberId", billnumberId);
			// Every name lookup except dealbname is wrapped in ISNULL(...,''), so a missing
			// employee, department, customer or stock gives an empty name rather than null. The
			// alias CheckMan holds the checker's full name, not an id.
			var data = dbHelper.Select(@"
                SELECT  a.BillNumberID,a.BillType,a.BillDate,a.BillCode,a.ETypeID,a.DTypeID,a.BTypeID,a.KTypeID,a.Explain,a.Comment,a.RedWord,a.Stypeid,
                        EType=ISNULL((SELECT TOP 1 FullName FROM Employee WHERE TypeID=a.ETypeID),''), CheckMan=ISNULL((SELECT TOP 1 FullName FROM Employee WHERE TypeID=a.Checke),''),
                        DType=ISNULL((SELECT TOP 1 FullName FROM Department WHERE TypeID=a.DTypeID),''), BType=ISNULL((SELECT TOP 1 FullName FROM BType WHERE TypeID=a.BTypeID),''),
                        KType=ISNULL((SELECT TOP 1 FullName FROM Stock WHERE TypeID=a.KTypeID),''),
                        ss.fullname as stype,
                        ss.fullname as sfullname,
                        a.dealbtypeid,
                        (select fullname from btype where typeId=a.dealbtypeid) as dealbname 
                FROM LendIndex a
                LEFT JOIN Stype  ss ON  ss.TypeID=a.STypeID
                WHERE a.BillNumberID=@BillNumberId ");
			if (data.Count != 1) return null;
			var row = data[0];
			var re = new HashObject();
			re["redword"] = row["redword"];
			re["billtype"] = row["billtype"];
			re["billnumberid"] = row["billnumberid"];
			re["checkindex"] = -1;
			// Unlike the procedure-based loaders, checke here is only the name from the query,
			// with no fallback to the current user.
			re["checke"] = row["checkman"];
			re["billdate"] = row["billdate"];
			re["billcode"] = row["billcode"];
			re["etypeid"] = row["etypeid"];
			re["efullname"] = row["etype"];
			re["dtypeid"] = row["dtypeid"];
			re["dfullname"] = row["dtype"];
			re["btypeid"] = row["btypeid"];
			re["bfullname"] = row["btype"];
			re["ktypeid"] = row["ktypeid"];
			re["kfullname"] = row["ktype"];
			re["stypeid"] = row["stypeid"];
			// stype and sfullname are the same column, so either alias could be read here.
			re["sfullname"] = row["stype"];
			re["explain"] = row["explain"];
			re["comment"] = row["comment"];
			re["dealbtypeid"] = row["dealbtypeid"];
			re["dealbname"] = row["dealbname"];
			// Only the string "1" suppresses the call to LoadBillFillEmployee. A null or any other
			// value runs it on re before returning.
			if (showSourceBill != "1") {
				LoadBillFillEmployee(dbHelper, re);
			}
			return re;
		}

		/// <summary>
		/// 加载调拨单的单据信息头部
		/// </summary>
		public static IHashObject LoadTcBillIndex(DbHelper dbHelper, Int32 billnumberId)
		{
			// The billtype column is a constant in the SELECT, so the row carries its kind without
			// any join. t.etypeid is exposed as checkerid and its name as checkername, while
			// checke is the name of t.checke.
			string sql = @"select 164 as billtype, t.billnumberid, t.billcode, t.billdate, t.startdate, t.enddate ,t.comment, t.etypeid As checkerid ,e.FullName as checke,IsNull(e1.FullName,'') as checkername from TcBillIndex t left join employee e on t.checke = e.typeid left join employee e1 on t.EtypeId=e1.typeId where t.BillNumberId=@billnumberid";
			dbHelper.AddParameter("@BillNumberId", billnumberId);
			var data = dbHelper.Select(sql);
			if (data.Count != 1) return null;
			// The query row is returned as is, so its keys are exactly the SQL aliases.
			return data[0];
		}

		/// <summary>
		/// 加载订货单的单据信息头部
		/// </summary>
		public static IHashObject LoadOrderIndex(DbHelper dbHelper, Int32 orderBillnumberId)
		{
			IHashObjectList data = new HashObjectList();
			// The parameter name is given without "@", unlike the first two loaders. The DataTable
			// from the procedure is converted into an object list before the single-row check.
			dbHelper.AddParameter("billnumberid", orderBillnumberId);
			var dt = dbHelper.ExecuteProcedure("Web_GetOrderIndex");
			data = DbHelper.DataTableToObjectList(dt);

			if (data.Count != 1) return null;
			IHashObject row = data[0];
			// billnumberid is blanked on purpose, so that a header built from an order does not
			// carry the order's own number.
			row["billnumberid"] = "";
			// These are unboxing casts, so the column must come back as a decimal. An int or
			// DBNull value would throw before the 9999 test runs.
			if ((decimal)row["arlimittime"] == 9999) {
				row["arlimittime"] = "";
			}
			if ((decimal)row["paymentltime"] == 9999) {
				row["paymentltime"] = "";
			}
			// billcode is copied to orderbillcode and left in place, so both keys hold the same
			// value.
			row["orderbillcode"] = row["billcode"];//订单号=系统内部流水号
			row["checkindex"] = -1;
			row["defaultqty"] = "";
			if (UserConfig.SaleBillNum) {
				// defaultqty here is "" by default and the double 1D when enabled, whereas the
				// inspection loader uses null and the decimal 1M.
				row["defaultqty"] = 1D;
			}
			row["gridtype"] = UserConfig.Gridtype;
			row["pricetrack"] = UserConfig.PriceTrack;

			return row;
		}

		/// <summary>
		/// 加载发票的单据信息头部
		/// </summary>
		public static IHashObject LoadFaPiaoBillIndex(DbHelper dbHelper, Int32 billnumberId)
		{
			// When a.CID is 0, the currency name, id and rate all come from the Ac_Currency row
			// with Sysrow=1; otherwise they come from the invoice's own CID. A single JOIN alias
			// supplies each of checke, checkername, bfullname, efullname, dfullname and sfullname.
			string sql = "SELECT a.billnumberid, a.billdate, a.billcode, a.billtype, a.fapiaotype, a.fapiaocode, a.comment, a.explain, a.btypeid, a.etypeid, a.dtypeid, a.assessor, a.tax, a.stypeid,a.totalQty, a.totalMoney, a.taxtotalMoney, a.othertotal,CASE WHEN a.CID=0 THEN (select fullname from Ac_Currency where cid = (SELECT cid FROM Ac_Currency WHERE Sysrow=1)) ELSE (select fullname from Ac_Currency where cid=a.CID) END as fullname,CASE WHEN a.CID=0 THEN (SELECT cid FROM Ac_Currency WHERE Sysrow=1) ELSE a.CID END  as cid,CASE WHEN a.CID=0 THEN (select rate from Ac_Currency where cid = (SELECT cid FROM Ac_Currency WHERE Sysrow=1)) ELSE (select rate from Ac_Currency where cid = a.CID) END  as rate,em.fullname as checke, a.Assessor AS checkerid, e.fullName AS checkername,b.fullName AS bfullname,c.fullName AS efullname,d.fullName AS dfullname,s.fullname AS sfullname, a.dealbtypeid,(select fullname from btype where typeId=a.dealbtypeid) as dealbname FROM FaPiaoBillIndex a LEFT JOIN employee e ON a.Assessor = e.typeId LEFT JOIN employee c ON a.ETypeID = c.typeId LEFT JOIN employee em ON a.checke = em.typeId LEFT JOIN btype b ON a.BTypeID = b.typeId LEFT JOIN Department d ON a.DTypeID = d.typeid LEFT JOIN Stype s ON a.sTypeID = s.typeid WHERE a.BillNumberID=@billnumberid";

			dbHelper.AddParameter("billnumberid", billnumberId);
			var data = dbHelper.Select(sql);
			if (data.Count != 1) return null;
			return data[0];
		}

		/// <summary>
		/// 加载工序的单据信息头部
		/// </summary>
		public static IHashObject LoadProduceModelBillIndex(DbHelper dbHelper, Int32 billnumberId)
		{
			// billnumberid is the aliased ProduceModelId, so the number passed in is matched
			// against producemodelid.
			string sql = "SELECT 127 as billtype, a.ProduceModelId AS billnumberid, a.producemodelname, a.ptypeid, p.fullname as pfullname, a.comment  from producemodelindex a left join ptype p on a.ptypeid = p.typeid where a.producemodelid=@billnumberid";
			dbHelper.AddParameter("billnumberid", billnumberId);
			var data = dbHelper.Select(sql);
			if (data.Count != 1) return null;
			return data[0];
		}

		/// <summary>
		/// 加载盘点单的单据信息头部
		/// </summary>
		public static IHashObject LoadStockCheckBillIndex(DbHelper dbHelper, Int32 billnumberId)
		{
			// stypeid and sfullname come from the stock's stype via k.stypeid, not from a column
			// of the stock check. With no matching stock, both are null through the LEFT JOINs.
			string sql = "select 306 as billtype, a.pass, a.stockcheckid as billnumberid, a.billdate, a.billcode, a.ktypeid, a.etypeid, a.comment,a.ifwx, k.fullname as kfullname,ss.typeid as stypeid,ss.fullname as sfullname, e.fullname as efullname from stockcheckindex a left join stock k on a.ktypeid = k.typeid left join employee e on a.etypeid = e.typeid LEFT JOIN stype ss ON k.stypeid=ss.typeid  where a.stockcheckid=@billnumberid";
			dbHelper.AddParameter("billnumberid", billnumberId);
			var data = dbHelper.Select(sql);
			if (data.Count != 1) return null;
			IHashObject row = data[0];
			// The returned row is first passed to LoadBillFillEmployee.
			LoadBillFillEmployee(dbHelper, row);
			return row;
		}

		/// <summary>
		/// 特价发布单
		/// </summary>
		public static IHashObject LoadAdvantageBillIndex(DbHelper dbHelper, Int32 billnumberId)
		{
			dbHelper.AddParameter("billnumberid", billnumberId);
			var data = dbHelper.ProcedureSelect("GP_SelectBillIndex");
			if (data.Count != 1) return null;
			var row = data[0];
			var re = new HashObject();
			re["redword"] = row["redword"];
			re["billtype"] = row["billtype"];
			re["billnumberid"] = row["billnumberid"];
			re["checkindex"] = -1;
			re["checke"] = row["checkman"];
			// checker first holds the parsed approver list, but a later 审核 log entry replaces it.
			re["checker"] = GetAuditer((string)row["billdetail"]);
			re["billdate"] = row["billdate"];
			re["billcode"] = row["billcode"];
			re["etypeid"] = row["etypeid"];
			re["efullname"] = row["etype"];
			re["dtypeid"] = row["dtypeid"];
			re["dfullname"] = row["dtype"];
			re["btypeid"] = row["btypeid"];
			re["bfullname"] = row["btype"];
			re["explain"] = row["explain"];
			re["comment"] = row["comment"];
			re["atypeid"] = row["atypeid"];
			re["afullname"] = row["atype"];
			re["totalqty"] = row["totalqty"];
			re["totalmoney"] = row["totalmoney"];
			re["ifyearbill"] = row["ifyearbill"];
			re["dealbtypeid"] = row["dealbtypeid"];
			re["dealbname"] = row["dealbname"];
			re["fullname"] = row["fullname"];
			re["cid"] = row["cid"];
			// The rate is always a string with four decimals, for example 6.5 becomes "6.5000". A
			// DBNull rate goes through Convert.ToDecimal as 0 and becomes "0.0000".
			re["rate"] = Convert.ToDecimal(row["rate"]).ToString("0.0000");

			re["atypeid1"] = row["atypeid1"];
			re["atypeid1name"] = row["atypeid1name"];
			re["tallyer"] = row["tallyer"];

			// The direct (string) cast here needs atypeid to be a string or null. The clearing of
			// afullname is undone by the assignment two lines below, while atypeid stays null.
			if (string.IsNullOrEmpty((string)row["atypeid"])) {
				re["atypeid"] = null;
				re["afullname"] = null;
			}
			re["afullname"] = row["atype"];

			re["totalinmoney"] = row["totalinmoney"];
			re["ntotalinmoney"] = row["ntotalinmoney"];
			re["completetotal"] = row["completetotal"];
			re["ncompletetotal"] = row["ncompletetotal"];
			re["stypeid"] = row.GetValue<string>("stypeid");
			re["sfullname"] = row.GetValue<string>("sfullname");
			// The log is read in ascending Id order, so when several entries share a type, the
			// last one read wins.
			string strSQL = @"SELECT OperateType,FullName FROM BillOperateLog A LEFT JOIN employee b ON A.EtypeID=b.typeId WHERE A.BillnumberID=@OPBillnumberID ORDER BY Id ASC";
			dbHelper.AddParameter("OPBillnumberID", billnumberId);
			DataTable dt = dbHelper.ExecuteSQL(strSQL);
			for (int i = 0; i < dt.Rows.Count; i++) {
				DataRow dr = dt.Rows[i];
				// Only the exact texts 修改 and 审核 are matched. updateename is absent from re when
				// no 修改 entry exists, and checker keeps the GetAuditer result when no 审核 entry
				// exists.
				if (dr["OperateType"].ToString() == "修改") re["updateename"] = dr["fullname"];
				if (dr["OperateType"].ToString() == "审核") re["checker"] = dr["fullname"];
			}
			return re;
		}

	}
}

/*
 * Loads bill headers and detail rows from the database into IHashObject bills. Each loader adds
 * its parameters to the shared DbHelper just before the stored procedure or SQL select that uses
 * them. It then stores the result on the bill under "details", "detailsri", "detailsout" or
 * "detailsin". Many loaders also reshape rows: they strip the first and last character of serial
 * strings, copy fields under alternative keys, and scale prices by unit rate. The header loader
 * returns a new object, while every detail loader mutates the bill it is given, which must already
 * hold "billnumberid" and, for some loaders, "billtype", "ifwx" or "ktypeid".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
	/// <summary>
	/// 单据工具类
	/// </summary>
	public static partial class BillUtils
	{
		/// <summary>
		/// 加载价格保护单据首部
		/// </summary>
		public static IHashObject LoadPriceProtectBillIndex(DbHelper dbHelper, int billnumberId)
		{
			// The header comes from GP_SelectBillIndex; zero rows or more than one row both make
			// the method return null.
			dbHelper.AddParameter("billnumberid", billnumberId);
			IHashObjectList list = dbHelper.ProcedureSelect("GP_SelectBillIndex");

			if (list.Count != 1)
				return null;


			IHashObject data = list[0];
			IHashObject bill = new HashObject();
			bill["redword"] = data["redword"];
			bill["billtype"] = data["billtype"];
			bill["billnumberid"] = data["billnumberid"];
			bill["checkindex"] = -1;
			//制单人和审核人可能不仅仅一个
			bill["checke"] = data["checkman"];
			// The checker from GetAuditer is only a first value; the operate-log loop below
			// overwrites it whenever a 审核 entry exists. The cast requires billdetail to be a
			// string or null.
			bill["checker"] = GetAuditer((string)data["billdetail"]);   //审核人

			bill["billdate"] = data["billdate"];
			bill["billcode"] = data["billcode"];
			bill["etypeid"] = data["etypeid"];
			bill["efullname"] = data["etype"];

			bill["dtypeid"] = data["dtypeid"];
			bill["dfullname"] = data["dtype"];

			bill["btypeid"] = data["btypeid"];
			bill["bfullname"] = data["btype"];

			bill["explain"] = data["explain"];
			bill["comment"] = data["comment"];

			bill["atypeid"] = data["atypeid"];
			bill["afullname"] = data["atype"];
			// A null or empty account id is normalized to null in the result.
			if (string.IsNullOrEmpty((string)data["atypeid"]))
			{
				bill["atypeid"] = null;
				bill["afullname"] = null;
			}
			bill["afullname"] = data["atype"];

			bill["totalinmoney"] = data["totalinmoney"];

			bill["stypeid"] = data.GetValue<string>("stypeid");
			bill["sfullname"] = data.GetValue<string>("sfullname");

			bill["totalqty"] = data["totalqty"];
			bill["totalmoney"] = data["totalmoney"];

			//单据来往单位
			bill["dealbtypeid"] = data["dealbtypeid"];
			bill["dealbname"] = data["dealbname"];

			//部门职员
			bill["fullname"] = data["fullname"];
			bill["cid"] = data["cid"];

			//币别汇率
			bill["rate"] = Convert.ToDecimal(data["rate"]).ToString("0.0000");

			//配件修理单的未完工金额
			bill["ncompletetotal"] = data["ncompletetotal"];
			bill["completetotal"] = data["completetotal"];

			bill["atypeid1"] = data["atypeid1"];
			bill["atypeid1name"] = data["atypeid1name"];

			bill["ntotalinmoney"] = data["ntotalinmoney"];
			bill["tallyer"] = data["tallyer"];

			//获取单据的修改人、制单人
			string sql = "SELECT OperateType,FullName FROM BillOperateLog A LEFT JOIN employee b ON A.EtypeID=b.typeId WHERE A.BillnumberID=@OPBillnumberID ORDER BY Id ASC";
			dbHelper.AddParameter("OPBillnumberID", billnumberId);
			DataTable dt = dbHelper.ExecuteSQL(sql);
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				DataRow dr = dt.Rows[i];
				if (dr["OperateType"].ToString() == "修改")
					bill["updateename"] = dr["fullname"];

				if (dr["OperateType"].ToString() == "审核")
					bill["checker"] = dr["fullname"];
			}
			return bill;
		}

		/// <summary>
		/// 加载盘点单据明细
		/// </summary>
		public static void LoadStockCheckDetails(DbHelper dbHelper, IHashObject bill, string dbTable)
		{
			string sql = string.Empty;

			// ifwx must convert to Int16; the ktypeid parameter is only added when it equals 1.
			if (Convert.ToInt16(bill["ifwx"]) == 1)
			{
				dbHelper.AddParameter("@ktypeid", bill["ktypeid"]);
			}

			dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
			dbHelper.AddParameter("@ifwx", Convert.ToInt16(bill["ifwx"]));
			dbHelper.AddParameter("@billnumberid", bill["billnumberid"]);

			IHashObjectList list;
			// Details are scoped to the current user through the OperatorId parameter.
			list = dbHelper.ProcedureSelect("Web_LoadStockCheckDetails");
			bill["details"] = list;
		}
		/// <summary>
		/// 加载调价单据明细 
		/// </summary>
		public static void LoadAdvantageBillDetails(DbHelper dbHelper, IHashObject bill)
		{
			string sql = "Select * from vWeb_AdvantageBill where BillNumberID=@billnumberid Order by ID";
			dbHelper.AddParameter("billnumberid", bill["billnumberid"]);

			IHashObjectList list = dbHelper.Select(sql);
			//替代不能修改的 数量/金额/单价
			for (int i = 0; i < list.Count; i++)
			{
				IHashObject temp = list[i];
				// Every row gains nqty and ntotal as copies of qty and total, so the original
				// columns stay in the row.
				temp["nqty"] = temp["qty"];
				temp["ntotal"] = temp["total"];
			}

			bill["details"] = list;
		}

		/// <summary>
		/// 加载价格保护单据明细 
		/// </summary>
		public static void LoadPriceProtectBillDetails(DbHelper dbHelper, IHashObject bill)
		{
			string sql = "Select * from vWeb_PriceProtectBill where BillNumberID=@billnumberid Order by ID";
			dbHelper.AddParameter("billnumberid", bill["billnumberid"]);

			IHashObjectList list = dbHelper.Select(sql);

			bill["details"] = list;
		}

		/// <summary>
		/// 加载组装单据明细
		/// </summary>
		public static void LoadProduceModelDetails(DbHelper dbHelper, IHashObject bill, string dbTable)
		{
			// dbTable is concatenated into the SQL, so it must be a plain identifier: a letter or
			// underscore, then letters, digits or underscores. "ProduceModel_1" passes, while
			// "dbo.X" or a null name throws ArgumentException.
			if (!Regex.IsMatch(dbTable ?? string.Empty, @"^[A-Za-z_][A-Za-z0-9_]*$"))
				throw new ArgumentException("Invalid table name.", "dbTable");

			// kcqty sums goodsstocks quantity over the stores F_GetManDetailKType returns for the
			// user, falling back to 0. xqqty and kcyqty are constant zero columns.
			string sql = @"SELECT a.ptypeid as typeid, p.usercode, p.fullname,u.fullname as unit, a.qty,kcqty = (select isnull(sum(qty),0) from goodsstocks where ptypeid = a.ptypeid and ktypeid in (select typeid from F_GetManDetailKType(@userid))),0 as xqqty,0 as kcyqty
                            FROM " + dbTable + @" a inner join ptype p on a.ptypeid = p.typeid left join ptype_units u on u.UnitsId = p.ProduceUnitId WHERE producemodelid=@billnumberid order by a.id";

			dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
			dbHelper.AddParameter("userid", UserInfo.UserID);

			IHashObjectList list = dbHelper.Select(sql);

			bill["details"] = list;
		}

		/// <summary>
		/// Requires bill["details"] to be a loaded IList of IHashObject rows. It runs one OrderBill
		/// query per row and leaves rows with no matching order without nocompleteqty.
		/// </summary>
		public static void LoadNoCompleteQty(DbHelper dbHelper, IHashObject bill)
		{
			string sql = "SELECT ReachQty,WaitQty,qty FROM OrderBill WHERE OrderID = @OrderID";

			IList list = (IList)bill["details"];
			for (int i = 0; i < list.Count; i++)
			{
				IHashObject row = (IHashObject)list[i];
				string orderId = row.GetValue<string>("orderid");
				// The parameter is re-added on each iteration because each row issues its own
				// select.
				dbHelper.AddParameter("OrderID", orderId);
				IHashObjectList listOrder = dbHelper.Select(sql);

				if (listOrder == null || listOrder.Count == 0)
					continue;

				IHashObject rowCount = listOrder[0];
				// The outstanding quantity is ordered minus reached, e.g. qty 10 and reachqty 4
				// give 6.
				row["nocompleteqty"] = Convert.ToDecimal(rowCount["qty"]) -
						Convert.ToDecimal(rowCount["reachqty"]);
			}
		}
		/// <summary>
		/// 采购单 销售单 明细查询
		/// </summary>
		public static void LoadBuySaleBillDetails(DbHelper dbHelper, IHashObject bill, string tableName, string chrQueryType)
		{
			dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
			dbHelper.AddParameter("@chvTableName", tableName);
			dbHelper.AddParameter("@chrQueryType", chrQueryType);
			// The shared Web_StatDraftQuery procedure is driven by table name and query type; each
			// DataRow is converted to a hash row before reshaping.
			DataTable dt = dbHelper.ExecuteProcedure("Web_StatDraftQuery");

			IHashObjectList list = new HashObjectList();
			foreach (DataRow item in dt.Rows)
			{
				IHashObject row = ConvertHashFromRow(item);

				// For query type "3", total takes saletotal and the previous total moves to
				// discounttotal, so the temp variable is needed to keep it.
				if (chrQueryType == "3")
				{
					object tmpValue = row["total"];
					row["total"] = row["saletotal"];
					row["discounttotal"] = tmpValue;
				}

				row["base"] = row["billcomment"];
				// The cast needs serial to be a string or null. A non-empty value loses its first
				// and last character, e.g. a five-character value keeps characters 1 to 3, so it
				// must be at least two characters long.
				string serial = (string)row["serial"];
				if (String.IsNullOrEmpty(serial))
				{
					row["serial"] = "";
				}
				else
				{
					string strSerial = row["serial"] as string;
					row["serial"] = strSerial.Substring(1, strSerial.Length - 2);
				}
				row["isunittwo"] = row["isunit2"];
				row["unitone"] = row["unit1"];
				row["unittwo"] = row["unit2"];
				// Only the two return bill types copy oldbillid into oldbillnumberid.
				if (Convert.ToInt32(bill["billtype"]) == (int)TableType.Type_CBackBuyBill || Convert.ToInt32(bill["billtype"]) == (int)TableType.Type_SBackSaleBill)
				{
					row["oldbillnumberid"] = row["oldbillid"];
				}

				//计价价格等于成本价
				row["goodsnumberprice"] = row["goodscostprice"];

				//如果不是按售价核算，销售单的成本价不带开单时的实际成本价
				if (SysData.Costing != 3 && (Convert.ToInt32(bill["billtype"]) == (int)TableType.Type_SSaleBill
					|| Convert.ToInt32(bill["billtype"]) == (int)TableType.Type_YSaleBill))
				{
					// This runs after the copy above, so it overrides goodsnumberprice for these
					// sale bills.
					row["goodsnumberprice"] = 0;
				}

				//成本调价单：配件成本取成本价
				if (Convert.ToInt32(bill["billtype"]) == (int)TableType.Type_CostAdjust)
				{
					row["costprice"] = row["goodscostprice"];

					ConvertUnits(row, row);
					_CalcCostTotal(row, row);
				}

				//分摊费用
				row["sharefee"] = row.GetValue<decimal>("sharefee", 0);

				if (tableName == "MoveBjBill" || tableName == "STypeMoveBill")
					row["msaleprice"] = row["mprice"];

				//微修单据不显示货位
				if (bill.GetValue<string>("ifwx") == "1")
				{
					row["cargofullname"] = "";
				}
				// ChangeAssistantUnit is called after all fields above are set, just before the
				// row is added.
				ChangeAssistantUnit(row);
				list.Add(row);
			}
			bill["details"] = list;
		}

		/// <summary>
		/// 转换单位数量
		/// </summary>
		private static void ConvertUnits(IHashObject _newdata, IHashObject _data)
		{
			// Nothing changes unless isunit2 is 1 and unitrate is nonzero. isunit2 is read from
			// _data while price and rate come from _newdata; the only caller here passes the same
			// row for both.
			if (_data.GetValue<int>("isunit2") != 1 || _newdata.GetValue<decimal>("unitrate") == 0)
				return;
			//成本价	
			_newdata["costprice"] = _newdata.GetValue<decimal>("costprice") * _newdata.GetValue<decimal>("unitrate");
		}
		//计算总成本价
		internal static void _CalcCostTotal(IHashObject _newdata, IHashObject _data)
		{
			// Convert.ToString turns null into "", so a missing or null costprice or qty yields
			// costtotal 0; otherwise costtotal is costprice times qty.
			if (_newdata.ContainsKey("costprice") && _newdata.ContainsKey("qty") && !String.IsNullOrEmpty(Convert.ToString(_newdata["costprice"])) && !String.IsNullOrEmpty(Convert.ToString(_newdata["qty"])))
			{
				_newdata["costtotal"] = _newdata.GetValue<decimal>("costprice", 0) * _newdata.GetValue<decimal>("qty", 0);
			}
			else
				_newdata["costtotal"] = 0;
		}

		/// <summary>
		/// 查询配件修理入单 配件修理领料单 明细
		/// </summary>
		public static void LoadQP_BillRiDetail(DbHelper dbHelper, IHashObject bill)
		{
			dbHelper.AddParameter("BillNumberId", bill["billnumberid"]);
			string funcName = "";
			// billtype is compared as a string against each enum's integer value to pick the
			// procedure.
			string TypeBill = bill.GetValue<string>("billtype");

			if (TypeBill == ((int)TableType.Type_QP_YiJianTuiHuo).ToString())
			{
				funcName = "QP_GP_SelectIntBillRIDetail";
			}
			else if (TypeBill == ((int)TableType.Type_QP_XiuLiLingLiao).ToString())
			{
				funcName = "QP_GP_SelectRepairFirstBillRIDetail";
				// Only the repair-requisition type sends an Insurance parameter, defaulting to "".
				dbHelper.AddParameter("@Insurance", bill.GetValue<string>("insurance", ""));
			}
			else if (TypeBill == ((int)TableType.Type_QP_WeiXiuRuKu).ToString())
			{
				//配件修理入库单
				funcName = "QP_SelectThreePacetsRepairItemDetail";
			}
			IHashObjectList list = dbHelper.ProcedureSelect(funcName);
			for (int i = 0; i < list.Count; i++)
			{
				// Each row's nocostlimit is the inverse of the LIMIT_CHECKCOSTPRICE flag.
				list[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
			}
			bill["detailsri"] = list;
		}
		/// <summary>
		/// 配件修理入单 配件修理领料单 配件修理单-明细
		/// </summary>
		public static void LoadQP_BillPTypeDetail(DbHelper dbHelper, IHashObject bill)
		{
			dbHelper.AddParameter("BillNumberId", bill["billnumberid"]);
			string funcName = "";
			string TypeBill = bill.GetValue<string>("billtype");
			if (TypeBill == ((int)TableType.Type_QP_YiJianTuiHuo).ToString())
			{
				funcName = "QP_GP_SelectIntBillPTypeDetail";
			}
			else if (TypeBill == ((int)TableType.Type_QP_XiuLiLingLiao).ToString() || TypeBill == ((int)TableType.Type_QP_NewRepairPQuote).ToString())
			{
				funcName = "QP_GP_SelectRepairFirstBillPDetail";
				dbHelper.AddParameter("@Insurance", bill.GetValue<string>("insurance", ""));
			}
			else if (TypeBill == ((int)TableType.Type_QP_WeiXiuRuKu).ToString())
			{
				//配件修理入库单
				funcName = "QP_SelectThreePacetsPTypeDetail";
			}
			IHashObjectList list = dbHelper.ProcedureSelect(funcName);

			//带出明细的仓库和货位
			if (TypeBill == ((int)TableType.Type_QP_YiJianTuiHuo).ToString())//零售单据
			{
				// For this type only, each row takes the store fields from the bill header, and
				// the cargo space is queried once per row with the header's ktypeid.
				foreach (IHashObject items in list)
				{
					items["cargospace"] = QueryPtypeCargoSpace(dbHelper,bill.GetValue<string>("ktypeid"),items.GetValue<string>("typeid"));
					items["kfullname"] = bill.GetValue<string>("kfullname");
					items["kusercode"] = bill.GetValue<string>("kusercode");
					items["ktypeid"] = bill.GetValue<string>("ktypeid");
				}
			}
			bill["detailsout"] = list;
		}
		/// <summary>
		/// QP_回收维修领用单_明细
		/// </summary>
		public static void LoadRecycleBillDetails(DbHelper dbHelper, IHashObject bill)
		{
			// Same shared procedure as the purchase and sale loader, with fixed table
			// QP_RecycleBill and query type 5. The picking, other in/out and serial loaders use
			// types 8, 10 and 12.
			dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
			dbHelper.AddParameter("@chvTableName", "QP_RecycleBill");
			dbHelper.AddParameter("@chrQueryType", "5");
			IHashObjectList list = dbHelper.ProcedureSelect("Web_StatDraftQuery");
			bill["details"] = list;
		}
		/// <summary>
		/// QP_配件拣货单_明细
		/// </summary>
		public static void LoadPickingBill(DbHelper dbHelper, IHashObject bill)
		{
			dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
			dbHelper.AddParameter("@chvTableName", "QP_PickingBill");
			dbHelper.AddParameter("@chrQueryType", "8");
			IHashObjectList list = dbHelper.ProcedureSelect("Web_StatDraftQuery");
			bill["details"] = list;
		}
		/// <summary>
		/// 加载其他出入库单据
		/// </summary>
		/// <param name="dbHelper"></param>
		/// <param name="bill"></param>
		public static void LoadOtherOutBill(DbHelper dbHelper, IHashObject bill)
		{
			dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
			dbHelper.AddParameter("@chvTableName", "OtherInOutBill");
			dbHelper.AddParameter("@chrQueryType", "10");
			IHashObjectList list = dbHelper.ProcedureSelect("Web_StatDraftQuery");
			//切换单位时的必须字段

			IHashObject temp = null;
			// For each row, a fresh temp object is filled with derived fields and then copied onto
			// the row by CopyTo, so the list itself is stored unchanged in identity.
			foreach (IHashObject item in list)
			{
				temp = new HashObject();
				// A missing or "0" nunitid clears nqty and unitrate.
				if (item.GetValue<string>("nunitid", "0") == "0")
				{
					temp["nqty"] = null;
					temp["unitrate"] = null;
				}
				temp["unitone"] = item["unit1"];
				temp["unittwo"] = item["unit2"];
				temp["isunittwo"] = item["isunit2"];
				// curmsaleprice and nsaletotal mirror mprice and total.
				temp["curmsaleprice"] = item["mprice"];
				temp["nsaletotal"] = item["total"];
				//序列号
				string serial = (string)item["serial"];
				if (String.IsNullOrEmpty(serial))
				{
					temp["serial"] = "";
				}
				else
				{
					string strSerial = item["serial"] as string;
					temp["serial"] = strSerial.Substring(1, strSerial.Length - 2);
				}
				ChangeAssistantUnit(temp);
				temp.CopyTo(item);
			}
			bill["details"] = list;
		}
		/// <summary>
		/// 加载其他出入库单据
		/// </summary>
		/// <param name="dbHelper"></param>
        /// <param name="bill"></param>
		public static void LoadOtherInBill(DbHelper dbHelper, IHashObject bill)
		{
			dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
			dbHelper.AddParameter("@chvTableName", "OtherInOutBill");
			dbHelper.AddParameter("@chrQueryType", "10");
			IHashObjectList list = dbHelper.ProcedureSelect("Web_StatDraftQuery");
			// Rows are copied into new objects collected in ret; the procedure's list is not
			// stored.
			HashObjectList ret = new HashObjectList();
			for (int i = 0; i < list.Count; i++)
			{
				IHashObject temp = new HashObject();
				IHashObject item = list[i];
				item.CopyTo(temp);
				if (item.GetValue<int>("isunit2") == 1 && item.GetValue<decimal>("unitrate") != 0)
				{
					// Unit-2 prices are divided by unitrate, e.g. price 24 with unitrate 12
					// becomes 2; a zero rate leaves the price as is.
					temp["price"] = item.GetValue<decimal>("price") / item.GetValue<decimal>("unitrate");
				}
				//序列号
				string serial = (string)item["serial"];
				if (String.IsNullOrEmpty(serial))
				{
					temp["serial"] = "";
				}
				else
				{
					string strSerial = item["serial"] as string;
					temp["serial"] = strSerial.Substring(1, strSerial.Length - 2);
				}
				temp["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
				ret.Add(temp);
			}
			bill["details"] = ret;
		}
		/// <summary>
		/// 获取保险公司收款的单据数据
		/// </summary>
		public static void LoadShareFee(DbHelper dbHelper, IHashObject bill)
		{
			dbHelper.AddParameter("@BillNumberID", bill["billnumberid"]);
			// The result goes to "detailsin", while LoadShareSource below fills "detailsout" and
			// also passes billtype.
			IHashObjectList list = dbHelper.ProcedureSelect("Web_LoadShareFeeBill");

			bill["detailsin"] = list;
		}
		/// <summary>
		/// 获取分摊来源
		/// </summary>
		public static void LoadShareSource(DbHelper dbHelper, IHashObject bill)
		{
			dbHelper.AddParameter("@BillNumberID", bill["billnumberid"]);
			dbHelper.AddParameter("@billtype", bill["billtype"]);

			IHashObjectList list = dbHelper.ProcedureSelect("Web_LoadShareSourceBill");

			bill["detailsout"] = list;
		}
		/// <summary>
		/// Maps a serial state code to its display label. The dictionary is rebuilt on each call.
		/// Unlisted codes such as 12 or 17 return null, because TryGetValue resets res to null on a
		/// miss.
		/// </summary>
		public static string getstate(int str)
		{
			var state = new Dictionary<int, string>()
			{
				{ 1, "■库存中" },
				{ 2, "★已销售" },
				{ 3, "◎ 已退货" },
				{ 4, "● 已报损" },
				{ 5, "○ 已赠送" },
				{ 6, "已返修" },
				{ 7, "受托代销库存中" },
				{ 8, "受托代销已退货" },
				{ 9, "受托代销已销售" },
				{ 10, "受托代销已报损" },
				{ 11, "受托代销已赠送" },
				{ 13, "委托代销已发货" },
				{ 14, "委托代销已结算" },
				{ 15, "已拆装出库" },
				{ 16, "受托代销已拆装出库" },
				{ 21, "已换货出库" },
				{ 22, "受托代销已换货出库" },
				{ 25, "维修库存中" },
				{ 26, "维修出库" },
				{ 27, "已取件" },
                { 28, "换机出库" },
                { 29, "送修出库" },
                { 30, "分支机构调拨出库" },
                { 31, "已其他出库" }
				};

			string res = "";
			state.TryGetValue(str, out res);
			return res;

		}
		//序列号调整调出单查询
		public static void LoadSerialEdiBillDetails(DbHelper dbHelper, IHashObject bill)
		{
			dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
			dbHelper.AddParameter("@chvTableName", "serialadjustbill");
			dbHelper.AddParameter("@chrQueryType", "12");
			IHashObjectList data = dbHelper.ProcedureSelect("Web_StatDraftQuery");
			for (int i = 0, J = data.Count; i < J; i++)
			{
				//新序列号处理
				string reserial = data[i]["oldserial"] as string;
				string newserial = data[i]["newserial"] as string;
				data[i]["newserial"] = String.IsNullOrEmpty(newserial) ? "" : newserial.Substring(1, newserial.Length - 2);
				data[i]["serial"] = String.IsNullOrEmpty(reserial) ? "" : reserial.Substring(1, reserial.Length - 2);

                data[i]["serialsel"] = String.IsNullOrEmpty(reserial) ? "" : reserial.Substring(1, reserial.Length - 2);

				// A null state gives "", otherwise the value must convert to Int32 for the lookup.
				data[i]["nstate"] = data[i]["state"] == null ? "" : getstate(Convert.ToInt32(data[i]["state"]));
				//入库日期
				data[i]["inktypetime"] = string.IsNullOrEmpty(data[i]["inktypetime"].ToString()) || data[i]["inktypetime"].ToString().Contains("9999") ? "" :
					((DateTime)data[i]["inktypetime"]).ToString("yyyy-MM-dd");
				//销售日期
				data[i]["outktypetime"] = string.IsNullOrEmpty(data[i]["outktypetime"].ToString()) || data[i]["outktypetime"].ToString().Contains("9999") ? "" :
					((DateTime)data[i]["outktypetime"]).ToString("yyyy-MM-dd");
			}
			bill["details"] = data;
		}
	}
}

/*
 * Gathers bill helpers for the BillUtils partial class. They load price-query detail rows into a
 * bill, sum stock quantities per warehouse and product, and build produce-model detail and index
 * rows priced at warehouse cost. They also fill a default employee and bill code, and derive a
 * bill's state from flag columns. Rows come from DbHelper queries or stored procedures as
 * IHashObject values, which are reshaped and returned or written back into the bill hash. Methods
 * that take a caller's DbHelper add parameters to it that the next query consumes; the others
 * create and dispose their own helper.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using CarpaServer.Common;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public static partial class BillUtils
    {
        /// <summary>
        /// Runs Web_StatDraftQuery for the bill's billnumberid and copies each result row into a
        /// fresh hash, renaming some columns on the way, then replaces bill["details"] with the new
        /// list. No rows gives an empty details list.
        /// </summary>
        internal static void LoadPriceQueryResponseBillDetails(DbHelper dbHelper, IHashObject bill, string tableName, string chrQueryType)
        {
            dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
            dbHelper.AddParameter("@chvTableName", tableName);
            dbHelper.AddParameter("@chrQueryType", chrQueryType);
            IHashObjectList billListTmp = dbHelper.ProcedureSelect("Web_StatDraftQuery");
            HashObjectList itemlist = new HashObjectList();
            for (int i = 0; i < billListTmp.Count; i++)
            {
                IHashObject hash = new HashObject();
                IHashObject row = billListTmp[i];     
                hash["typeid"] =  row["typeid"];
                hash["usercode"] =  row["usercode"];
                hash["customercode"] =  row["customercode"];
                hash["fullname"] =  row["fullname"];
                hash["unit"] =  row["unit"];
                hash["unitid"] =  row["unitid"]; 
                hash["entrycode"] =  row["entrycode"];
                hash["standard"] =  row["standard"];
                hash["type"] =  row["type"];
                hash["area"] =  row["area"];
                hash["qty"] =  row["qty"];
                hash["price"] = row["price"];
                // Renames cross over: the hash's total takes saletotal while discounttotal takes
                // the row's total, and base takes comment.
                hash["total"] = row["saletotal"];
                hash["tax"] =  row["tax"];
                hash["taxprice"] =  row["taxprice"];
                hash["taxtotal"] =  row["taxtotal"];
                hash["discount"] =  row["discount"];
                hash["discountprice"] =  row["discountprice"];
                hash["discounttotal"] =  row["total"];
                hash["base"] = row["comment"];               
                hash["isunittwo"] =  row["isunit2"];
                hash["unitone"] =  row["unit1"];
                hash["unittwo"] =  row["unit2"];
                hash["curmsaleprice"] =  row["curmsaleprice"];
                hash["mqty"] =  row["mqty"];
                hash["nsaleprice"] =  row["nsaleprice"];
                // nqty is blanked unless nunitid is empty or "0". With nunitid "5" it becomes "";
                // with "0" the row's nqty is kept. unitrate below follows the same rule.
                hash["nqty"] = !(row.GetValue<string>("nunitid", "") == string.Empty || row.GetValue<string>("nunitid", "") == "0") ? "" : row["nqty"]; 
                hash["curmdiscountprice"] =  row["curmdiscountprice"];
                hash["curmtaxprice"] =  row["curmtaxprice"];
                hash["ntaxmoney"] = row["ntaxmoney"];
                hash["ntaxtotal"] = row["ntaxtotal"];
                hash["taxmoney"] = row["taxmoney"];
                hash["munit"] =  row["munit"];
                hash["munitid"] = row["munitid"];
                hash["nunit"] =  row["nunit"];
                hash["nunitid"] = row["nunitid"];
                hash["nsaletotal"] = row["nsaletotal"];
                hash["ntotal"] =  row["ntotal"];
                hash["unitrate"] = !(row.GetValue<string>("nunitid", "") == string.Empty || row.GetValue<string>("nunitid", "") == "0") ? "" : row["unitrate"];
                hash["munitrate"] = row["munitrate"];          
                //开单代号 
                hash["itemid"] = row["itemid"];
                hash["itemname"] = row["itemname"];
                hash["customitemid"] = row["customitemid"];      
                hash["customitemfrom"] = row["customitemfrom"];
                hash["customitemname"] = row["customitemname"];
                hash["customitemrefid"] = row["customitemrefid"];
                //判断是否启用多属性
                hash["iscombined"] = row["iscombined"];
                hash["unitstype"] = row["unitstype"];
                hash["ndiscountprice"] = row["ndiscountprice"];
                hash["ntaxprice"] = row["ntaxprice"];
                hash["msaleprice"] = row["msaleprice"];
                hash["mdiscountprice"] = row["mdiscountprice"];
                hash["mtaxprice"] = row["mtaxprice"];                
                hash["ifusegoodsnum"] = row["ifusegoodsnum"];
                hash["id"] = row["id"];
                // Called only after every field is set, so it sees the complete row before it
                // joins the list.
                ChangeAssistantUnit(hash);
                itemlist.Add(hash);
            }
            bill["details"] = itemlist;
        }
        /// <summary>
        /// Returns 0 without querying when either id is null or empty. Otherwise isnull(sum(qty),0)
        /// makes a product with no stock rows in that warehouse read as 0 rather than null.
        /// </summary>
        public static decimal GetAccountQty(DbHelper dbHelper, string ktypeid, string ptypeid)
        {
            if (string.IsNullOrEmpty(ktypeid) || string.IsNullOrEmpty(ptypeid))
                return 0;
            decimal qty = 0;
            var sql = "SELECT isnull(sum(qty),0) as qty FROM goodsstocks WHERE ptypeid=@ptypeid AND ktypeid=@ktypeid";
            dbHelper.AddParameter("@ktypeid", ktypeid);
            dbHelper.AddParameter("@ptypeid", ptypeid);
            IHashObjectList hashlist = dbHelper.Select(sql);
            if (hashlist != null && hashlist.Count > 0)
            {
                qty = hashlist[0].GetValue<decimal>("qty");
            }
            return qty;
        }

        public static IHashObjectList GetAccountQty(DbHelper dbHelper, IList billList)
        {
            StringBuilder sbSql = new StringBuilder();

            for (int i = 0; i < billList.Count; i++)
            {
                var hash = (billList[i] as HashObject);
                sbSql.Append(string.Format("SELECT isnull(sum(qty),0) as qty FROM goodsstocks WHERE ptypeid=@ptypeid{0} AND ktypeid=@ktypeid{0} ", i));
                dbHelper.AddParameter("@ptypeid" + i, hash.GetValue<string>("typeid", string.Empty));
                dbHelper.AddParameter("@ktypeid" + i, hash.GetValue<string>("ktypeid", string.Empty));
                // The separator goes only between items, so the statement never ends with a
                // dangling UNION ALL.
                if (i != billList.Count -1)
                    sbSql.Append(" UNION ALL ");
            }
            IHashObjectList list = dbHelper.Select(sbSql.ToString());
            return list;
        }

        /// <summary>
        /// 组装 分类模型 明细 加工单到时很有用
        /// </summary>
        public static IHashObjectList Get_ProduceModelBillDetail(IHashObject _params)
        {
            // Type "c" takes the warehouse from instock, anything else from outstock.
            // Get_ProduceModelIndex uses the opposite mapping, so detail and index rows for one
            // type draw on different warehouses.
            string sType = _params.GetValue<string>("type") == "c" ? "instock" : "outstock";
            var pms = new HashObject();
            pms["ktypeid"] = _params[sType];
            pms["num"] = _params["num"];
            pms["modelId"] = _params["producemodelid"];
            pms["OperatorID"] = UserInfo.UserID;
            // Passed as an empty string, so the procedure is not narrowed to a single product.
            pms["ptypeid"] = "";

            IHashObjectList list = AppUtilsFunction.ProcedureSelect("Web_ProduceModelBillDetail", pms);

            for (int i = 0; i < list.Count; i++)
            {
                list[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;//是否可编辑单价
                // A billnumberid of -1 marks the row as unsaved; GetBillState returns SateNull for
                // "-1" without querying.
                list[i]["billnumberid"] = -1;
                // The total is recomputed as price times qty whether or not the procedure returned
                // one, e.g. price 2.5 and qty 4 give 10. The branch either adds the key or
                // overwrites it.
                if (!list[i].ContainsKey("total"))
                    list[i].Add("total", Convert.ToDecimal(list[i]["price"]) * Convert.ToDecimal(list[i]["qty"]));
                else
                    list[i]["total"] = Convert.ToDecimal(list[i]["price"]) * Convert.ToDecimal(list[i]["qty"]);
            }

            return list;
        }

        /// <summary>
        /// 组装索引头信息 分类模型
        /// </summary>
        public static IHashObjectList Get_ProduceModelIndex(IHashObject _params)
        {
            // Picks outstock for type "c" and instock otherwise, the reverse of the detail rows.
            string sType = _params.GetValue<string>("type") == "c" ? "outstock" : "instock";
            IHashObject hash = new HashObject();
            hash["ktypeid"] = _params[sType];
            hash["OperatorID"] = UserInfo.UserID;
            hash["qty"] = _params["num"];
            // Copies the product fields and cost price into the hash. price then mirrors costprice
            // and total is costprice times num, e.g. 12.5 × 3 = 37.5.
            GetCostPrice(hash.GetValue<string>("ktypeid"), _params.GetValue<string>("ptypeid")).CopyTo(hash);
            hash["price"] = hash["costprice"];
            hash["billnumberid"] = -1;
            hash["total"] = Convert.ToDecimal(hash["costprice"]) * Convert.ToDecimal(_params["num"]);
            IHashObjectList list = new HashObjectList();
            list.Add(hash);
            return list;
        }

        /// <summary>
        /// 成本计算
        /// </summary>
        /// <param name="ktypeid">初始仓库</param>
        private static IHashObject GetCostPrice(string ktypeid, string ptyepid)
        {
            // Opens its own helper and reads the product's unit, custom-item and serial fields
            // plus its average cost in the given warehouse. Cost is SUM(Total)/SUM(QTY), with a
            // zero quantity turned into NULL so the division yields NULL and isNull gives 0. For
            // example, totals 100 and 50 over quantities 10 and 5 give 150/15 = 10.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
             
                dbHelper.AddParameter("@ptypeid", ptyepid);
                dbHelper.AddParameter("@ktypeid", ktypeid);
                string strSql = @" SELECT	p.typeId,
		                                p.UserCode,
		                                p.FullName,
                                        p.Unit1,
						                p.Unit2,
						                p.unitrate1,
						                p.entrycode,
						                p.standard,
						                p.type,
						                p.area,
						                p.serialcount,
						                p.validdays,
						                p.ifserial,
						                p.usefullifeday,
						                p.Unit1 as unitone,
						                p.Unit2 as unittwo,
					            		(SELECT TOP 1 FullName FROM PType_Units WHERE UnitsId=p.baseUnitId) AS unit,
						                p.baseUnitId AS unitid,
						                CASE WHEN p.UnitsType=0 THEN (SELECT TOP 1 FullName FROM PType_Units WHERE UnitsId=p.baseUnitId)
						                ELSE (SELECT TOP 1 FullName FROM PType_Units WHERE UnitsId=p.AssistantUnitId) END AS nunit,
						                CASE WHEN p.UnitsType=0 THEN p.baseUnitId ELSE p.AssistantUnitId END AS nunitid,
						                (SELECT TOP 1 rate FROM PType_Units_ext WHERE  IsDefaultUnit=1 AND PtypeID=p.typeId) AS rate,
						                CASE WHEN p.UnitsType=0 THEN 0 ELSE  (SELECT TOP 1 rate FROM PType_Units_ext WHERE  RateType=1 AND PtypeID=p.typeId) END AS unitrate,
                                        p.customitemid,
						                p.customitemfrom,
						                p.customitemname,
						                p.customitemrefid,
						                ''  as serial,
						                p.dwgno,
						                '0' as isunit2, 
                                        CAST(p.ifusegoodsnum AS INT) AS ifusegoodsnum,
		                                (SELECT isNull((SUM(g.Total) / CASE WHEN SUM(g.QTY) = 0 THEN NULL ELSE SUM(g.QTY) END ),0) as CostPrice
                                                            FROM GoodsStocks g
                                                           where KtypeId=@ktypeid AND PtypeId=p.typeId
                                        ) as CostPrice               
                                FROM ptype p
                                where p.typeid=@ptypeid ";
                IHashObject hash = dbHelper.SelectFirstRow(strSql);
                // SysData.Costing equal to 3 overrides the computed average with 0.
                hash["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;//是否可编辑单价
                if (SysData.Costing == 3)
                    hash["costprice"] = 0;
                return hash;
            }
        }
        /// <summary>
        /// Returns true without touching the database when the control is "分支机构编号" and
        /// SysData.IfSType is on. Every other case is decided by IfReGetBillCode with a short-lived
        /// helper.
        /// </summary>
        internal static bool BillIfReGetBillCode(int billtype, string contrlName)
        {
            if (contrlName == "分支机构编号" && SysData.IfSType)
                return true;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return IfReGetBillCode(dbHelper, billtype, contrlName);
            }
        }

        internal static void LoadBillFillEmployee(DbHelper dbHelper, IHashObject bill)
        {
            // The employee is filled only when UserConfig.BillEditEmployee is on, the current user
            // id is not "00001" and the bill has no etypeid yet. An existing etypeid is never
            // overwritten.
            if (UserConfig.BillEditEmployee && UserInfo.UserID != "00001" && string.IsNullOrEmpty(bill.GetValue<string>("etypeid")))
            {
                bill["etypeid"] = UserInfo.UserID;
                bill["efullname"] = UserInfo.UserName;
                bill["dfullname"] = UserInfo.DepartmentName;
                bill["dtypeid"] = UserInfo.DepartmentID;
                // The bill code is regenerated through the caller's helper only when the "经手人编号"
                // setting asks for it, after the employee and department fields are set.
                bool ifReGetBillCode = BillIfReGetBillCode(bill.GetValue<int>("billtype", 0), "经手人编号");
                if (ifReGetBillCode)
                {
                    bill["billcode"] = GetBillCode(dbHelper, bill);
                }
            }
        }

        public static CarpaServer.Common.BillState GetBillState(string billnumberid, int billtype)
        {
            // Null, empty or "-1" ids mean the bill was never saved, so no query is made.
            if (string.IsNullOrEmpty(billnumberid) || billnumberid.Equals("-1"))
                return BillState.SateNull;
            // 临时库存调拔单
            else if (billtype == 185)
                return BillIsUsing(billnumberid);

            // 采购订单
            else if (billtype == 184)
            {
                // For this type a using state takes precedence; the audit check runs only when
                // BillIsUsing returns SateNull.
                BillState orderusing = BillIsUsing(billnumberid);
                if (orderusing != BillState.SateNull) return orderusing;
                else return BillIsAuditing(billnumberid);
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@BillType", billtype);
                dbHelper.AddParameter("@BillNumberid", billnumberid);
                // Web_GetBillSign returns the flag row. When it returns nothing the method falls
                // through to SateNull.
                IHashObjectList list = dbHelper.ProcedureSelect("Web_GetBillSign");
                if (list.Count > 0)
                {
                    IHashObject hash = list[0];
                    // isorder switches between the four order states and the two posted-bill
                    // states; Auditing is checked for both kinds.
                    bool isorder = ReturnIsOrder(billtype);
                    Dictionary<BillState, bool> dicCheckState = new Dictionary<BillState, bool>{
                        {BillState.OrderEnd,isorder && IsOrderEnd(hash)},
                        {BillState.OrderDone,isorder && IsOrderDone(hash)},                           
                        {BillState.OrderBuildSale,isorder && IsCreateSaleOrder(hash)},
                        {BillState.OrderUsing,isorder && IsUsing(hash)},
                        {BillState.RedBill,!isorder && IsRedWord(hash)},
                        {BillState.PassVch,!isorder && IsPassVch(hash)},
                        {BillState.Auditing,IsAuditBill(hash)},
                    };
                    // Entries are enumerated in the order written in this freshly filled
                    // dictionary, and the first true one wins. A posted red bill matches both
                    // RedBill and PassVch, so RedBill must stay ahead of PassVch. An ended,
                    // audited order returns OrderEnd, not Auditing.
                    foreach (var kvp in dicCheckState)
                        if (kvp.Value) return kvp.Key;
                }
            }
            return BillState.SateNull;
        }
        /// <summary>
        /// The same test as IsPassVch plus redword equal to 2, which is why it must be checked
        /// before IsPassVch.
        /// </summary>
        private static bool IsRedWord(IHashObject hash)
        {
            return hash.GetValue<string>("ifcheck") == "t"
                && hash.GetValue<int>("draft") == 0
                && hash.GetValue<int>("redword") == 2;
        }
        private static bool IsPassVch(IHashObject hash)
        {
            return hash.GetValue<string>("ifcheck") == "t"
               && hash.GetValue<int>("draft") == 0;
        }
        private static bool IsAuditBill(IHashObject hash)
        {
            return hash.GetValue<int>("ifaudit") == 1;
        }
        private static bool IsOrderEnd(IHashObject hash)
        {
            return hash.GetValue<int>("billover") == 1;
        }
        /// <summary>
        /// Requires billover 0, so an order that IsOrderEnd accepts is never also reported as done.
        /// </summary>
        private static bool IsOrderDone(IHashObject hash)
        {
            return hash.GetValue<int>("billover") == 0 &&
                hash.GetValue<int>("orderstate") == 1;
        }
        private static bool IsCreateSaleOrder(IHashObject hash)
        {
            return hash.GetValue<int>("createsale") > 0;
        }
        private static bool IsUsing(IHashObject hash)
        {
            return hash.GetValue<int>("isusing") > 0;
        }

        /// <summary>
        /// Reads BillIndex flags left-joined to AuditingBill with BillIndexType 2; a bill with no
        /// audit row gets IfAudit -9. BillOver and OrderState are fixed at 0 so the row has the
        /// same columns as the order version, and FieldNameToLower makes the keys match the
        /// lowercase names the Is* predicates read.
        /// </summary>
        public static IHashObject ReturnBillIndexState(string billnumberid, int billtype)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.FieldNameToLower = true;
                dbHelper.AddParameter("@billId", billnumberid);
                dbHelper.AddParameter("@billtype", billtype);
                string strSql = "SELECT b.draft,b.ifcheck,b.RedWord, CAST( isNULL(a.IfAudit,'-9') as INT)  as IfAudit,";
                strSql += "  0 as  BillOver, 0 as OrderState ";
                strSql += " FROM BillIndex b  LEFT JOIN AuditingBill a ON b.BillNumberId=a.BillNumberID   AND a.BillIndexType=2 ";
                strSql += " WHERE b.BillNumberID=@billId AND b.billtype=@billtype";
                return dbHelper.SelectFirstRow(strSql);
            }
        }
        /// <summary>
        /// Order rows read OrderIndex and AuditingBill type 0. Constant draft 0, ifcheck 'f' and
        /// RedWord 0 keep the shape shared with the bill version and make IsPassVch and IsRedWord
        /// false.
        /// </summary>
        public static IHashObject ReturnOrderIndexState(string billnumberid, int billtype)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.FieldNameToLower = true;
                dbHelper.AddParameter("@billId", billnumberid);
                dbHelper.AddParameter("@billtype", billtype);
                string strSql = "SELECT  BillOver, OrderState, CAST( isNULL(a.IfAudit,'-9') as INT)  as IfAudit, ";
                strSql += "  0 as draft,'f' as ifcheck,0 as RedWord";
                strSql += " FROM OrderIndex b  LEFT JOIN AuditingBill a ON b.BillNumberId=a.BillNumberID AND a.BillIndexType=0 ";
                strSql += " WHERE b.BillNumberID=@billId AND b.billtype=@billtype";
                return dbHelper.SelectFirstRow(strSql);
            }
        }

        /// <summary>
        /// Checks the type's text against the list "300,301" via AppUtils.CheckExists.
        /// </summary>
        public static bool ReturnIsOrder(int billtype)
        {
            return AppUtils.CheckExists(billtype.ToString(), "300,301");
        }

    }
}

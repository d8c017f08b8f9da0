/*
 * Builds, loads and checks vehicle-repair bills (reception, rescue, insurance, warranty, tool and
 * invoice bills) as IHashObject dictionaries for the client pages. Factory methods fill defaults
 * on a new bill from BillUtils.NewGoodsBill, and list methods return small lookup sets, often as
 * comma-joined "id=name" strings. Header loaders run a stored procedure or query for one
 * billnumberid and return the bill object. Detail loaders then take that bill, read its
 * billnumberid and billtype, and attach row lists under keys such as detailsri, detailsout or
 * details, sometimes with running totals. Most methods share the caller's DbHelper and add the
 * parameters each query needs just before that query runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Script;
using System.Data;
using System.Data.SqlClient;
using CarpaServer.Vch;

namespace CarpaServer.QP
{
    /// <summary>
    /// 虚拟单据类，提供虚拟结构数据。以后字段被修改时，不需要修改数据库，比SQL查询更方便
    /// 部分方法直接提供给JS调用
    /// </summary>
    [Galbenia.Web.Script.NeedLogin]
    public static class QPBillUtils
    {
        /// <summary>
        /// Bill type code compared as a string with bill["billtype"]. When it matches, the
        /// reception detail loaders call a different stored procedure and reset each row's
        /// billnumberid and insurance fields.
        /// </summary>
        private const string Billtype_PayInsur = "177";

        /// <summary>
        /// Creates a new reception registration bill. It starts from BillUtils.NewGoodsBill and
        /// then overwrites dates and client-side flags with defaults for a bill that has not been
        /// saved.
        /// </summary>
        public static IHashObject Qp_ReceptionRegBill(DbHelper dbHelper, int billType)
        {
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, billType);
            // ToShortDateString keeps only the date part in the current culture's short format, so
            // the time part is dropped.
            bill["bespokedate"] = DateTime.Now.ToShortDateString();  //预计提车分秒取00:00
            // Stored as a DateTime value, unlike the two date fields around it, which are strings.
            bill["receptiondate"] = DateTime.Now;//接车时间默认为系统新增时间
            // The date text is followed by an explicit midnight time, so the client receives a
            // full date-time string with zero hours, minutes and seconds.
            bill["completedate"] = DateTime.Now.ToShortDateString() + " 00:00:00";  //预交车分秒取00:00

            //其他应收付金额汇总
            bill["arapTotal"] = 0;
            bill["repairtype"] = 0;
            // imgpoint and selectedall are the keys that Qp_ReceptionBill_Pic and
            // Qp_ReceptionBill_Accessory fill when a saved bill is loaded. A new bill starts with
            // no picture points and without all items selected.
            bill["imgpoint"] = null;
            bill["selectedall"] = false;
            return bill;
        }

        /// <summary>
        /// Creates a new rescue bill. The current user is set as maker and in "checke",
        /// billnumberid is -1, and the start, reach and return dates are DateTime.Today, which is
        /// today's date at midnight.
        /// </summary>
        public static IHashObject Qp_SuccorBill(DbHelper dbHelper, int billType)
        {
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, billType);
            bill["billdate"] = AppUtils.GetCruDate();
            bill["makebill"] = UserInfo.UserName;
            bill["checke"]=UserInfo.UserName;
            bill["billtype"] = billType;
            // A billnumberid of -1 marks a bill that has no saved row yet. GetImgList makes the
            // same check and then matches attachments by billguid instead of by id.
            bill["billnumberid"] = -1;
            bill["startdate"] = System.DateTime.Today;
            bill["reachdate"] = System.DateTime.Today;
            bill["returndate"] = System.DateTime.Today;

            //获取收款方式
            bill["atypeid"]="0000100003";
            bill["afullname"] = "现    金";
            //获取默认的客户 供货商
            bill["bfullname"] = null;
            return bill;
        }

        /// <summary>
        /// 维修类型
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList QP_GetInPriceTypeList()
        {
            // Returns the charging standards with id renamed to standarsid. Rows flagged IfDefault
            // sort first because of the DESC order. The method opens and disposes its own
            // DbHelper, so the caller does not need a connection.
            IHashObjectList detail = null;

            string sql_str = "SELECT id AS standarsid,fullname,manhourrate "
                             + "FROM QP_ChargingStandards "
                             + "ORDER BY IfDefault DESC";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                detail = dbHelper.Select(sql_str);
            }
            return detail;
        }

        /// <summary>
        /// 救援类型列表
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList QP_GetSuccorTypeList()
        {
            // Returning from inside the using block still disposes the helper, and that happens
            // after Select has produced its list.
            string sql_str = "SELECT SuccorId ,FullName FROM QP_SuccorType ORDER BY SuccorId";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select(sql_str);
            }
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        /// <returns></returns>
        public static string QP_GetBUSTypeList()
        {
            // The first SELECT adds a row with an empty id and name, which gives the client list a
            // blank choice. ORDER BY sorts the whole combined result by fullname, and the empty
            // string sorts before non-empty names, so the blank row comes first. The rows are then
            // turned into "id=name" text.
            IHashObject detail = new HashObject();
            string strReturn = "";
            string sql_str = @"select '' as id ,'' as fullname union all SELECT fullname as id ,fullname FROM QP_OperationSort ORDER BY fullname";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable d = dbHelper.ExecuteSQL(sql_str);
                strReturn = DataTableToListString(d);
            }
            return strReturn;
        }

        /// <summary>
        /// 维修类型
        /// </summary>
        /// <returns>ListString</returns>
        public static string QP_GetRepairTypeList()
        {
            IHashObject detail = new HashObject();
            string strReturn = "";
            // Same shape as QP_GetBUSTypeList but reads QP_RepairMode. Plain UNION removes
            // duplicate rows, so a repair mode name that is stored twice appears only once in the
            // result.
            string sql_str = @"select '' as id ,'' as fullname union  SELECT fullname as id , fullname as fullname FROM QP_RepairMode ORDER BY fullname";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable d = dbHelper.ExecuteSQL(sql_str);
                strReturn = DataTableToListString(d);
            }
            return strReturn;
        }

        /// <summary>
        /// dt转换成以特定格式的字符串
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static string DataTableToListString(DataTable dt)
        {
            // Builds "id=fullname" pairs joined by commas, in row order. For rows ("","") and
            // ("A","A") the result is "=,A=A". An empty table gives an empty string.
            string strReturn = "";
            foreach (DataRow dr in dt.Rows)
            {
                // The separator is decided by checking whether the accumulated text is empty.
                // Every row adds at least "=", so the text is never empty after the first row.
                if (strReturn != "")
                {
                    strReturn += ("," + dr["id"].ToString() + "=" + dr["fullname"].ToString());
                }
                else
                {
                    strReturn += (dr["id"].ToString() + "=" + dr["fullname"].ToString());
                }
            }
            return strReturn;
        }

        /// <summary>
        /// 修理进度
        /// </summary>
        /// <returns></returns>
        internal static string QP_GetRepairProcess()
        {
            // Fixed code=label list in the same comma and equals-sign format that
            // DataTableToListString produces, so the client can parse both the same way.
            return "0=空,1=未派工,2=正在修理,3=修理完毕,4=停工";
        }

        /// <summary>
        /// 取得修理项目明细，工时是否保险给预加载 (检验工时)
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void QP_ReceptionRegRIDetail(DbHelper dbHelper, IHashObject bill)
        {
            // Loads the repair-item rows of a reception bill. The procedure is chosen by bill
            // type, every row gets a nocostlimit flag, the manhourexpense of rows with insurance 0
            // is added into manhourtotal, and the list is stored under detailsri. The BillNumberId
            // parameter is added before the procedure call that uses it.
            dbHelper.AddParameter("BillNumberId", bill["billnumberid"]);
            // billtype is read as a string so it can be compared with the string constant
            // Billtype_PayInsur.
            string billtype = bill.GetValue<string>("billtype");
            IHashObjectList list = dbHelper.ProcedureSelect(ReceptionRegRIWithProceName(billtype));
            decimal manhourtotal = 0;
            for (int i = 0; i < list.Count; i++)
            {
                // For the Billtype_PayInsur type each row is reset to billnumberid -1 and
                // insurance 0. As a result every such row passes the insurance check below and
                // counts toward the total.
                if (billtype == Billtype_PayInsur)
                {
                    list[i]["billnumberid"] = -1;
                    list[i]["insurance"] = 0;
                }
                // nocostlimit is the opposite of Limit.LIMIT_CHECKCOSTPRICE and is written with
                // the same value on every row.
                list[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
                // Only rows with insurance 0 are summed. For example, rows (insurance 0, 100), (1,
                // 50) and (0, 30) give a manhourtotal of 130.
                if (list[i].GetValue<decimal>("insurance") == 0)
                {
                    manhourtotal += list[i].GetValue<decimal>("manhourexpense");
                }
            }
            bill["manhourtotal"] = manhourtotal;
            bill["detailsri"] = list;
        }

        /// <summary>
        /// 取得商检维修汇总结算 修理项目明细
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void QP_GetRepairBalanceBill_SelfRepairItems(DbHelper dbHelper, IHashObject bill)
        {
            // Same flow as QP_ReceptionRegRIDetail, but it always calls one fixed procedure and
            // never resets rows by bill type. The result and its uninsured labour total go into
            // the same detailsri and manhourtotal keys.
            dbHelper.AddParameter("BillNumberId", bill["billnumberid"]);
            string billtype = bill.GetValue<string>("billtype");
            IHashObjectList list = dbHelper.ProcedureSelect("Qp_Gp_RepairBalanceBill_SelfRepairItems");
            decimal manhourtotal = 0;
            for (int i = 0; i < list.Count; i++)
            {
                list[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
                if (list[i].GetValue<decimal>("insurance") == 0)
                {
                    manhourtotal += list[i].GetValue<decimal>("manhourexpense");
                }
            }
            bill["manhourtotal"] = manhourtotal;
            bill["detailsri"] = list;
        }

        /// <summary>
        /// 不同单据调用不同的存储过程名：保险单调用新的存储过程名
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        private static string ReceptionRegRIWithProceName(string billtype)
        {
            // Billtype_PayInsur maps to the insurance-bill procedure. Every other value, including
            // null, maps to the reception procedure.
            if (billtype == Billtype_PayInsur)
                return "QP_GP_SelectIntBillRIDetail";
            else
                return "QP_GP_ReceptionRegRIDetail";
        }

        /// <summary>
        /// 取得材料信息 (检验材料)
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void QP_RecpetionRegBillPTypeDetail(DbHelper dbHelper, IHashObject bill)
        {
            // Works like the repair-item loader, but for materials. It adds the "total" of rows
            // with insurance 0 into ptypemoneytotal and stores the rows under details. Rows of the
            // Billtype_PayInsur type are first reset so that all of them count.
            dbHelper.AddParameter("BillNumberId", bill["billnumberid"]);
            string billtype = bill.GetValue<string>("billtype");
            IHashObjectList list = dbHelper.ProcedureSelect(RecpetionRegBillPTypeWithProceName(billtype));
            decimal ptypemoneytotal = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (billtype == Billtype_PayInsur)
                {
                    list[i]["billnumberid"] = -1;
                    list[i]["insurance"] = 0;
                }
                if (list[i].GetValue<decimal>("insurance") == 0)
                {
                    // For example, rows with totals 80 (insurance 0) and 20 (insurance 1) give a
                    // ptypemoneytotal of 80.
                    ptypemoneytotal += list[i].GetValue<decimal>("total");//材料总费用 
                }
                list[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
            }
            bill["ptypemoneytotal"] = ptypemoneytotal;
            bill["details"] = list;
        }

        /// <summary>
        /// 不同单据获取材料信息的存储过程名
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        private static string RecpetionRegBillPTypeWithProceName(string billtype)
        {
            // Same split as ReceptionRegRIWithProceName: the Billtype_PayInsur type gets its own
            // procedure and every other type gets the reception one.
            if (billtype == Billtype_PayInsur)
                return "QP_GP_SelectIntBillPTypeDetail";
            else
                return "Qp_Gp_ReceptionRegPtypeDetail";
        }

        /// <summary>
        /// 取得报表打印信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="typeId">车辆类型ID</param>
        /// <returns></returns>
        internal static IHashObject GetAutoPrintInfo(DbHelper dbHelper, string typeId)
        {
            // Reads one vehicle row together with its type name. The left join keeps the vehicle
            // even when its type is missing, and then autotypename is null.
            string sql = @"select a.*,b.fullname as autotypename from QP_RepairAutoInfo a left join QP_RepairAutoType b on a.RepairAutoTypeID=b.typeid where a.typeid=@typeid";
            dbHelper.AddParameter("@typeid", typeId);
            IHashObjectList list = dbHelper.Select(sql);
            // Returns null when no vehicle row exists, so callers must check for null before using
            // the result.
            if (list.Count == 0)
                return null;
            IHashObject r = list[0];
            // Each date column is read as text and cut to its first 10 characters, the date part.
            // The sentinel default date is mapped to an empty string. Substring(0, 10) requires
            // each value to have at least 10 characters and throws otherwise.
            r["recorddate"] = r.GetValue<string>("recorddate").Substring(0, 10) == "1900-01-01" ? "" : r.GetValue<string>("recorddate").Substring(0, 10);
            r["firstmaintaindate"] = r.GetValue<string>("firstmaintaindate").Substring(0, 10) == "1900-01-01" ? "" : r.GetValue<string>("firstmaintaindate").Substring(0, 10);
            r["leavefactorydate"] = r.GetValue<string>("leavefactorydate").Substring(0, 10) == "1900-01-01" ? "" : r.GetValue<string>("leavefactorydate").Substring(0, 10);
            r["forcemaintaindate"] = r.GetValue<string>("forcemaintaindate").Substring(0, 10) == "1900-01-01" ? "" : r.GetValue<string>("forcemaintaindate").Substring(0, 10);
            return r;
        }

        /// <summary>
        /// 加载 配件信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void Qp_ReceptionBill_Accessory(DbHelper dbHelper, IHashObject bill)
        {
            // Reads the first accessory row of the bill. A null result from Select is replaced by
            // an empty list, so the Count check below still works.
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            IHashObjectList items = dbHelper.Select(@"SELECT TOP 1 items,otheraccessory FROM Qp_ReceptionBill_Accessory WHERE BillNumberId=@BillNumberId") ?? new HashObjectList();

            if (items.Count > 0)
            {
                // The stored items text is split on commas into a string array. selectedall
                // becomes true only when that array has exactly 27 entries.
                bill["items"] = items[0]["items"].ToString().Split(',');
                bill["otheraccessory"] = items[0]["otheraccessory"];
                // The "as" cast succeeds because bill["items"] was set to a string array on the
                // line above.
                bill["selectedall"]= (bill["items"] as string[]).Length == 27;
            }
        }

        /// <summary>
        /// 加载图片位置信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void Qp_ReceptionBill_Pic(DbHelper dbHelper, IHashObject bill)
        {
            // Copies the saved picture-point text into imgpoint. When no row exists, the current
            // imgpoint value is left as it was.
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            IHashObjectList items = dbHelper.Select(@"SELECT TOP 1 imgpoint FROM Qp_ReceptionBill_Pic WHERE BillNumberId=@BillNumberId") ?? new HashObjectList();

            if (items.Count > 0)
            {
                bill["imgpoint"] = items[0]["imgpoint"];
            }
        }

        /// <summary>
        /// 加载出险信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void Qp_ReceptionBill_Insurance(DbHelper dbHelper, IHashObject bill)
        {
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            // The aliases btypeid1 and bfullname1 stop the insurer columns from overwriting the
            // bill's own btypeid and bfullname when the row is copied into the bill.
            string sql = @"SELECT TOP 1 btypeid as btypeid1,b.fullname as bfullname1,accidentdate,accidentaddr,accidentreason 
                            FROM    Qp_ReceptionBill_Insurance i 
                                    LEFT JOIN btype  b ON i.btypeid=b.typeid
                            WHERE BillNumberId=@BillNumberId";
            IHashObjectList items = dbHelper.Select(sql) ?? new HashObjectList();

            if (items.Count > 0)
            {
                // accidentdate is passed through AppUtils.MaxDateTimeToEmpty with an empty
                // default. After that, CopyTo merges every column of the row into the bill.
                items[0]["accidentdate"] = AppUtils.MaxDateTimeToEmpty(items[0].GetValue<string>("accidentdate"), "");
                items[0].CopyTo(bill);
            }
        }

        /// <summary>
        /// 获取汽车型号类型（只取基础类型）
        /// </summary>
        /// <returns></returns>
        internal static object QP_GetAutoType()
        {
            // Selects only leaf types (sonnum = 0) and leaves out the root id. The DataTable is
            // returned as object, and it stays usable after the helper is disposed because a
            // DataTable holds its rows in memory.
            string sql_str = "select typeid ,fullname from QP_RepairAutoType where typeid<>'00000' and sonnum=0 order by typeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteSQL(sql_str);
                return dt;
            }
        }

        /// <summary>
        /// 获取 修理项目状态
        /// </summary>
        /// <returns></returns>
        internal static object QP_GetRepairItemsState()
        {
            // Fixed status list in code=label form, returned as object in the same format as the
            // other lookup strings.
            return "0=正常,1=保险,2=三包,3=返修,4=赠送";
        }

        /// <summary>
        /// 加载救援单头表信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberId"></param>
        public static IHashObject LoadQp_SuccorBillIndex(DbHelper dbHelper,int billnumberId)
        {

            // Loads a rescue bill header through a stored procedure. It returns null unless
            // exactly one row comes back, so both a missing bill and duplicate rows give null.
            // Selected fields are copied into a new object and mixed with user-configuration
            // defaults.
            dbHelper.AddParameter("@BillNumberId", billnumberId);
            IHashObjectList details = dbHelper.ProcedureSelect("QP_GP_SelectQp_SuccorBillIndex");
            if (details.Count != 1)
                return null;
            IHashObject data = details[0];
            IHashObject bill = new HashObject();
            bill["redword"] = data["redword"];
            bill["draft"] = data["draft"];
            bill["ifcheck"] =data["ifcheck"];
            bill["billtype"]=data["billtype"];

            // defaultqty stays null unless UserConfig.SaleBillNum is on, in which case it is the
            // decimal 1.
            bill["defaultqty"] = null;
            if (UserConfig.SaleBillNum) //是否开启默认数量
                bill["defaultqty"] = 1M;
            bill["billnumberid"] = data["billnumberid"];

            bill["checkindex"] = -1;
            bill["gridtype"] = UserConfig.Gridtype;
            bill["pricetrack"] = UserConfig.PriceTrack;
            // The grid type is compared as text through Convert.ToString, so a number 1 and a
            // string "1" match alike. Types "1" and "3" get a discount of 1. Type "2" and any
            // other value get UserConfig.ZekouValue.
            if (Convert.ToString(bill["gridtype"]) == "1")
            {
                bill["discount"] = 1;
            }
            else if (Convert.ToString(bill["gridtype"]) == "2")
            {
                bill["discount"] = UserConfig.ZekouValue;
            }
            else if (Convert.ToString(bill["gridtype"]) == "3")
            {
                bill["discount"] = 1;
            }
            else
            {
                bill["discount"] = UserConfig.ZekouValue;
            }
            bill["tax"] = data["tax"];

            bill["vipcardno"] = data["vipcardno"];
            bill["vipcardkl"] = data["vipcardkl"];
            bill["checke"] = data["checkman"];
            // billdetail is cast directly to string before BillUtils.GetAuditer reads it, so that
            // column must hold a string value.
            bill["checker"] = BillUtils.GetAuditer((string)data["billdetail"]);
            bill["billdate"] = data["billdate"];
            bill["billcode"] = data["billcode"];

            bill["etypeid"] = data["etypeid"];
            bill["efullname"] = data["efullname"];
            bill["dtypeid"] = data["dtypeid"];
            bill["dfullname"] = data["dfullname"];
            bill["btypeid"] = data["btypeid"];
            bill["bfullname"] = data["bfullname"];
            bill["ktypeid"] = data.GetValue<string>("ktypeid");
            bill["ktypeid2"] = data.GetValue<string>("ktypeid2");
            bill["kfullname"] = data.GetValue<string>("kfullname");
            bill["kfullname2"] = data.GetValue<string>("kfullname2");
            bill["alertday"] = data["alertday"];
            // An alertday of 0 or 9999 is treated as no alert and stored as null.
            if (Convert.ToDecimal(data["alertday"]) == 9999 || Convert.ToDecimal(data["alertday"]) == 0)
            {
                bill["alertday"] = null;
            }
            bill["explain"] = data["explain"];
            bill["comment"] = data["comment"];

            bill["atypeid"] = data["atypeid"];
            bill["afullname"] = data["atype"];
            // An empty or missing account id is stored as null.
            if (string.IsNullOrEmpty(Convert.ToString(data["atypeid"])))
            {
                bill["atypeid"] = null;
                bill["afullname"] = null;
            }
            bill["afullname"] = data["atype"];
            bill["waybillcode"] = data["waybillcode"];
            bill["goodsnumber"] = data["goodsnumber"];
            bill["packway"] = data["packway"];
            bill["tel"] = data["tel"];

            bill["totalmoney"] = data["totalmoney"];
            bill["totalinmoney"] = data["totalinmoney"];
            bill["preference"] = data["preferencemoney"];
            bill["ifwx"] = data["ifwx"];

            bill["totalqty"] = data["totalqty"];

            bill["cwcheck"] = data["cwcheck"];
            // GetValue with a default gives status 0 when the column is absent. Most text fields
            // below default to an empty string.
            bill["status"] = data.GetValue<int>("status", 0);
            bill["rafullname"] = data.GetValue<string>("rafullname");
            bill["ratypeid"] = data.GetValue<string>("ratypeid");
            /**维修结算单字段**/
            bill["operationsort"] = data.GetValue<string>("operationsort", ""); //业务类别
            bill["repairmode"] = data.GetValue<string>("repairmode", "");       //维修类别
            bill["mileage"] = data.GetValue<string>("mileage", "");//公里数
            bill["oil"] = data.GetValue<string>("oil", "");       //剩油
            //工时
            bill["inpricetype"] = 0;

            bill["manhourtotal"] = data.GetValue<decimal>("manhourtotal", 0.0M);           //工时总费用
            bill["manhourtax"] = data.GetValue<decimal>("manhourtax", 0.0M);     //工时税率
            bill["manhourtaxtotal"] = data.GetValue<decimal>("manhourtaxtotal", 0.0M); //工时总价
            // The labour tax is the taxed total minus the untaxed total, both read back from the
            // bill. For example, 113 minus 100 gives 13. Missing columns were already defaulted to
            // 0.
            bill["gstaxmoney"] = bill.GetValue<decimal>("manhourtaxtotal") - bill.GetValue<decimal>("manhourtotal"); //工时税金

            //配件
            bill["ptypetotal"] = data.GetValue<decimal>("ptypetotal", 0.0M);         //材料总费用
            bill["ptypetax"] = data.GetValue<decimal>("ptypetax", 0.0M);   //材料税金
            bill["ptypetaxtotal"] = data.GetValue<decimal>("ptypetaxtotal", 0.0M); //材料总价
            // Parts tax is computed the same way. For example, a ptypetaxtotal of 226 and a
            // ptypetotal of 200 give an mtaxmoney of 26.
            bill["mtaxmoney"] = bill.GetValue<decimal>("ptypetaxtotal") - bill.GetValue<decimal>("ptypetotal");//配件税金

            //索赔结算
            bill["epibolytotal"] = data.GetValue<decimal>("epibolytotal", 0.0M);      //代修费用－应收
            bill["othertotal"] = data.GetValue<decimal>("othertotal", 0.0M);       //其他费用－应收
            bill["epibolyitem"] = data.GetValue<string>("epibolyitem", "");          //代修费用－应收  描述
            bill["otheritem"] = data.GetValue<string>("otheritem", "");          //其他费用－应收  描述

            // This value replaces the 0 assigned earlier. Codes: 0 normal, 1 warranty standard, 2
            // three-guarantee standard. For invoicemode, 0 means separate and 1 means merged.
            bill["inpricetype"] = data.GetValue<int>("inpricetype", 0);   //工时标准   0  普通   1  质保标准  2 三包标准
            bill["invoicemode"] = data.GetValue<int>("invoicemode", 0);   //开票方式   0   分开   1 合并
            //发票修改
            bill["invoicecode"] = data.GetValue<string>("invoicecode", "");          //代修开票单位
            bill["sendperson"]= data.GetValue<string>("sendperson", ""); 

            //切换成查询列表中的明细表里的数据
            bill["completedate"] = data.GetValue<string>("completedate");           //预计完工时间
            bill["bespokedate"] = data.GetValue<string>("bespokedate");             //预计提车时间
            bill["receptiondate"] = data.GetValue<string>("receptiondate");         //接车时间
            bill["infactorydate"] = data.GetValue<string>("infactorydate");         //进厂时间
             

            bill["receptionid"] = data.GetValue<string>("receptionid");             //接待员ID
            bill["unitsatrap"] = data.GetValue<string>("unitsatrap");               //开票人ID
            bill["receptionname"] = data.GetValue<string>("receptionname");         //接待员编码
            bill["unitsatrapname"] = data.GetValue<string>("unitsatrapname");       //开票人编码

            bill["errdescription"] = data.GetValue<string>("errdescription");       //作业/故障/索赔描述
            bill["factcompletedate"] = data.GetValue<string>("factcompletedate");   //实际完工日期  
            bill["preferencereason"] = data.GetValue<string>("preferencereason");   //优惠原因
            bill["repairtype"] = data.GetValue<string>("repairtype");               //维修类型

            bill["infactorydate"] = data.GetValue<string>("infactorydate");             //进厂时间
            bill["intendingkickback"] = data.GetValue<string>("intendingkickback");    //交车时间
            bill["settlementkickback"] = data.GetValue<string>("settlementkickback");                //结算时间
            // This is the payable part of the subcontract cost, read without an explicit default,
            // unlike the receivable totals above.
            bill["epibolycosttotal"] = data.GetValue<decimal>("epibolycosttotal");  //代修费用－应付

            bill["linkperson"] = data.GetValue<string>("linkperson",""); //短信联系人  
            bill["linktel"] = data.GetValue<string>("linktel",""); //短信联系手机
            bill["servicecardno"] = data.GetValue<string>("servicecardno", "");//救援卡号

            // Fields specific to rescue bills: address, rescue type id and the start, reach and
            // return dates, with empty-text defaults.
            bill["succoraddr"] = data.GetValue<string>("succoraddr","");
            bill["succorid"] = data.GetValue<string>("succorid","");
            bill["startdate"] = data.GetValue<string>("startdate", "");
            bill["reachdate"] = data.GetValue<string>("reachdate", "");
            bill["returndate"] = data.GetValue<string>("returndate", "");
            bill["stypeid"] =data.GetValue<string>("stypeid");
            bill["sfullname"] = data.GetValue<string>("sfullname");
            bill["billstate"] = data.GetValue<string>("billstate");
            bill["repairbillid"] = data.GetValue<string>("repairbillid");
            bill["quickrepairbillid"] = data.GetValue<string>("quickrepairbillid");
            return bill;
        }

        /// <summary>
        /// 救援明细表  QP_SuccorBill_RepairItems 维修项目
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void QP_SuccorBillDetails_RepairItem(DbHelper dbHelper, IHashObject bill)
        {
            // Loads the repair items of a rescue bill. Inner joins to the repair-item and employee
            // tables drop any row whose item or employee is missing. The key is set only when rows
            // exist, so callers see the key missing rather than an empty list.
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            string sql = "select e.typeid as repairmantypeid,e.fullname as efullname,Q.checkhour as checkmanhour,Q.total as manhourexpense,"
                        + "* from Qp_SuccorBill_RepairItems Q "
                        + "inner Join QP_RepairItems R ON Q.RepairItemsTypeID = R.TypeID "
                        + "inner join Employee e on Q.Etypeid = e.typeid WHERE BillNumberId=@BillNumberId";
            IHashObjectList items = dbHelper.Select(sql) ?? new HashObjectList();

            if (items.Count > 0)
            {
                for (int i=0;i<items.Count;i++)
                {
                    // Every row gets the same nocostlimit flag, the opposite of
                    // Limit.LIMIT_CHECKCOSTPRICE.
                    items[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
                }
                bill["details_RepairItem"] = items;
            }
        }

        /// <summary>
        ///救援明细表  QP_SuccorBill_Ptype 配件详细
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void QP_SuccorBillDetails_PType(DbHelper dbHelper, IHashObject bill)
        {
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            //获取库存数
            string wherestr = "accountqty=isnull((select sum(qty) from GoodsStocks where ktypeid=Q.ktypeid and ptypeid=Q.ptypeid),0),";
            IHashObjectList items = dbHelper.Select("select e.typeid as repairmantypeid,s.fullname as kfullname,e.fullname as efullname," 
                                                     + wherestr + "* from Qp_SuccorBill_PType Q inner Join PType P ON Q.PTypeID = P.typeId " 
                                                     + "INNER JOIN Employee e ON E.TypeId = Q.ETypeId INNER JOIN Stock s ON S.typeid = Q.Ktypeid " 
                                                     + "WHERE BillNumberId=@BillNumberId") ?? new HashObjectList();
            // When no rows are found, details_PType is left unset.
            if (items.Count == 0) return;

            bill["details_PType"] = items;
        }

        /// <summary>
        ///救援明细表  QP_SuccorBill_HelpItems 救援收费（服务流水）
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void QP_SuccorBillDetails_HelpItem(DbHelper dbHelper, IHashObject bill)
        {
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            // Rescue charge lines are joined to their charge items to get the item name, and Total
            // is renamed succorchargetotal for the client.
            string sql = "SELECT  SS.SuccorChargeId,SS.Total as succorchargetotal,SS.comment,SC.fullname FROM Qp_SuccorBill_SuccorItems SS "
                            + "INNER JOIN Qp_SuccorChargeItems SC ON SS.SuccorChargeId = SC.SuccorChargeId WHERE BillNumberId=@BillNumberId";
            IHashObjectList items = dbHelper.Select(sql) ?? new HashObjectList();

            if (items.Count > 0)
            {
                bill["details_HelpItem"] = items;
            }
        }

        /// <summary>
        /// 取得维修结算明细 配件 (检验材料)
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void QP_GetRepairBalanceBill_Ptype(DbHelper dbHelper, IHashObject bill)
        {
            // Loads the parts for repair settlement. The discounttotal of rows with insurance 0 is
            // added into ptypetotal and the rows are stored under detailsout. For example,
            // discounttotals 90 (insurance 0) and 40 (insurance 1) give 90.
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            string billtype = bill["billtype"].ToString();
            IHashObjectList list = dbHelper.ProcedureSelect("Qp_Web_RepairBalanceBill_Ptype");
            decimal ptypetotal = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].GetValue<decimal>("insurance") == 0)
                {
                    ptypetotal += list[i].GetValue<decimal>("discounttotal");
                }
                list[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
            }
            bill["ptypetotal"] = ptypetotal;
            bill["detailsout"] = list;
        }

        /// <summary>
        /// 获取商检维修汇总结算材料 (检验材料) ,，保险特殊处理供货商
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void QP_GetRepairBalanceBill_SelfPtype(DbHelper dbHelper, IHashObject bill)
        {
            // Loads self-repair parts with no totals; only the nocostlimit flag is added before
            // the rows are stored under detailsout.
            dbHelper.AddParameter("BillNumberId", bill["billnumberid"]);
            IHashObjectList list = dbHelper.ProcedureSelect("Qp_Gp_RepairBalanceBill_SelfPtype");
            for (int i = 0; i < list.Count; i++)
            {
                list[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
            }
            bill["detailsout"] = list;
        }

        /// <summary>
        /// （生产单转保险单） 不同维修 项目加载保险单明细（接车单）
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void QP_InSuranceLoadItemsDetail(DbHelper dbHelper, IHashObject bill)
        {
            // billtype is passed along with BillNumberId, so the procedure can return different
            // rows for each bill type when a production bill becomes an insurance bill.
            dbHelper.AddParameter("BillNumberId", bill["billnumberid"]);
            dbHelper.AddParameter("billtype", bill["billtype"]);
            IHashObjectList list = dbHelper.ProcedureSelect("QP_GP_LoadRepairItems");
            for (int i = 0; i < list.Count; i++)
            {
                list[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
            }
            bill["detailsri"] = list;
        }

        /// <summary>
        /// （生产单转保险单） 不同维修 项目加载保险单明细 （接车单）
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void QP_InSuranceLoadPtypeDetail(DbHelper dbHelper, IHashObject bill)
        {
            // Parts counterpart of QP_InSuranceLoadItemsDetail, with the same two parameters,
            // stored under detailsout.
            dbHelper.AddParameter("BillNumberId", bill["billnumberid"]);
            dbHelper.AddParameter("billtype", bill["billtype"]);
            IHashObjectList list = dbHelper.ProcedureSelect("QP_GP_LoadRepairPtype");
            for (int i = 0; i < list.Count; i++)
            {
                list[i]["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
            }
            bill["detailsout"] = list;
        }
        /// <summary>
        /// 是否有取料单
        /// 大于0有
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        internal static bool CheckIfHavePickingBill(DbHelper dbHelper, string billnumberid)
        {
            // isnull makes the sum return one row holding 0 when there are no usage rows, so
            // list[0] always exists. The method returns true only when the summed quantity is
            // above 0.
            string sql = @"select isnull(sum(qty),0) as qty from Qp_ReceptionBill_FactUsePType where ReceptionBillNumberid=@billnumberid";
            dbHelper.AddParameter("@billnumberid", billnumberid);
            IHashObjectList list = dbHelper.Select(sql);
            if (list[0].GetValue<decimal>("qty",-1) > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 返回是否有领料单没提交
        /// True表示有,不能反结等操作
        /// False表示没有,可以反结等操作
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        internal static bool CheckHavePickingBillDraft(DbHelper dbHelper, string billnumberid)
        {
            // Returns true when at least one draft billindex row (draft = 1) belongs to a
            // car-repair bill whose QuickRepairbillId is the given id.
            string sql = @"select draft from billindex where billnumberid in(select billnumberid from Billindex_CarRepair where QuickRepairbillId=@billnumberid) and draft=1";
            dbHelper.AddParameter("@billnumberid", billnumberid);
            IHashObjectList list = dbHelper.Select(sql);
            if (list.Count > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        ///保险单头表
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberId"></param>
        public static IHashObject QP_LoadInsuranceBill(DbHelper dbHelper, int billnumberId)
        {

            // Unlike LoadQp_SuccorBillIndex, this returns the procedure's own row as the bill and
            // only adds checker to it. Exactly one row is required, otherwise the result is null.
            dbHelper.AddParameter("@BillNumberId", billnumberId);
            IHashObjectList details = dbHelper.ProcedureSelect("QP_Web_LoadInsuranceBill");
            if (details.Count != 1)
                return null;
            IHashObject bill = details[0];
            bill["checker"] = BillUtils.GetAuditer(bill.GetValue<string>("billdetail", ""));

            return bill;
        }

        /// <summary>
        ///三包单头表
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberId"></param>
        public static IHashObject QP_LoadThreePackestBill(DbHelper dbHelper,int billnumberId)
        {

            // Same flow as QP_LoadInsuranceBill, using the three-guarantee procedure.
            dbHelper.AddParameter("@BillNumberId", billnumberId);
            IHashObjectList details = dbHelper.ProcedureSelect("QP_Web_LoadThreePacketsBill");
            if (details.Count != 1)
                return null;
            IHashObject bill = details[0];
            bill["checker"] = BillUtils.GetAuditer(bill.GetValue<string>("billdetail", ""));

            return bill;
        }

        /// <summary>
        /// 保险修理项目
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void LoadQP_InsuranceBillRiDetail(DbHelper dbHelper, IHashObject bill)
        {
            // The insurance and three-guarantee detail loaders store the procedure rows as they
            // are. They add no nocostlimit flag and no totals, unlike the reception loaders.
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            IHashObjectList details = dbHelper.ProcedureSelect("QP_Web_LoadInsuranceRiDetail");
            bill["detailsri"] = details;
        }
        /// <summary>
        /// 保险材料
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void LoadQP_InsuranceBillPtypeDetail(DbHelper dbHelper, IHashObject bill)
        {
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            IHashObjectList details = dbHelper.ProcedureSelect("QP_Web_LoadInsurancePtypeDetail");
            bill["detailsout"] = details;
        }
        /// <summary>
        /// 三包维修项目
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void LoadQP_ThreePacketsBillRiDetail(DbHelper dbHelper, IHashObject bill)
        {
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            IHashObjectList details = dbHelper.ProcedureSelect("QP_Web_LoadThreePacketsRiDetail");           
            bill["detailsri"] = details;
        }
        /// <summary>
        /// 三包材料
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        public static void LoadQP_ThreePacketsBillPtypeDetail(DbHelper dbHelper, IHashObject bill)
        {
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            IHashObjectList details = dbHelper.ProcedureSelect("QP_Web_LoadThreePacketsPtypeDetail");
            bill["detailsout"] = details;
        }

        #region  领料出入库单（退料单）

        /// <summary>
        /// Loads a tool bill header by copying chosen columns into a new object. The etype, dtype
        /// and stype names go to the *fullname keys the client uses. The object is then passed to
        /// BillUtils.LoadBillFillEmployee with the same helper.
        /// </summary>
        public static IHashObject LoadToolBillIndex(DbHelper dbHelper, int billnumberId)
        {
            dbHelper.AddParameter("@BillNumberID", billnumberId);
            IHashObjectList details = dbHelper.ProcedureSelect("Web_ToolBillQuery");
            if (details.Count != 1)
                return null;
            IHashObject data = details[0];
            IHashObject ret = new HashObject();          
            ret["billtype"] = data["billtype"];
            ret["billnumberid"] = data["billnumberid"];
            ret["checkindex"] = -1;
            ret["checke"] = data["checkman"];
            ret["billdate"] = data["billdate"];
            ret["billcode"] = data["billcode"];
            ret["etypeid"] = data["etypeid"];
            ret["efullname"] = data["etype"];
            ret["dtypeid"] = data["dtypeid"];
            ret["dfullname"] = data["dtype"];
            ret["stypeid"] = data["stypeid"];
            ret["sfullname"] = data["stype"];
            ret["explain"] = data["explain"];
            ret["comment"] = data["comment"];
            ret["inouttype"] = data["inouttype"];
            BillUtils.LoadBillFillEmployee(dbHelper, ret);
            return ret;
        }

        public static void LoadToolBill(DbHelper dbHelper, IHashObject bill)
        {
            // For inouttype 1, the price on each row is set to null before the rows are stored.
            // For any other value, the rows are stored unchanged. int.Parse requires inouttype to
            // be present and numeric; LoadToolBillIndex copies it in.
            dbHelper.AddParameter("@BillNumberID",bill["billnumberid"]);
            IHashObjectList list = dbHelper.ProcedureSelect("Web_ToolDraftQuery");
            if (int.Parse(bill["inouttype"].ToString()) != 1)
            {
                bill["details"] = list;
            }
            else
            {
                //价格清空
                for (int i = 0; i < list.Count; i++)
                {
                    list[i]["price"] = null;
                }
                bill["details"] = list;
            }
        }
        #endregion

        /// <summary>
        /// 加载救援单头表信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        internal static IHashObject LoadSuccorBillIndex(DbHelper dbHelper, int billnumberId)
        {
            // Returns the procedure row itself after BillUtils.LoadBillFillEmployee has been given
            // it. Anything other than exactly one row gives null.
            dbHelper.AddParameter("@BillNumberID", billnumberId);
            IHashObjectList list = dbHelper.ProcedureSelect("Qp_Web_SuccorBillIndexQuery");
            if (list.Count != 1)
                return null;
            IHashObject bill = list[0];

            BillUtils.LoadBillFillEmployee(dbHelper, bill);

            return bill;
        }

        /// <summary>
        /// 加载救援单 之前把 加载救援单头表的信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        internal static void LoadSuccorBill(DbHelper dbHelper, IHashObject bill) {
            
        }

        /// 检查是否有单据记录
        /// 当维修接车单的状态为结算了不能反结算
        internal static bool GetReceptionRegBillIfJS(DbHelper dbHelper, int billnumberid)
        {
            //获取反结算校验
            string sql = "select billstate from billindex_carrepair where billnumberid=@billnumberid";
            // Returns true only when billstate equals 4. A missing row, or a null billstate read
            // with the default -1, gives false.
            dbHelper.AddParameter("@billnumberid", billnumberid);
            IHashObject list = dbHelper.SelectFirstRow(sql);
            if (list == null) return false;
            if (list.GetValue<int>("billstate",-1) != 4) return false; 
            return true;
        }

        public static IHashObjectList QueryGridSuccorItemInfo(DbHelper dbHelper, HashObject gridQueryInfo)
        {
            // The search text is wrapped in % for a LIKE match on FullName or PYCode.
            // info["fullname"] must be present, because ToString is called on it.
            dbHelper.AddParameter("@fullname", "%" + gridQueryInfo["fullname"].ToString() + "%");
            return dbHelper.Select("select * from Qp_SuccorChargeItems where FullName like @fullname or PYCode like @fullname");
        }

        /// <summary>
        /// 查找救援收费项目信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        internal static IHashObject GridQuerySuccorItemInfo(DbHelper dbHelper, HashObject info)
        {
            // Turns search text into one rescue charge item. No match gives null and one match
            // gives that row. With several matches, only the rows whose fullname or pycode equal
            // the text exactly are kept. For example, "tow" matching "tow" and "towing" keeps only
            // "tow". This exact check is C# string equality, while LIKE follows the database
            // collation.
            IHashObjectList list = QueryGridSuccorItemInfo(dbHelper,info);
            //无数据时返回null
            if (list.Count==0)
            {
                return null;
            }
            //返回单条数据的处理方式便于前台页面JS处理
            else if(list.Count==1)
            {
                return list[0];
            }
            else
            {
                
                HashObjectList usercode = new HashObjectList();
                for (int i = 0, j = list.Count; i < j; i++)
                {
                    IHashObject obj = list[i];
                    if (Convert.ToString(info["fullname"])==Convert.ToString(obj["fullname"]) ||Convert.ToString(info["fullname"])==Convert.ToString(obj["pycode"]))
                    {
                        usercode.Add(obj);
                    }
                }
                //返回单条数据的处理方式便于前台页面JS处理
                if (usercode.Count == 1)
                {
                    //对 编码/物料 赋值为 物料名称
                    usercode[0]["usercode"] = usercode[0]["fullname"];
                    // The single exact match is returned with usercode set to its fullname, so the
                    // client field shows the name.
                    return usercode[0];
                }
                else
                {
                    // When there are zero or several exact matches, a placeholder with "*" in
                    // usercode and fullname is returned instead of a row.
                    HashObject newList = new HashObject();
                    newList["usercode"] = "*";
                    newList["fullname"] = "*";
                    return newList;
                }
            }
        }

        #region 单据详细页面 开票信息
        internal static IHashObject InvoiceLoadWxBill(DbHelper dbHelper, string billnumberIds)
        {
           HashObject rs = new HashObject();
            // Only numeric ids pass ToIdList, because the id list is put straight into the IN
            // clause text.
            string ids = ToIdList(billnumberIds);
            // The other amounts of all the selected repair bills are summed, then already invoiced
            // totals are subtracted, with a floor of 0. For example, 500 plus 200 minus 300
            // invoiced gives 400, and if 800 had been invoiced the result would be 0.
            string sql = "SELECT ISNULL(SUM(EpibolyTotal),0)+ISNULL(SUM(OtherTotal),0) AS othermoney FROM dbo.Billindex_CarRepair WHERE BillNumberId IN("
                + ids + ")";
            IHashObjectList h = dbHelper.Select(sql);
            decimal othertotal = h[0].GetValue<decimal>("othermoney");

            sql = "SELECT ISNULL(SUM(total),0) AS invoicetotal FROM QP_InvoiceOtherTotalDetails WHERE mainbillnumberid IN("
                + ids + ")";
            h = dbHelper.Select(sql);

            rs["othermoney"] = othertotal - h[0].GetValue<decimal>("invoicetotal")>0? othertotal - h[0].GetValue<decimal>("invoicetotal"):0;
            return rs;
        }

        /// <summary>
        /// 只保留数字形式的单据ID
        /// </summary>
        /// <param name="billnumberIds"></param>
        /// <returns></returns>
        private static string ToIdList(string billnumberIds)
        {
            // Splits on commas, trims each part and keeps only what int.TryParse accepts,
            // rewritten in canonical form. For example, " 12, x,7 ,-3" becomes "12,7,-3". A null
            // input gives an empty string.
            List<string> ids = new List<string>();
            foreach (string id in (billnumberIds ?? "").Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                    ids.Add(value.ToString());
            }
            return string.Join(",", ids);
        }

        internal static void LoadWxFaPiaoDetails(DbHelper dbHelper, IHashObject bill)
        {
            // Loads invoice detail lines with part, source bill code and warehouse name. It adds
            // TotalTax as TaxTotal minus Total, a fixed discount of 1, and Comment exposed as
            // base. Rows are ordered by f.ID.
            string sql = "select f.*,p.unit1 as unit,1 AS discount, p.*,f.Comment AS base,(f.TaxTotal-f.Total) as TotalTax,b.billcode,s.FullName as ktypename "
                                + "from FaPiaoBill f "
                                + "left join billindex b on f.MainBillNumberID=b.billnumberid "
                                + "left join stock s on f.ktypeid=s.typeid "
                                + "left join ptype p on f.PTypeID=p.typeid "
                            + "where f.BillNumberID=@billnumberid order by f.ID";
             dbHelper.AddParameter("billnumberid",bill["billnumberid"]);
            IHashObjectList details = dbHelper.Select(sql);
            bill["details"]=details;

            sql = "SELECT a.*,a.taxtotal-a.total AS totaltax,a.RepairItemsTypeid as typeid, b.FullName,b.UserCode,c.BillCode FROM qp_invoicerepairitems a LEFT JOIN dbo.QP_RepairItems b ON a.RepairitemsTypeID=b.TypeID "
                                     + "LEFT JOIN dbo.BillIndex c ON a.MainBillNumberID=c.BillNumberId WHERE a.billnumberid=@billnumberid ORDER BY a.ID";
            // The billnumberid parameter is added again before this second query instead of being
            // reused from the first.
            dbHelper.AddParameter("billnumberid",bill["billnumberid"]);
             IHashObjectList detailsservice = dbHelper.Select(sql);
             bill["detailsservice"] = detailsservice;
        }
        #endregion

        #region 修理接车单 获取图片列表
        /// <summary>
        /// Lists the image attachments of a bill, each with a URL built from its ID. The method
        /// opens and disposes its own DbHelper.
        /// </summary>
        internal static System.Data.DataTable GetImgList(IHashObject _params)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billguid", _params["billguid"]);
                dbHelper.AddParameter("@billnumberid", _params["billnumberid"]);
                string sql = @"SELECT 'Base/GoodsImage.gspx?style=insurancebill&orderid='+CAST(ID AS VARCHAR(MAX))+'' as url,comment,filename,id FROM BillAttachFiles WHERE billindextype=0 ";

                // An unsaved bill, whose billnumberid text is "-1", is matched by billguid
                // together with billnumberid -1. A saved bill is matched only by billnumberid.
                sql += _params.GetValue<string>("billnumberid") == "-1" ? " AND  billGuid=@billguid AND billnumberid=-1" : " AND  billnumberid=@billnumberid";
                
                DataTable dt = dbHelper.ExecuteSQL(sql);

                if (dt.Rows.Count == 0)
                {
                    // When nothing is found, one placeholder row with a not-found image and label
                    // is added. Its values fill the columns in order, so the client always gets at
                    // least one row.
                    dt.Rows.Add(new object[] { "R.axd?CarpaServer/images/notfound.png", "未添加图片", "-11818" });
                }
                return dt;
            }
        }
        #endregion
    }
}

/*
 * Static helpers of BillUtils that issue bill numbers, load bill header records and reshape bill
 * values for display. GetBillCode(dbHelper, bill) decides whether numbering applies and, through
 * IfAutoBillCode, whether the number is built from customer and supplier names or from today's
 * month and day; both paths end in the Gp_GetBillCode procedure. LoadBillIndex reads one header
 * through a procedure, turns it into a hash with ConvertHashFromRow, then adds user-config
 * defaults, balances, operation-log names and a property name. Every database method adds its
 * parameters to the given DbHelper right before the query or procedure call that uses them.
 * ReplaceZero, ChangeAssistantUnit and ChangeNSaleTotal change the hash objects passed to them in
 * place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web;

using System.Data;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    public static partial class BillUtils
    {

        /// <summary>
        /// 判断单据为不进入跨年的检查的直接返回true;
        /// 不为1时返回true，=0不合法;
        /// </summary>
        /// <returns></returns>
        public static bool IfYearBill(DbHelper dbHelper, string billnumberId, int billType)
        {
            // An empty id counts as a new bill, so the year check is skipped and true is returned.
            if (string.IsNullOrEmpty(billnumberId))
            {
                return true;//没有单据id为新单据默认为今年检查
            }
            IHashObjectList list = new HashObjectList();
            dbHelper.AddParameter("@billnumberid", billnumberId);
            dbHelper.AddParameter("@billtype", billType);
            list = dbHelper.Select(@"select ifyearbill from billindex where billnumberid=@billnumberid and billtype = @billtype");
            // Zero rows or more than one match also give true. False comes only from exactly one
            // row whose ifyearbill flag is false.
            if(list.Count!=1)
            {
                return true;
            }
            if (list[0].GetValue<bool>("ifyearbill"))//1 标识允许使用上年度单据
            {
                return true;
            }
            return false;
        }

        


        /// <summary>
        /// 无有效性判断，只有取值
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="bill"></param>
        /// <returns></returns>
        public static string GetBillCode  (DbHelper dbHelper,IHashObject bill)
        {
            // billtype must be present and readable as an int. Every later branch and both
            // overloads depend on it.
            int billType= bill.GetValue<int>("billtype");
            string code= string.Empty;
            string stypeid = "";
            if (bill.ContainsKey("stypeid"))
                stypeid = bill.GetValue<string>("stypeid");
            // stypeid is read before this config switch. When bill codes are turned off, an empty
            // string comes back and no procedure is called.
            if (UserConfig.IfBillCode == false)
            {
                return "";
            }
            // inibilldate takes priority over billdate when the key exists, even if its value is
            // empty.
            string billdate = bill.ContainsKey("inibilldate") ?
                (bill.GetValue<string>("inibilldate")): bill.GetValue<string>("billdate");
           

            // In the name-based path, the @Month and @Day slots of the procedure carry the bill's
            // efullname and a sender name, not date parts.
            if (IfAutoBillCode(dbHelper, billType))
            {
                string szName = "";
                string szSendName = "";
                code = "";
                if (bill.ContainsKey("efullname"))
                    szName = bill.GetValue<string>("efullname");
                bool ifKfullNameOut = false;
                // Only these seven bill types may take the sender from kfullnameout. For every
                // other type the flag stays false.
                switch (billType)
                {
                    case 160:
                    case 16:
                    case 166:
                    case 172:
                    case 187:
                    case 17:
                    case 21:
                        ifKfullNameOut = bill.ContainsKey("kfullnameout");
                        break;
                    default:
                        break;
                }
                if (ifKfullNameOut)
                {
                    szSendName = bill.GetValue<string>("kfullnameout");
                }
                else
                {
                    // Types 161 and 188 prefer kfullnamein. Otherwise kfullname is used if
                    // present, and when neither key exists the sender name stays empty.
                    if ((billType == 161 || billType == 188) &&
                        bill.ContainsKey("kfullnamein"))
                    {
                        szSendName = bill.GetValue<string>("kfullnamein");
                    }
                    else if (bill.ContainsKey("kfullname"))
                    {
                        szSendName = bill.GetValue<string>("kfullname");
                    }
                }
                code = GetBillCode(dbHelper, billType, szName, szSendName,
                    AppUtils.CheckBillInfo(billType, 2, 1),//1采购2零售 
                      billdate, stypeid);

            }
            else
            {
                // In the date-based path, the server clock's current month and day are passed
                // without zero padding. For example, 5 March sends "3" and "5".
                code = GetBillCode(dbHelper, billType,
                     Convert.ToString(DateTime.Now.Month),
                     Convert.ToString(DateTime.Now.Day),
                    AppUtils.CheckBillInfo(billType, 2, 1),//1采购2零售
                    billdate,
                    stypeid
                    );

            }
            
            // The code is whatever the procedure wrote to @BCode, so it can be null.
            return code;
        }
        /// <summary>
        /// 每种单据类型按账套，门店生成的号码在一个序列中。年月变更编号自动恢复0001开始。需确保 BillType表内码统一不发生变!!!
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billType"></param>
        /// <param name="szMonth"></param>
        /// <param name="szDay">自动按天流水用，否则为空</param>
        /// <param name="szBillFlag">1采购2零售 单据按采购和零售分别编号</param>
        /// <returns></returns>
        public static string GetBillCode(DbHelper dbHelper, int billType, string szMonth, string szDay, string szBillFlag)
        {
            string billcode = string.Empty;
            // @BCode is registered as an output parameter. The stored procedure fills it, and it
            // is read back from OutputParameters after the call.
            dbHelper.AddOutputParameter("@BCode", billcode);
            dbHelper.AddParameter("@BType", billType);
            dbHelper.AddParameter("@Month", szMonth);
            dbHelper.AddParameter("@Day", szDay);
            dbHelper.AddParameter("@BillFlag", szBillFlag);
            dbHelper.ExecuteNonQueryProcedure("Gp_GetBillCode");
            // The "as string" cast yields null instead of throwing when the output value is not a
            // string, for example DBNull.
            billcode = dbHelper.OutputParameters["@BCode"] as string;
            return billcode;
        }
        /// <summary>
        /// 按客户供应商缩写编号
        /// </summary>
        /// <returns></returns>
        /// <param name=" billdate ">要存入单据的日期</param>
        public static string GetBillCode(DbHelper dbHelper, int billType, string szMonth, string szDay, string szBillFlag,string billdate,string stypeid)
        {
            // Same flow as the five-argument overload, plus @BillDate and @STypeid. The wrapper
            // above always calls this overload.
            string billcode = string.Empty;
            dbHelper.AddOutputParameter("@BCode", billcode);
            dbHelper.AddParameter("@BType", billType);
            dbHelper.AddParameter("@Month", szMonth);
            dbHelper.AddParameter("@Day", szDay);
            dbHelper.AddParameter("@BillDate", billdate);
            dbHelper.AddParameter("@BillFlag", szBillFlag);
            dbHelper.AddParameter("@STypeid", stypeid);
            dbHelper.ExecuteNonQueryProcedure("Gp_GetBillCode");
            billcode = dbHelper.OutputParameters["@BCode"] as string;
            return billcode;
        }

        /// <summary>
        /// 判断是否自动生成单据编号[否]
        /// 是 1否0
        /// </summary>
        /// <returns></returns>
        public static bool IfAutoBillCode(DbHelper dbHelper, int billType)
        {
            // Both conditions must hold for true: a BillCodeConfig row exists with value "1", and
            // CodeConfig has at least one row for this bill type.
            string sql = "SELECT TOP 1 Value FROM UserConfig WHERE ConfigName='BillCodeConfig'";
            IHashObjectList list = dbHelper.Select(sql);
            // A missing BillCodeConfig row returns false before the per-type lookup runs.
            if (list.Count == 0)
            {
                return false;
            }
            dbHelper.AddParameter("billType", billType);
            IHashObjectList list2 = dbHelper.Select("SELECT TOP 1 * FROM CodeConfig WHERE BillType=@billType");
            if (list2.Count != 0)
            {
                if (list[0]["value"].ToString() == "1")//自动按客户供应商
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 当前单位转换为辅助单位  
        /// </summary>
        /// <returns></returns>
        public static IHashObject ChangeAssistantUnit(IHashObject data) 
        {
            // Without double units enabled, or without mqty or munitrate, the data is returned
            // unchanged and no assistantunit key is written.
            if (!UserConfig.DoubleUnit)
            {
                return data;//不需要从新转换
            }
            if (data.GetValue<string>("mqty") == null || data.GetValue<string>("munitrate") == null)
            {
                return data;//没有对应的数量，不进行转换
            }
             // mqty is stored back rounded to four decimals, so the text built below comes from
             // the rounded value.
             data["mqty"] = Math.Round(data.GetValue<decimal>("mqty"), 4);
             if (data["mqty"] == null)
             {
                 data["assistantunit"] = null;
             }
             else
             {
                 // When the main unit equals the base unit, only the quantity and unit are shown,
                 // with trailing zeros removed. For example, 3.0000 and "pc" give "3pc".
                 if (data.GetValue<string>("munit") == data.GetValue<string>("unit")) //相同的单位不进行累加
                 {
                     data["assistantunit"] = (ReplaceZero(data.GetValue<string>("mqty")) + data.GetValue<string>("munit"));
                 }
                 else
                 {
                     // tonQty is the fractional part of mqty. For example, 2.5 gives 2.5 - 2 =
                     // 0.5.
                     decimal tonQty = (decimal)data.GetValue<decimal?>("mqty") - (int)data.GetValue<decimal?>("mqty");
                     // Less than one main unit is shown in base units. For example, mqty 0.5 with
                     // qty 6 and unit "pc" gives "6pc".
                     if (data.GetValue<decimal?>("mqty") < 1 && data.GetValue<decimal?>("mqty") != null )
                     {
                         data["assistantunit"] = (ReplaceZero(data.GetValue<string>("qty")) + data.GetValue<string>("unit"));
                     }
                     else if (tonQty == 0)
                     {
                         // A whole number of main units is shown alone. For example, mqty 2 with
                         // munit "box" gives "2box".
                         data["assistantunit"] = (ReplaceZero(data.GetValue<string>("mqty")) + data.GetValue<string>("munit"));
                     }
                     else
                     {
                         // Mixed case: whole main units, then the remainder in base units,
                         // computed as qty minus whole units times munitrate. For example, mqty
                         // 2.5, qty 30, munitrate 12 gives "2box" plus 30 - 24 = 6, so "2box6pc".
                         data["assistantunit"] = (ReplaceZero(((int)data.GetValue<decimal>("mqty")).ToString()) + data.GetValue<string>("munit")
                             + ReplaceZero((Math.Round(data.GetValue<decimal>("qty") - (int)data.GetValue<decimal>("mqty") * data.GetValue<decimal>("munitrate"), 4)).ToString()) + data.GetValue<string>("unit"));

                     }
                 }
             }
            return data;
        }
        /// <summary>
        /// 统一注释：   需要计算当前单据中明细的nsaletotal 以便于进行过账金额的统计
        ///              由于js和c＀中都需要使用所以放在VBC中重写 
        /// </summary>
        /// <param name="data"></param>
        public static void ChangeNSaleTotal(IHashObject data)
        {
            decimal nsaletotal = 0;
            // Each detail receives its own nsaletotal. The nsaletotal variable holds only the
            // value being written for the current detail.
            IList details = data.GetValue<IList>("details");
            for (int i = 0; i < details.Count; i++)
            {
                IHashObject detail = (IHashObject)details[i];
                if (null == detail.GetValue<string>("total"))
                {
                    // The first detail without a total stops the whole method. Earlier details
                    // keep their new values, and later ones are not touched.
                    return;
                }
                if (data.GetValue<string>("cid") != null)
                {
                    // With a bill currency id present, the account's basis type and rate decide
                    // how the detail total is converted.
                    string acid = data.GetValue<string>("cid", "-1");//科目外币, 账户币种

                    IHashObject accountrep;
                    // A separate DbHelper is created and disposed for every detail, so the account
                    // lookup runs once per detail row.
                    using (DbHelper dbheper = AppUtils.CreateDbHelper())
                    {
                        accountrep = VoucherBillUtils.GetAccountRateAndSysrow
                            (dbheper, acid);
                    }

                    int basisType = int.Parse(accountrep.GetValue<string>("basistype", "-1"));
                    decimal arate = decimal.Parse(data.GetValue<string>("rate", "0"));
                    decimal total = decimal.Parse(detail.GetValue<string>("total", "0"));
                    // Basis 1 multiplies and basis 0 divides. For example, a total of 100 at rate
                    // 6.5 gives 650 with basis 1 and about 15.38 with basis 0.
                    if (basisType == 1)
                    {
                        nsaletotal = total * arate;
                    }
                    if (basisType == 0)
                    {
                        nsaletotal = total / arate;
                    }
                }
                else
                {
                    // Without cid, the detail total is copied unchanged after being parsed as a
                    // decimal.
                    nsaletotal = decimal.Parse(detail.GetValue<string>("total"));
                }
                detail["nsaletotal"] = nsaletotal;
            }
        }

        /// <summary>
        ///将小数的末尾"0"去掉。用于单价金额，数量的显示。
        /// </summary>
        /// <returns>去掉末尾"0"后的字符串</returns>
        public static string ReplaceZero(string temp)
        {
            string tempStr = string.Empty;

            //判断是否是小数，如果不是小数返回源字符串。
            if (!temp.Contains("."))
            {
                return temp;
            }
            //去掉末尾的"0"。
            while (temp[temp.Length - 1] == '0' && temp.Contains("."))
            {
                temp = temp.Substring(0, temp.Length - 1);
            }
            //当去掉最后一位"0"后，字符串末尾为"."时，将"."号去掉。
            if (temp[temp.Length - 1] == '.')
                temp = temp.Substring(0, temp.Length - 1);
            return temp;
        }

       
        /// <summary>
        /// 设置单据属性名称
        /// </summary>
        /// <param name="bill"></param>
        private static void setBillPropertyName(IHashObject bill)
        {
            object obj = bill.GetValue<object>("billproperty", null);
            // A missing billproperty, or a value that does not parse to a positive int, leaves
            // billpropertyname unset.
            if (obj == null) return;
            int val = -1;
            int.TryParse(obj.ToString(), out val);
            if (val <= 0) return;
            // The third label depends on bill type: 300 gives "委托", 301 gives "受托", and any other
            // type gives an empty string.
            string tmp = string.Empty;
            if (Convert.ToInt32(bill["billtype"]) == 300)
                tmp = "委托";
            else if (Convert.ToInt32(bill["billtype"]) == 301)
                tmp = "受托";
            string [] prop  = { "普通", "OM", tmp };
            // The parsed property value is used directly as the index. Value 1 picks "OM" and
            // value 2 picks the type-dependent label.
            bill["billpropertyname"] = prop[Convert.ToInt32(obj.ToString())];
        }

        /// <summary>
        /// 装载主表信息
        /// </summary>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        public static IHashObject LoadBillIndex(DbHelper dbHelper, int billnumberId)
        {
            dbHelper.AddParameter("@BillNumberId", billnumberId);
            DataTable tb = dbHelper.ExecuteProcedure("GP_NSelectBillIndex");
            // Returns null when the procedure gives no table or no rows. Only the first row is
            // used.
            if (tb == null || tb.Rows.Count == 0)
                return null;//没有数据返回空

            //转换数据格式
            IHashObject bill = ConvertHashFromRow (tb.Rows[0]);
            bill["defaultqty"] = null;  //初始化
            //采购订单默认数量为1  
            if (UserConfig.SaleBillNum)//采购数量默认为１
            {
                bill["defaultqty"] = 1.0;
            }
            bill["checkindex"] = -1;
            // A non-positive Gridtype in the config falls back to grid type 1.
            bill["gridtype"] = UserConfig.Gridtype > 0 ? UserConfig.Gridtype : 1;
            bill["pricetrack"] = UserConfig.PriceTrack;

            // Grid types 1 and 3 fix the discount at 1. All other grid types take the configured
            // ZekouValue.
            if (Convert.ToString(bill["gridtype"]) == "1" ||Convert.ToString(bill["gridtype"])== "3")
            {
                bill["discount"] = 1;
            }
            else
            {
                bill["discount"] = UserConfig.ZekouValue;
            }

            bill["checke"] = bill.GetValue<string>("checkman");
            // checker starts from the audit info in billdetail. The operation-log loop below can
            // replace it.
            bill["checker"] = GetAuditer(
                (string)bill["billdetail"]);//获取审核人

            // Stored alertday values of 9999 or 0 are cleared to null, so they are not shown as
            // real alert days.
            if (Convert.ToDecimal(bill["alertday"]) == 9999 ||
                Convert.ToDecimal(bill["alertday"]) == 0)//避免读取到旧的单据时默认值问题
            {
                bill["alertday"] = null;
            }
            bill["costprint"] = bill.GetValue<bool>("costsale") ? "是" : "否";

            LoadBillFillEmployee(dbHelper, bill);//加载填写人


            //查询单位合计数据 取值顺序: 单据里面的 >>  单位表里面的
            bill["araptotal"] = "0";
            bill["ysyftotal"] = "0";
            int billTyp = Convert.ToInt32(bill["billtype"]);
            if (checkArApBillType(billTyp))//主要是为了拿下余额
            {
                dbHelper.AddParameter("@btypeid", bill["btypeid"]);
                dbHelper.AddParameter("@stypeid", bill["stypeid"]);
                dbHelper.AddParameter("@cid", bill["cid"]);
                DataRow dr = dbHelper.ExecuteFirstRowSQL("select * from btype_araptotal where btypeid = @btypeid and stypeid = @stypeid and cid = @cid");
                if (dr != null)
                {
                    // Types 4 and 189 read the receivable columns nartotal and nystotal. Types 66
                    // and 190 read the payable columns naptotal and nyftotal. Values are formatted
                    // to two decimals.
                    bill["araptotal"] = AppUtils.FormatNumberZero((billTyp == 4 || billTyp == 189 ) ? dr["nartotal"] : dr["naptotal"], 2);
                    bill["ysyftotal"] = AppUtils.FormatNumberZero((billTyp == 4 || billTyp == 189) ? dr["nystotal"] : dr["nyftotal"], 2);
                }
            }

            // For types 11 and 140, a missing or "0" transport id becomes an empty string.
            if (bill.GetValue<string>("transportid","0") == "0" &&
                (billTyp == 11 || billTyp == 140)) {
                    bill["transportid"] = "";
            }

            setBillPropertyName(bill);


            // Types 173 and 174 read the first cargo row from Wx_Bill_IN and Wx_Bill_Out
            // respectively. The table name comes only from these two fixed literals.
            if (billTyp == 173 || billTyp == 174)
            {
                string tableName = billTyp == 173 ? "Wx_Bill_IN" : "Wx_Bill_Out";
                dbHelper.AddParameter("@BillNumberID", billnumberId);
                string sql = "select  top 1 a.CargoID,b.FullName as cargofullname from " + tableName + " a left join CargoType b on a.CargoID=b.CargoID where BillNumberID=@BillNumberID";
                var curDataRow = dbHelper.ExecuteFirstRowSQL(sql);
                // Types 173 and 174 read the first cargo row from their own in or out table, and
                // the cargo fields stay unset when there is no such row.
                if (curDataRow != null)
                {
                    bill["cargoid"] = curDataRow["cargoid"];
                    bill["cargofullname"] = curDataRow["cargofullname"];
                }
            }
            // ifinvoice changes from the stored code to a bool that is true only when the code is
            // "2".
            bill["ifinvoice"] = bill.GetValue<string>("ifinvoice") == "2";
            // Log rows are read oldest first by Id, so the latest 修改 entry sets updateename and
            // the latest 审核 entry sets checker.
            string sOperateLog = "SELECT OperateType,FullName FROM BillOperateLog A LEFT JOIN employee b ON A.EtypeID=b.typeId WHERE A.BillnumberID=@OPBillnumberID ORDER BY Id ASC";
            dbHelper.AddParameter("OPBillnumberID", billnumberId);
            DataTable tbLog = dbHelper.ExecuteSQL(sOperateLog);
            for (int row = 0; row < tbLog.Rows.Count; row++)
            {
                DataRow drLog = tbLog.Rows[row];
                if (drLog["OperateType"].ToString() == "修改")
                    bill["updateename"] = drLog["fullname"];
                if (drLog["OperateType"].ToString() == "审核")
                    bill["checker"] = drLog["fullname"];
            }
            // Only types 305, 11 and 45 get a multi-account list, looked up by the bill id as
            // text.
            if (billTyp == 305 || billTyp == 11 || billTyp == 45)
            {
                bill["multatypelist"] = GetMultAtype(Convert.ToString(billnumberId));
            }
            // bwb holds the currency id of the system's base account currency.
            bill["bwb"] = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper).GetValue<string>("cid");
            return bill;
        }
        //true,表示有应付应收摘要
        static bool checkArApBillType(int billtyp) {
            // Types 4, 189, 66 and 190 carry receivable or payable balances. LoadBillIndex uses
            // this check to decide whether to read btype_araptotal.
            return billtyp == 4 || billtyp == 189 || billtyp == 66 || billtyp == 190;
        }
        /// <summary>
        /// 行转entity
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static IHashObject ConvertHashFromRow(DataRow dr)
        {
            IHashObject item = new HashObject();
            // Each column is copied under its own name, including DBNull values, so callers see
            // every column the row has.
            foreach (DataColumn dc in dr.Table.Columns)
            {
                item[dc.ColumnName] = dr[dc.ColumnName];
            }
            return item;
        }

        /// <summary>
        /// 装载采购申请主表信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        public static IHashObject LoadBuyRequestBillIndex(DbHelper dbHelper, int billnumberId)
        {
            dbHelper.AddParameter("@BillNumberId", billnumberId);
            IHashObjectList list = dbHelper.ProcedureSelect("Web_SelectBuyRequestBillIndex");
            // Null unless the procedure returns exactly one row. Zero rows and duplicate rows are
            // treated the same way.
            if (list.Count != 1)
                return null;//没有数据返回空

            IHashObject bill = list[0];
            bill["gridtype"] = (UserConfig.Gridtype > 0 ? UserConfig.Gridtype : 1);
            // Grid types 1 and 3 set discount to 1. Type 2 and any other value use the configured
            // ZekouValue.
            if (Convert.ToString(bill["gridtype"]) == "1")//标准的明细限简
            {
                bill["discount"] = 1;
            }
            else if (Convert.ToString(bill["gridtype"]) == "2")//大型的明细没有限简
            {
                bill["discount"] = UserConfig.ZekouValue;
            }
            else if (Convert.ToString(bill["gridtype"]) == "3")//准确的,有限简
            {
                bill["discount"] = 1;
            }
            else//出厂价格明细 混乱的,没有限简
            {
                bill["discount"] = UserConfig.ZekouValue;
            }
            return bill;
        }

        /// <summary>
        /// 装载用车主表信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        public static IHashObject LoadCarUseIndex(DbHelper dbHelper, int billnumberId)
        {
            dbHelper.AddParameter("@BillNumberId", billnumberId);
            IHashObjectList list = dbHelper.ProcedureSelect("Web_QueryCarUseIndex");
            // Null unless exactly one row comes back. That single row is returned as is, with no
            // defaults added.
            if (list.Count != 1)
                return null;//没有数据返回空

            IHashObject bill = list[0];

            return bill;
        }

        /// <summary>
        /// 装载用车费用主表信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        public static IHashObject LoadCarFeeIndex(DbHelper dbHelper, int billnumberid)
        {
            dbHelper.AddParameter("@BillNumberId", billnumberid);
            IHashObjectList list = dbHelper.ProcedureSelect("Web_QueryCarFeeIndex");
            // Null unless exactly one row comes back. That single row is returned as is, with no
            // defaults added.
            if (list.Count != 1)
                return null;//没有数据返回空

            IHashObject bill = list[0];

            return bill;
        }

        /// <summary>
        /// 装载序列号入库单的主表数据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        public static IHashObject LoadSerialEdiBillIndex(DbHelper dbHelper, int billnumberId)
        {
            dbHelper.AddParameter("@BillNumberId", billnumberId);
            IHashObjectList list = dbHelper.ProcedureSelect("Web_QuerySerialEdiBillIndex");
            // Null unless exactly one row comes back. That single row is returned as is, with no
            // defaults added.
            if (list.Count != 1)
                return null;//没有数据返回空

            IHashObject bill = list[0];

            return bill;
        }
    }
}

/*
 * Static bill helpers covering six tasks: deciding which bill types keep no draft, checking a bill
 * type's code configuration, looking up warehouse cargo spaces, filling a product row with preset
 * prices, building numbered price-type option strings, and attaching detail lists to a bill. Every
 * database method queries through the caller's DbHelper. Each one adds its named parameters
 * immediately before the query or procedure that uses them. The detail loaders each call one
 * stored procedure keyed by the bill's "billnumberid" and store the result under bill["details"].
 * The price fields written by GetPtypePrePrice are numbered to match the positions produced by the
 * price-type list builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data.SqlClient;
namespace CarpaServer.Vch
{
    public static partial class BillUtils
    {
        #region 单据基本属性
        /// <summary>
        /// 是否为不存草稿的单据
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public static bool IfNoDraftBill(BillType billtype)
        {
            // Any bill type listed here makes IfNoDraftBill return true; adding or removing an
            // entry changes that answer for that type alone.
            BillType[] noDrafts = {
                                 BillType.LEND_VCHTYPE,  // 借货单
                                 BillType.LENDBACK_VCHTYPE,// 借货归还单
                                 BillType.BORROW_VCHTYPE,
                                 BillType.BORROWBACK_VCHTYPE,
                                 BillType.SALEORDER_VCHTYPE,
                                 BillType.BUYORDER_VCHTYPE,
                                 BillType.INVOICE_SALE_VCHTYPE,
                                 BillType.INVOICE_BUY_VCHTYPE,
                                 BillType.PRICEQUERY_VCHTYPE,
                                 BillType.PRICERESPONSE_VCHTYPE,
                                 BillType.QP_WX_RECYCLE_VCHTYPE,// 木业家具 家具维修车间构件回收单
                                 BillType.QP_WX_EVALUATION_VCHTYPE,// 木业家具 家具维修验收单
                                 BillType.TC_RULE_VCHTYPE,
                                 BillType.QP_REPAIRTOOLSIN_VCHTYPE,//木业家具 家具维修车间工具盘点入
                                 BillType.QP_REPAIRTOOLSOUT_VCHTYPE,//木业家具 家具维修车间工具盘点出
                                 BillType.BUYREQUESTBILL_VCHTYPE,//请购单
                                 BillType.CARUSE_ENROL_VCHTYPE,// 车辆申请
                                 BillType.CAR_EXPENSE_VCHTYPE,// 车辆费用
                                 BillType.StockCheck_VCHTYPE
             , BillType.PRODUCE_MOUDLE_VCHTYPE
                             };
            // A linear scan: for example, SALEORDER_VCHTYPE matches and returns true at once. Any
            // type not listed falls through to false.
            foreach (BillType b in noDrafts)
            {
                if (b == billtype)
                    return true;
            }
            return false;
        }
        #endregion

        #region 编号相关
        /// <summary>
        /// 是否需要重新取单号
        /// </summary>
        /// <returns></returns>
        internal static bool IfReGetBillCode(DbHelper dbHelper, int billtype, string contrlName)
        {
            // Every column of the codeconfig rows for this bill type is checked, not one named
            // column.
            string sql = @"SELECT * FROM codeconfig WHERE billtype=@billtype";

            dbHelper.AddParameter("@billtype", billtype);
            IHashObjectList result = dbHelper.Select(sql);

            // This returns true as soon as any column of any matching row, read as a string,
            // equals contrlName. It returns false when no row exists or no value matches.
            foreach (IHashObject row in result)
            {
                foreach (string key in row.Keys)
                {
                    if (row.GetValue<string>(key) == contrlName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region  默认仓库相关
        /// <summary>
        ///  获取商品默认的仓位
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        internal static IHashObject QueryCagoInfo(DbHelper dbHelper, string ktypeid)
        {
            // Only cargo rows flagged IsDefault = 1 for the warehouse are selected, and the
            // SelectFirstRow result is returned unchanged to the caller.
            string sql = @"select cargoid, fullname from CargoType where ktypeid = @ktypeid and IsDefault = 1";
            dbHelper.AddParameter("@ktypeid", ktypeid);
            return dbHelper.SelectFirstRow(sql);
        }

        /// <summary>
        /// 商品的仓位
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="ktypeid"></param>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        internal static string QueryPtypeCargoSpace(DbHelper dbHelper, string ktypeid, string ptypeid)
        {
            // The empty string is the result when the warehouse has no cargo rows or the query
            // returns null.
            string cargospaceaddress = string.Empty;
            // The query filters by warehouse alone, and the full name is taken from the first row
            // returned.
            string sql = "SELECT FullName FROM CargoType WHERE ktypeid=@ktypeid";

            dbHelper.AddParameter("@ktypeid", ktypeid);

            IHashObjectList result = dbHelper.Select(sql);
            if (result != null && result.Count > 0)
            {
                cargospaceaddress = result[0].GetValue<string>("fullname");
            }
            return cargospaceaddress;
        }
        #endregion

        #region 价格相关的方法
        /// <summary>
        /// 获取商品的预设价格
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="stypeid"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        internal static IHashObject GetPtypePrePrice(DbHelper dbHelper, string stypeid, IHashObject row)
        {
            // By default, prices come from the product-wide Ptype_Price table.
            string sql = @"SELECT * FROM Ptype_Price WHERE PtypeId=@ptypeid";
            // The customer's pricetype decides which price table the main query reads.
            string sqlFixed = @"select pricetype from stype where typeid=@stypeid";
            dbHelper.AddParameter("@stypeid", stypeid);
            IHashObjectList result = dbHelper.Select(sqlFixed);
            if ((result != null) && (result.Count > 0))
            {
                IHashObject fixedObj = result[0];
                // A pricetype of "1" switches to the per-customer table, filtered by both product
                // and customer. Any other value, or no stype row at all, keeps the product-wide
                // table.
                if (fixedObj.GetValue<string>("pricetype") == "1")
                {
                    sql = @"SELECT * FROM PType_STypePrice WHERE PtypeId=@ptypeid AND Stypeid=@stypeid";
                }
            }
            // Both parameters are added again before this query, including @stypeid, because the
            // per-customer SQL needs it.
            dbHelper.AddParameter("@stypeid", stypeid);
            // The product id comes from the row's "typeid", so the row must carry that key.
            dbHelper.AddParameter("@ptypeid", row.GetValue<string>("typeid"));
            result = dbHelper.Select(sql);
            if ((result != null) && (result.Count > 0))
            {
                IHashObject obj = result[0];
                // preprice1-10 come from presaleprice1-10, preprice11 from retailprice, preprice12
                // from topsaleprice and preprice13 from lowsaleprice. These numbers match the
                // positions in GetPriceTypeList, where 11 is 零售价, 12 is 最高售价 and 13 is 最低售价.
                // Likewise prebuyprice1-7 match GetBuyPriceTypeList positions 1-7, where 6 is 最高进价
                // and 7 is 零售价.
                row["preprice1"] = obj["presaleprice1"];
                row["preprice2"] = obj["presaleprice2"];
                row["preprice3"] = obj["presaleprice3"];
                row["preprice4"] = obj["presaleprice4"];
                row["preprice5"] = obj["presaleprice5"];
                row["preprice6"] = obj["presaleprice6"];
                row["preprice7"] = obj["presaleprice7"];
                row["preprice8"] = obj["presaleprice8"];
                row["preprice9"] = obj["presaleprice9"];
                row["preprice10"] = obj["presaleprice10"];
                row["preprice11"] = obj["retailprice"];
                row["preprice12"] = obj["topsaleprice"];
                row["preprice13"] = obj["lowsaleprice"];
                row["prebuyprice1"] = obj["prebuyprice1"];
                row["prebuyprice2"] = obj["prebuyprice2"];
                row["prebuyprice3"] = obj["prebuyprice3"];
                row["prebuyprice4"] = obj["prebuyprice4"];
                row["prebuyprice5"] = obj["prebuyprice5"];
                row["prebuyprice6"] = obj["topbuyprice"];
                row["prebuyprice7"] = obj["retailprice"];
            }
            else
            {
                // With no price row, every price key is set to null, so the row keeps no value it
                // held before the call.
                row["preprice1"] = null;

                row["preprice2"] = null;

                row["preprice3"] = null;

                row["preprice4"] = null;

                row["preprice5"] = null;

                row["preprice6"] = null;

                row["preprice7"] = null;
                row["preprice8"] = null;

                row["preprice9"] = null;

                row["preprice10"] = null;

                row["preprice11"] = null;

                row["preprice12"] = null;

                row["preprice13"] = null;
                row["prebuyprice1"] = null;

                row["prebuyprice2"] = null;

                row["prebuyprice3"] = null;

                row["prebuyprice4"] = null;

                row["prebuyprice5"] = null;

                row["prebuyprice6"] = null;

                row["prebuyprice7"] = null;
            }
            // recprice is always read from the per-customer table, whatever the pricetype. isnull
            // turns a null column into 0, and a missing row also gives 0.
            sql = @"SELECT isnull(recprice,0) as recprice FROM PType_STypePrice WHERE PtypeId=@ptypeid AND Stypeid=@stypeid";
            dbHelper.AddParameter("@stypeid", stypeid);
            dbHelper.AddParameter("@ptypeid", row.GetValue<string>("typeid"));
            result = dbHelper.Select(sql);
            if ((result != null) && (result.Count > 0))
            {
                row["recprice"] = result[0]["recprice"];
            }
            else
            {
                row["recprice"] = 0;
            }
            // The same row object that was passed in is returned, now modified in place.
            return row;
        }

        /// <summary>
        /// 销售转换/预设价格表
        /// </summary>
        /// <returns></returns>
        # region 预设价格list
        internal static string GetPriceTypeList()
        {
            // This builds a comma-joined "index=label" string containing only the labels whose
            // Limit flag is true. The index is the label's position, even when earlier labels are
            // skipped. For example, if only SALEPRICE2 and RETAILPRICE were allowed, the result
            // would be "2=预设售价2,11=零售价".
            return CovertToString(new Dictionary<string, bool>(){{"预设售价1", Limit.LIMIT_DEFAULT_SALEPRICE1},
                                                               {"预设售价2", Limit.LIMIT_DEFAULT_SALEPRICE2},
                                                               {"预设售价3", Limit.LIMIT_DEFAULT_SALEPRICE3},
                                                               {"预设售价4", Limit.LIMIT_DEFAULT_SALEPRICE4},
                                                               {"预设售价5", Limit.LIMIT_DEFAULT_SALEPRICE5},
                                                               {"预设售价6", Limit.LIMIT_DEFAULT_SALEPRICE6},
                                                               {"预设售价7", Limit.LIMIT_DEFAULT_SALEPRICE7},
                                                               {"预设售价8", Limit.LIMIT_DEFAULT_SALEPRICE8},
                                                               {"预设售价9", Limit.LIMIT_DEFAULT_SALEPRICE9},
                                                               {"预设售价10", Limit.LIMIT_DEFAULT_SALEPRICE10},
                                                               {"零售价", Limit.LIMIT_DEFAULT_RETAILPRICE},
                                                               {"最高售价", Limit.LIMIT_DEFAULT_TOPSALEPRICE},
                                                               {"最低售价", Limit.LIMIT_DEFAULT_LOWSALEPRICE}}, ",");
        }
        /// <summary>
        /// This is the same thirteen sale labels with every flag true, ignoring permissions, so it
        /// yields "1=预设售价1" through "13=最低售价".
        /// </summary>
        internal static string GetAllSalePriceTypeList()
        {
            return CovertToString(new Dictionary<string, bool>(){{"预设售价1", true},
                                                               {"预设售价2", true},
                                                               {"预设售价3", true},
                                                               {"预设售价4", true},
                                                               {"预设售价5", true},
                                                               {"预设售价6", true},
                                                               {"预设售价7", true},
                                                               {"预设售价8", true},
                                                               {"预设售价9", true},
                                                               {"预设售价10", true},
                                                               {"零售价", true},
                                                               {"最高售价", true},
                                                               {"最低售价", true}}, ",");
        }
        /// <summary>
        /// These are the buy-price labels filtered by Limit flags; positions 1-7 line up with
        /// prebuyprice1-7 in GetPtypePrePrice.
        /// </summary>
        internal static string GetBuyPriceTypeList()
        {
            return CovertToString(new Dictionary<string, bool>(){{"预设进价1", Limit.LIMIT_DEFAULT_BUYPRICE1}, 
                                                                {"预设进价2", Limit.LIMIT_DEFAULT_BUYPRICE2}, 
                                                                {"预设进价3", Limit.LIMIT_DEFAULT_BUYPRICE3}, 
                                                                {"预设进价4", Limit.LIMIT_DEFAULT_BUYPRICE4}, 
                                                                {"预设进价5", Limit.LIMIT_DEFAULT_BUYPRICE5}, 
                                                                {"最高进价", Limit.LIMIT_DEFAULT_TOPBUYPRICE}, 
                                                                {"零售价", Limit.LIMIT_DEFAULT_RETAILPRICE}}, ",");
        }
        /// <summary>
        /// This is the same seven buy labels, all enabled, giving indexes 1 through 7.
        /// </summary>
        internal static string GetAllBuyPriceTypeList()
        {
            return CovertToString(new Dictionary<string, bool>(){{"预设进价1", true}, 
                                                                {"预设进价2", true}, 
                                                                {"预设进价3", true}, 
                                                                {"预设进价4", true},
                                                                {"预设进价5", true},
                                                                {"最高进价", true},
                                                                {"零售价", true}}, ",");
        }

        /// <summary>
        /// itemCount is incremented for every pair, enabled or not, so each number stays tied to
        /// the item's position in the enumeration. Each enabled item appends "n=key" followed by
        /// splitstr.
        /// </summary>
        private static string CovertToString(Dictionary<string, bool> items, string splitstr)
        {
            string returnValue = "";
            int itemCount = 1;
            foreach (KeyValuePair<string, bool> pair in items)
            {
                if (pair.Value)
                    returnValue = returnValue + String.Format("{0}={1}{2}", itemCount, pair.Key, splitstr);
                itemCount++;
            }
            // The trailing separator is cut at its last occurrence, so "1=a,3=c," becomes
            // "1=a,3=c". If no item is enabled, the empty string is returned.
            if (returnValue.LastIndexOf(splitstr) != -1)
            {
                return returnValue.Substring(0, returnValue.LastIndexOf(splitstr));
            }
            else
            {
                return returnValue;
            }
        }
        #endregion


        #endregion
        #region 单据详细列表加载的方法
        /// <summary>
        /// Details come from Web_BuyRequestDraftQuery. The grid starts writable with state
        /// SateNull, and it becomes read-only with state Solved if any detail's state is not "1".
        /// </summary>
        public static void LoadBuyRequestBillDetails(DbHelper dbHelper, IHashObject bill)
        /// 加载请购单草稿单详细
        {
            dbHelper.AddParameter("@BillNumberID", bill["billnumberid"]);
            IHashObjectList details = dbHelper.ProcedureSelect("Web_BuyRequestDraftQuery");
            bill["details"] = details;
            bill["GridReadOnly"] = 0;
            bill["billstate"] = BillState.SateNull;
            for (int i = 0; i < details.Count; i++)
            {
                // The loop does not stop at the first match; a single non-"1" row is enough.
                // Because ToString is called on it, each detail must carry a non-null "state"
                // value.
                if (details[i]["state"].ToString() != "1")
                {
                    bill["GridReadOnly"] = 1;
                    bill["billstate"] = BillState.Solved;
                }
            }
        }

        /// <summary>
        /// This only attaches the Web_QueryCarUseBill result as the bill's details, with no
        /// post-processing.
        /// </summary>
        public static void LoadCarBillDetail(DbHelper dbHelper, IHashObject bill)
        /// 加载车辆申请单详细
        {
            dbHelper.AddParameter("@BillNumberID", bill["billnumberid"]);
            IHashObjectList details = dbHelper.ProcedureSelect("Web_QueryCarUseBill");
            bill["details"] = details;
        }

        /// <summary>
        /// This only attaches the Web_QueryCarFeeBill result as the bill's details.
        /// </summary>
        public static void LoadCarUseBillDetail(DbHelper dbHelper, IHashObject bill)
        /// 加载车辆费用详细
        {
            dbHelper.AddParameter("@BillNumberID", bill["billnumberid"]);
            IHashObjectList details = dbHelper.ProcedureSelect("Web_QueryCarFeeBill");
            bill["details"] = details;
        }

        //加载前台画面所需要的详细列表
        internal static void LoadQpCentChangeBillDetails(DbHelper dbHelper, IHashObject bill, string tableName, string chrQueryType)
        {
            // The bill id, table name and query type are passed straight through to
            // Web_StatDraftQuery.
            dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
            dbHelper.AddParameter("@chvTableName", tableName);
            dbHelper.AddParameter("@chrQueryType", chrQueryType);
            IHashObjectList details = dbHelper.ProcedureSelect("Web_StatDraftQuery");
            HashObjectList hdetails = new HashObjectList();
            for (int i = 0; i < details.Count; i++)
            {
                // Each procedure row is copied into a new entry with a fixed key set. A few keys
                // are renamed: comment becomes base, isunit2 becomes isunittwo, unit1 becomes
                // unitone, unit2 becomes unittwo, and goodscostprice becomes goodsnumberprice.
                IHashObject entry = new HashObject();
                IHashObject originalEntry = details[i];
                string nunitid = originalEntry.GetValue<string>("nunitid", "");
                // When there is no second unit ("0", or empty, including a missing key via the ""
                // default), nqty and unitrate are cleared on the source row before copying, so the
                // entry receives nulls for both.
                if (nunitid == "0" || nunitid == "")
                {
                    originalEntry["nqty"] = null;
                    originalEntry["unitrate"] = null;
                }
                // A null or empty serial becomes "". Otherwise the first and last characters are
                // dropped, so "abcd" becomes "bc". A non-empty serial therefore needs at least two
                // characters, or Substring throws.
                if (string.IsNullOrEmpty(originalEntry["serial"] as string))
                {
                    entry["serial"] = "";
                }
                else
                {
                    string str = originalEntry["serial"] as string;
                    entry["serial"] = str.Substring(1, str.Length - 2);
                }
                entry["ktypeid"] = originalEntry["ktypeid"];
                entry["kfullname"] = originalEntry["kfullname"];
                entry["typeid"] = originalEntry["typeid"];
                entry["usercode"] = originalEntry["usercode"];
                entry["customercode"] = originalEntry["customercode"];
                entry["fullname"] = originalEntry["fullname"];
                entry["unit"] = originalEntry["unit"];
                entry["unitid"] = originalEntry["unitid"];
                entry["nunitid"] = originalEntry["nunitid"];
                entry["nunit"] = originalEntry["nunit"];
                entry["nqty"] = originalEntry["nqty"];
                entry["entrycode"] = originalEntry["entrycode"];
                entry["standard"] = originalEntry["standard"];
                entry["type"] = originalEntry["type"];
                entry["area"] = originalEntry["area"];
                entry["qty"] = originalEntry["qty"];
                entry["price"] = originalEntry["price"];
                entry["total"] = originalEntry["total"];
                entry["base"] = originalEntry["comment"];
                entry["isunittwo"] = originalEntry["isunit2"];
                entry["unitone"] = originalEntry["unit1"];
                entry["unittwo"] = originalEntry["unit2"];
                entry["unitrate"] = originalEntry["unitrate"];
                entry["ifserial"] = originalEntry["ifserial"];
                entry["producedate"] = originalEntry["producedate"];
                entry["validdate"] = originalEntry["validdate"];
                entry["goodsnumber"] = originalEntry["goodsnumber"];
                entry["goodsnumberprice"] = originalEntry["goodscostprice"];
                entry["inputcostprice"] = originalEntry["inputcostprice"];
                entry["serialcount"] = originalEntry["serialcount"];
                entry["validdays"] = originalEntry["validdays"];
                entry["usefullifeday"] = originalEntry["usefullifeday"];
                // accountqty is the only copied field with an explicit default, 0, when it is
                // absent from the source row.
                entry["accountqty"] = originalEntry.GetValue<decimal>("accountqty", 0);
                entry["customitemid"] = originalEntry["customitemid"];
                entry["customitemfrom"] = originalEntry["customitemfrom"];
                entry["customitemname"] = originalEntry["customitemname"];
                entry["customitemrefid"] = originalEntry["customitemrefid"];

                entry["itemid"] = originalEntry["itemid"];
                entry["itemname"] = originalEntry["itemname"];
                entry["iscombined"] = originalEntry["iscombined"];
                entry["unitstype"] = originalEntry["unitstype"];

                entry["cargofullname"] = originalEntry["cargofullname"];
                entry["cargoid"] = originalEntry["cargoid"];

                entry["ifusegoodsnum"] = originalEntry["ifusegoodsnum"];

                entry["id"] = originalEntry["id"];

                // The entry is passed after all its unit fields, including the adjusted nqty and
                // unitrate, have been set.
                ChangeAssistantUnit(entry);

                hdetails.Add(entry);
            }
            // The bill gets the newly built list; the raw procedure rows are not attached.
            bill["details"] = hdetails;
        }
        #endregion
    }
}

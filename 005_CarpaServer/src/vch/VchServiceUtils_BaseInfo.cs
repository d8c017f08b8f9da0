/*
 * Builds the SQL text and stored-procedure calls behind bill editing. This covers product column
 * lists whose unit depends on the bill type, partner receivable and payable balances, prices,
 * stock quantities by color and size, bill numbers, custom-field alignment and barcode label rows.
 * Most methods take the caller's DbHelper and either run a query built from string templates or
 * add parameters to that helper before executing a procedure, so parameters must be added before
 * the execute call on the same helper. Text values spliced into SQL go through SqlStr first, and
 * numeric ids are formatted as numbers. GetVchNumber and QueryGridBaseInfo_BarCode create and
 * dispose their own DbHelper instead.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Collections;

namespace CarpaServer.vch
{
    /// <summary>
    /// Holds no fields; all state lives in the DbHelper and parameter objects the callers pass in.
    /// </summary>
    public static class VchServiceUtils_BaseInfo
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlStr(string value)
        {
            // A null value becomes an empty string, so a null id is compared against '' in the
            // query rather than against NULL; O'Neil becomes O''Neil.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 业务层取商品基本信息列字段
        /// </summary>
        /// <param name="vchtype"></param>
        /// <param name="useDBUnit">是否使用数据库存储单位</param>
        /// <returns></returns>
        public static string GetPtypeFields(string vchtype, bool useDBUnit)
        {
            // The flag is spliced into the CASE expressions as the literal 1 or 0, so the database
            // tests a constant; with 0 every CASE below falls through to its non-swapped branch.
            string strUseDBUnit = useDBUnit ? "1" : "0";
            string fields = "";
            // These base columns are always selected and assume the caller's FROM clause aliases
            // the product table as p.
            fields += "p.typeid,p.usercode,p.fullname,p.barcode,p.costMode,p.sizegroupid";
            string unitType = GetDefaultUnitColumnName(vchtype);
            // A bill type with no default unit column falls back to the stock unit unit1, with no
            // second unit, no rate and singleunit reported as 0.
            if (string.IsNullOrEmpty(unitType))
                fields += ",p.unit1,'' as unit2,null as unitrate,0 as singleunit";//默认取库存单位
            else
            {
                // All four CASEs share one condition: the flag is 1, the product has singleunit=1
                // and its per-bill-type unit column is 0. When it holds, unit1 and unit2 swap, the
                // rate is unitrate1 unchanged and singleunit is 1. Otherwise unit1 stays first and
                // the rate is inverted. For example, with unitrate1=12 the condition gives
                // unitrate 12, and the fallback on a singleunit=1 product gives 1/12.
                fields += ",case when " + strUseDBUnit + "=1 and p.singleunit=1 and p." + unitType + "=0 then p.singleunit else 0 end as singleunit";
                fields += ",case when " + strUseDBUnit + "=1 and p.singleunit=1 and p." + unitType + "=0 then p.unit2 else p.unit1 end as unit1";
                // Without the swap, unit2 is blank for products with singleunit=0 and is the
                // product's own unit2 for singleunit=1.
                fields += ",case when " + strUseDBUnit + "=1 and p.singleunit=1 and p." + unitType + "=0 then p.unit1 when p.singleunit=0 then '' else p.unit2 end as unit2";
                fields += ",case when " + strUseDBUnit + "=1 and p.singleunit=1 and p." + unitType + "=0 then p.unitrate1 when p.singleunit=0 then null else 1/p.unitrate1 end as unitrate";
            }
            return fields;
        }

        public static string GetPtypeFields_EntryCode(string vchtype)
        {
            // Only the stored value "1" turns the input style on; any other value, including the
            // "0" default for a missing setting, gives 0.
            string strInputStyle = AppUtils.CheckUserConfig("sysdata", "goodsInputStyle", "0") == "1" ? "1" : "0";
            string fields = "";
            fields += "p.typeid,p.usercode,p.fullname,p.barcode,p.costMode,p.sizegroupid";
            // The returned column name is used only to test whether the bill type has a default
            // unit; unlike GetPtypeFields, it never appears in the CASE text.
            string unitType = GetDefaultUnitColumnName(vchtype);
            if (string.IsNullOrEmpty(unitType))
                fields += ",p.unit1,'' as unit2,null as unitrate,0 as singleunit";//默认取库存单位
            else
            {
                // singleunit is always 0 and unit1 never swaps here; a second unit and the
                // inverted rate 1/unitrate1 appear only when the input style is on and the product
                // has singleunit=1.
                fields += ",0 as singleunit";
                fields += ",p.unit1 ";
                fields += ",case when " + strInputStyle + "=1 and p.singleunit=1 then p.unit2 else '' end as unit2";
                fields += ",case when " + strInputStyle + "=1 and p.singleunit=1 then 1/p.unitrate1 else null end as unitrate";
            }
            return fields;
        }

        /// <summary>
        /// 获得商品的业务往来单位默认的单位字段名
        /// </summary>
        /// <param name="vchtype"></param>
        /// <returns></returns>
        private static string GetDefaultUnitColumnName(string vchtype)
        {
            string unitType = "";
            // Codes are matched as exact strings, so a padded or differently formatted code falls
            // to the default. The result is concatenated after "p." by the callers, so only these
            // four fixed column names or an empty string can reach the SQL.
            switch (vchtype)
            {
                case "6":
                case "7":
                case "34":
                    unitType = "buyunit"; break;
                case "8":
                case "24":
                case "11":
                case "45":
                    unitType = "saleunit"; break;
                case "17":
                case "21":
                    unitType = "goodsunit"; break;
                case "211":
                case "212":
                case "218":
                case "221":
                case "222":
                case "223":
                case "224":
                case "230":
                case "232":
                case "234":
                    unitType = "phunit"; break;
                default: break;
            }
            return unitType;
        }

        /// <summary>
        /// 取往来单位应收应付余额
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="Params"></param>
        /// <returns></returns>
        public static IHashObject GetBtypeYSYF(DbHelper dbHelper, IHashObject Params)
        {
            // On the early return below, this object is handed back with no artotal, aptotal or
            // ysyftotal keys at all.
            IHashObject objData = new HashObject();
            string strSQL = "";

            string typeID_bc = "";//查应收应付的往来单位bctypeid
            string btypeid = "";//单据带出的往来单位id

            string vchtype = Params.GetValue<string>("vchtype");
            // An absent or empty bctypeid2 selects the single-level path; any non-empty value
            // selects the multi-level path.
            if (string.IsNullOrEmpty(Params.GetValue<string>("bctypeid2", "")))
            {
                //单级往来,bctypeid,bctypeid3
                if (vchtype == "34" || vchtype == "6") typeID_bc = Params.GetValue<string>("bctypeid3");
                else typeID_bc = Params.GetValue<string>("bctypeid");
                btypeid = Params.GetValue<string>("btypeid");
            }
            else
            {
                //多级往来,bctypeid2,bctypeid,btypeid
                //取单据往来单位的上上级往来单位（总部往来单位）
                typeID_bc = Params.GetValue<string>("bctypeid2");
                // On this path bctypeid holds a branch id. It is resolved below to that branch's
                // btypeid, and only a branch that is not deleted and has sonnum=0 qualifies.
                btypeid = Params.GetValue<string>("bctypeid");

                strSQL = string.Format("Select BtypeId From Branch(nolock) Where BranchId='{0}' and deleted=0 and sonnum=0", SqlStr(btypeid));
                IHashObject obj = dbHelper.SelectFirstRow(strSQL);
                // If no qualifying branch row exists, the caller gets an empty object rather than
                // zero totals.
                if (obj == null)
                    return objData;
                btypeid = obj.GetValue<string>("btypeid");
            }

            //取往来单位数据(总部往来单位op的bctypeid、btypeid分支往来单位的btypeid)
            strSQL = "select bb.branchid,bb.btypeid,isnull(bb.artotal,0) as artotal,isnull(bb.artotal00,0) as artotal00,";
            strSQL += "isnull(bb.aptotal,0) as aptotal ,isnull(bb.aptotal00,0) as aptotal00,bc.iniover ";
            strSQL += "from branchbtype bb(nolock), branch bc(nolock) ";
            strSQL += "where bb.branchid='{0}' and bb.btypeid='{1}' and bb.branchid=bc.branchid ";
            strSQL += "and bc.deleted=0 and bc.sonnum=0";

            strSQL = string.Format(strSQL, SqlStr(typeID_bc), SqlStr(btypeid));
            IHashObject obj_BYSYF = dbHelper.SelectFirstRow(strSQL);
            // With iniover=1 only artotal counts; otherwise the artotal00 opening amount is added.
            // For example, artotal 100 and artotal00 30 give 100 when iniover is 1 and 130 when it
            // is 0, rounded to Pub_Total decimals. No row gives 0.
            decimal artotal = obj_BYSYF == null ? 0 : obj_BYSYF.GetValue<int>("iniover") == 1 ? //如果初始化已过帐，应收金额
                         NumberUtils.Round(obj_BYSYF.GetValue<decimal>("artotal", 0), AppUtils.ConfigNum.Pub_Total)
                         : NumberUtils.Round(obj_BYSYF.GetValue<decimal>("artotal", 0) + obj_BYSYF.GetValue<decimal>("artotal00", 0), AppUtils.ConfigNum.Pub_Total);

            // Follows the same rule for payables: aptotal alone when iniover is 1, aptotal plus
            // aptotal00 otherwise, and 0 when no row was found.
            decimal aptotal = obj_BYSYF == null ? 0 : obj_BYSYF.GetValue<int>("iniover") == 1 ? //如果初始化已过帐，应付金额
                         NumberUtils.Round(obj_BYSYF.GetValue<decimal>("aptotal", 0), AppUtils.ConfigNum.Pub_Total)
                         : NumberUtils.Round(obj_BYSYF.GetValue<decimal>("aptotal", 0) + obj_BYSYF.GetValue<decimal>("aptotal00", 0), AppUtils.ConfigNum.Pub_Total);

            objData.Add("artotal", artotal);
            objData.Add("aptotal", aptotal);

            // The sign follows the bill type's priority. For example, artotal 130 and aptotal 50
            // give -80 under AP priority and 80 under AR priority. A value outside the three cases
            // leaves ysyftotal unset.
            switch ((VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type)VchServiceUtils_VchSet.CheckVch_YSYFTotal(vchtype))
            {
                case VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type.YSYFTotal_None://单据无应收应付，返回0
                    objData.Add("ysyftotal", 0);
                    break;
                case VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type.YSYFTotal_Priority_AP://优先应付额，返回应付额-应收额
                    objData.Add("ysyftotal", aptotal - artotal);
                    break;
                case VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type.YSYFTotal_Priority_AR://优先应收额，返回应收额-应付额
                    objData.Add("ysyftotal", artotal -  aptotal);
                    break;
            }

            return objData;
        }

        public static IHashObject GetDtypeFromEtype(DbHelper dbHelper, IHashObject Params)
        {
            // Columns get a d prefix, so callers read dtypeid, dfullname, dusercode, dsonnum and
            // drec; parid keeps its name.
            string strSQL = "Select typeid as dtypeid, fullname as dfullname, usercode as dusercode, ";
            strSQL += "sonnum as dsonnum, rec as drec, parid ";
            strSQL += "From department a ";
            // Finds the department whose typeid equals the employee's dtypeid; an unknown employee
            // gives no matching department row.
            strSQL += "Where typeid = (Select dtypeid From Employee Where typeid='{0}')";
            return dbHelper.SelectFirstRow(string.Format(strSQL, SqlStr(Params.GetValue<string>("etypeid"))));
        }

        /// <summary>
        /// 从仓库取相关信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="Params"></param>
        /// <returns></returns>
        public static IHashObject GetBranchFromKtype(DbHelper dbHelper, IHashObject Params)
        {
            string strSQL = "Select * From Branch ";
            // Resolves the warehouse to its branch through Stock.BranchId and returns every Branch
            // column, provided the branch is not marked deleted.
            strSQL += "Where deleted=0 and BranchId = (Select BranchId From Stock Where typeid='{0}')";
            return dbHelper.SelectFirstRow(string.Format(strSQL, SqlStr(Params.GetValue<string>("ktypeid"))));
        }

        /// <summary>
        /// 取商品尺码
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="strPtypeId"></param>
        /// <returns></returns>
        public static IHashObjectList GetSize(DbHelper dbHelper, string strPtypeId)
        {
            // The order column is bracketed because ORDER is a reserved word, and sizes come back
            // in that configured order.
            string strSQL = "Select a.sizeid,b.name as sizename from PtypeSize a inner join Size b on a.SizeId=b.SizeId where a.PtypeId='{0}' order by b.[order]";
            strSQL = string.Format(strSQL, SqlStr(strPtypeId));
            return dbHelper.Select(strSQL);
        }

        /// <summary>
        /// 取商品颜色
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="strPtypeId"></param>
        /// <returns></returns>
        public static IHashObjectList GetColor(DbHelper dbHelper, string strPtypeId)
        {
            // Colors are joined to their names and sorted by the Color table's order column, in
            // the same way as GetSize.
            string strSQL = "Select a.colorid,b.name as colorname from PtypeColor a inner join Color b on a.colorid=b.colorid where a.PtypeId='{0}' order by b.[order]";
            strSQL = string.Format(strSQL, SqlStr(strPtypeId));
            return dbHelper.Select(strSQL);
        }

        /// <summary>
        /// 取商品价格
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="objParams"></param>
        /// <param name="dbUnit"></param>
        /// <returns></returns>
        public static IHashObject GetPrice(DbHelper dbHelper, IHashObject objParams, bool dbUnit)
        {
            int returnValue = 0;
            IHashObject returnParams;

            // vchtype and ptypeid are required, because a missing key or null value makes ToString
            // or Convert throw. The optional ids below default to "" or 0, and vipid and colorid
            // must parse as integers.
            dbHelper.AddParameter("vchtype", Convert.ToInt32(objParams["vchtype"].ToString()));
            dbHelper.AddParameter("ptypeid", objParams["ptypeid"].ToString());
            dbHelper.AddParameter("ktypeid", (objParams.ContainsKey("ktypeid") && objParams["ktypeid"] != null) ? objParams["ktypeid"].ToString() : "");
            dbHelper.AddParameter("ktypeid2", (objParams.ContainsKey("ktypeid2") && objParams["ktypeid2"] != null) ? objParams["ktypeid2"].ToString() : "");
            dbHelper.AddParameter("btypeid", (objParams.ContainsKey("btypeid") && objParams["btypeid"] != null) ? objParams["btypeid"].ToString() : "");
            dbHelper.AddParameter("btypeid2", (objParams.ContainsKey("btypeid2") && objParams["btypeid2"] != null) ? objParams["btypeid2"].ToString() : "");
            dbHelper.AddParameter("vipid", (objParams.ContainsKey("vipid") && objParams["vipid"] != null) ? Convert.ToInt32(objParams["vipid"].ToString()) : 0);
            dbHelper.AddParameter("colorid", (objParams.ContainsKey("colorid") && objParams["colorid"] != null) ? Convert.ToInt32(objParams["colorid"].ToString()) : 0);
            // The price procedure always receives the current user's id as operatorid.
            dbHelper.AddParameter("operatorid", AppUtils.UserInfo.UserID);

            dbHelper.AddParameter("isprintmessage", 0);

            // Output parameters start at 0 or an empty string; after the call, their names are the
            // keys read from returnParams.
            dbHelper.AddOutputParameter("price", 0d);
            dbHelper.AddOutputParameter("discount", 0d);
            dbHelper.AddOutputParameter("discountprice", 0d);
            dbHelper.AddOutputParameter("retailprice", 0d);
            dbHelper.AddOutputParameter("costprice", 0d);
            dbHelper.AddOutputParameter("vipdiscount", 0d);
            dbHelper.AddOutputParameter("marketdiscount", 0d);
            dbHelper.AddOutputParameter("tax", 0d);
            dbHelper.AddOutputParameter("errmsg", "");
            try
            {
                // A database exception is rethrown with the price-error message prefix, and a
                // non-zero return value is reported the same way using the procedure's errmsg
                // output.
                returnValue = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FN_BillGetPrice", out returnParams);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("取商品价格错误，错误原因：“{0}”！", ex.Message));
            }
            if (returnValue != 0)
            {
                throw new Exception(string.Format("取商品价格错误，错误原因：“{0}”！", returnParams.GetValue<string>("errmsg")));
            }
            // Every output whose key contains "price" (price, discountprice, retailprice,
            // costprice) is multiplied by the product's unitrate1, and the rest are copied
            // unchanged. For example, price 5 with unitrate1 12 becomes 60, while discount,
            // vipdiscount, marketdiscount and tax stay as returned.
            if (dbUnit)
            {
                //当传入参数中dbunit==1时，返回的价格仅当为数据库使用单位的价格
                decimal unitRate = Convert.ToDecimal(new BaseInfoUtils("ptype").GetBaseInfoValue(objParams["ptypeid"].ToString(), "unitrate1"));
                IHashObject newReturnParams = new HashObject();
                foreach (KeyValuePair<string, object> objReturnParams in returnParams)
                {
                    if (objReturnParams.Key.Contains("price"))
                        newReturnParams[objReturnParams.Key] = Convert.ToDecimal(objReturnParams.Value) * unitRate;
                    else
                        newReturnParams[objReturnParams.Key] = objReturnParams.Value;
                }
                return newReturnParams;
            }
            else
                return returnParams;
        }

        public static IHashObject RefreshPrice(DbHelper dbHelper, IHashObject param)
        {
            // Collects each product's prec value into a comma list that keeps its trailing comma,
            // such as "15,27,". Empty entries are skipped, and each list item must be a string for
            // the foreach cast.
            string ptypeids = "";
            IList ptypeLst = param.GetValue<IList>("ptypeList");
            BaseInfoUtils util = new BaseInfoUtils("ptype");
            foreach (string ptypeid in ptypeLst)
            {
                if (string.IsNullOrEmpty(ptypeid))
                {
                    continue;
                }
                ptypeids += util.GetBaseInfoValue(ptypeid, "prec") + ",";
            }

            // A list that is empty or holds only empty ids returns null without calling the
            // procedure.
            if (string.IsNullOrEmpty(ptypeids))
                return null;

            dbHelper.AddParameter("rec", ptypeids);
            dbHelper.AddParameter("branchid", param.GetValue<string>("branchid", ""));
            dbHelper.AddParameter("btypeid", param.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("vchtype", param.GetValue<int>("vchtype"));
            dbHelper.AddParameter("operatorid", AppUtils.UserInfo.UserID);
            // A procedure result that is not an IList also yields null.
            IList lstData = dbHelper.ProcedureSelect("GetAllPtypePrice") as IList;
            if (lstData == null)
                return null;
            IHashObject hashReturn = new HashObject();
            // Rows are keyed by ptypeid; the first row for a product wins and later rows with the
            // same ptypeid are ignored.
            foreach (IHashObject data in lstData)
            {
                if (!hashReturn.ContainsKey(data.GetValue<string>("ptypeid")))
                    hashReturn.Add(data.GetValue<string>("ptypeid"), data);
            }

            return hashReturn;
        }

        public static IList GetPtypeUnique(DbHelper dbHelper, int vchCode)
        {

            // vchCode is an int, so the concatenation inserts a plain numeric literal.
            string strSql = "select * from PtypeUniqueCode where vchcode=" + vchCode;

            IList objList = dbHelper.Select(strSql) as IList;
            return objList;
        }

        public static int GetPtypeIsSupply(DbHelper dbHelper, IHashObject Params)
        {

            int isSupply = 0;
            // Despite its name, vchCode holds the parsed vchtype. An empty value becomes 0 and
            // takes the default branch; a non-numeric value makes Convert.ToInt32 throw.
            int vchCode = string.IsNullOrEmpty(Params.GetValue<string>("vchtype")) ? 0 : Convert.ToInt32(Params.GetValue<string>("vchtype"));
            switch (vchCode)//所有出库类型
            {
                case 7://采购订单
                case 8://销售订单
                case 11://配货单
                case 24://要货单
                case 34://采购退货单
                case 211://销售开单
                case 212://销售退货
                case 218://礼品单
                case 221://要货调拨
                case 222://客户要货出库
                    isSupply = 0;
                    // The partner id normally comes from btypeid, while bill types 211, 212 and
                    // 218 read btypeid_issupply instead.
                    string _branchid = Params.GetValue<string>("btypeid", "");
                    if (vchCode == 211 || vchCode == 212 || vchCode == 218)
                        _branchid = Params.GetValue<string>("btypeid_issupply","");
                    // For 221 and 222 the value is a branch id, which is replaced by that branch's
                    // btypeid; if no branch row is found, the original value is passed on.
                    if (!string.IsNullOrEmpty(_branchid) && (vchCode == 221 || vchCode == 222))
                    {
                        IHashObject obj0 = dbHelper.SelectFirstRow("select btypeid from branch where branchid='" + SqlStr(_branchid) + "'");
                        if (obj0 != null)
                            _branchid = obj0.GetValue<string>("btypeid");
                    }
                    dbHelper.AddParameter("btypeid", _branchid);
                    dbHelper.AddParameter("ptypeid", Params.GetValue<string>("ptypeid"));
                    dbHelper.AddParameter("colorid", Params.GetValue<int>("colorid"));
                    try
                    {
                        // The procedure's return value is the supply state. Bill types outside the
                        // case list return 0 without touching the database.
                        isSupply = dbHelper.ExecuteReturnValueProcedure("FZGetPtypeSupply");
                    }
                    catch (Exception ex) { throw new Exception(string.Format("取商品补货状态错误，错误原因：“{0}”！", ex.Message)); }
                    break;//出库单据有补货状态的
                default:
                    break;
            }



            return isSupply;
        }

        /// <summary>
        /// 取单据类型信息
        /// </summary>
        /// <param name="strVchType"></param>
        /// <returns></returns>
        public static IHashObject GetVchTypeInfo(DbHelper dbHelper, string strVchType)
        {
            // Only the first matching VchType row is returned, and an unknown or empty type throws
            // instead of returning null.
            IHashObjectList lstVch = dbHelper.Select("Select * From VchType Where VchType='" + SqlStr(strVchType) + "'");
            if (lstVch != null && lstVch.Count != 0)
            {
                return lstVch[0];
            }
            else
            {
                throw new Exception("未能获得单据类型信息，不能打开单据");
            }
        }

        /// <summary>
        /// 取单据编号
        /// </summary>
        /// <param name="Param"></param>
        /// <param name="Service"></param>
        /// <returns></returns>
        public static string GetVchNumber(IHashObject Param, PageService Service)
        {
            string returnNum = "";
            string vchtype = Param.GetValue<string>("vchtype");
            if (string.IsNullOrEmpty(vchtype))
                throw new Exception("取单据编号，参数未传入单据类型！");
            // The passed date is used only when present and accepted by CheckIsDate; otherwise
            // today's date is formatted.
            string strDate = Param.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Param["date"]) ?
                AppUtils.DateToStr(Param.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today);

            if (string.IsNullOrEmpty(strDate)) return null;
            // Opens its own helper, disposed by the using block, so the number procedure runs on a
            // separate DbHelper from any the caller holds.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("VchType", Convert.ToInt32(vchtype));
                dbHelper.AddParameter("Date", strDate);
                dbHelper.AddParameter("BranchId", Param.GetValue<string>("bctypeid", ""));
                // The client's host address from the current request is sent as PCName.
                dbHelper.AddParameter("PCName", Service.HttpContext.Request.UserHostAddress);
                dbHelper.AddParameter("IsMustNoSame", Param.GetValue<int>("ismustnosame", 0));
                dbHelper.AddOutputParameter("Number", returnNum);
                IHashObject reParams = dbHelper.ExecuteOutputParameterProcedure("FN_VchNumber_Get");
                // The procedure's Number output, initialised to an empty string, is the returned
                // bill number.
                returnNum = reParams["Number"].ToString();
                return returnNum;
            }
        }

        public static IHashObjectList GetCustValue(DbHelper dbHelper, IHashObject Param)
        {
            string strSQL = "select CustFieldValue as value from CustomFieldDetail where CustFieldId={0} order by CustFieldValue";
            // custfieldid is read as an int, so only a number is formatted into the query; values
            // come back sorted.
            strSQL = string.Format(strSQL, Param.GetValue<int>("custfieldid"));
            return dbHelper.Select(strSQL);
        }

        public static int GetVch_OrderVchtype(int nSourceVchType)
        {
            int nReturn = 0;
            // Maps a bill type to the order type it links to: 34 gives 7, 11 gives 8, 212 and 218
            // give 211, 222 gives 221 and 234 gives 223. Any other type returns 0.
            switch (nSourceVchType)
            {
                case 34:
                    nReturn = 7; break;

                case 11:
                    nReturn = 8; break;

                case 212:
                case 218:
                    nReturn = 211; break;

                case 222:
                    nReturn = 221; break;

                case 234:
                    nReturn = 223; break;
            }
            return nReturn;
        }

        //控销比较客户自定义信息
        public static IHashObject GetCustValueLinkOrder(DbHelper dbHelper, string vchtype, IHashObject curData, IHashObjectList curCustValueList, IHashObjectList orderCustValueList)
        {
            // If either list is null or empty, the same curData object is returned untouched.
            if (curCustValueList == null || orderCustValueList == null || curCustValueList.Count == 0 || orderCustValueList.Count == 0)
                return curData;
            //比较自定义信息
            IHashObject objValue = new HashObject();
            //先构造一个存储比较结果的对象，再根据比较结果修改单据编辑器中的数据
            for (int n = 1; n < 7; n++)
            {
                // Slots custvalue1 to custvalue6 start empty, meaning no match in the order's
                // custom fields.
                objValue.Add("custvalue" + n.ToString(), "");
            }
            //构造当前单据自定义信息的序号
            int nPos = 1;
            int nOrderPos;
            bool isSameField;
            // For each current field at 1-based position nPos, this finds the 1-based position of
            // the same custfieldid in the order list and stores it. For example, current fields
            // [A,B] against order fields [B,C,A] give custvalue1=3 and custvalue2=1. Only the
            // first match counts.
            foreach (IHashObject curCustValue in curCustValueList)
            {
                nOrderPos = 1;
                isSameField = false;
                //查找当前自定义信息对应的单据自定义信息
                foreach (IHashObject orderCustValue in orderCustValueList)
                {
                    if (curCustValue.GetValue<string>("custfieldid") == orderCustValue.GetValue<string>("custfieldid"))
                    {
                        objValue["custvalue" + nPos.ToString()] = nOrderPos;
                        isSameField = true;
                    }
                    nOrderPos++;
                    if (isSameField)
                    {
                        break;
                    }
                }

                // Positions past 6 still receive keys in objValue, but the loop below reads only
                // slots 1 to 6.
                nPos++;
            }
            IHashObject returnObj = new HashObject();
            // Builds a new object from curData with CopyHashObject, then overwrites custvalue1 to
            // custvalue6.
            VchServiceUtils_Data.CopyHashObject(returnObj, curData, false);
            for (int n = 1; n < 7; n++)
            {
                //按对比结果设置单据编辑器中的值
                string strOrderSeq = objValue.GetValue<string>("custvalue" + n.ToString());
                if (string.IsNullOrEmpty(strOrderSeq))
                    returnObj["custvalue" + n.ToString()] = "";
                else
                    returnObj["custvalue" + n.ToString()] = curData["custvalue" + strOrderSeq];
            }
            return returnObj;
        }

        /// <summary>
        /// 取库存的某商品的尺码颜色数据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static IHashObjectList GetStockQty_KP(DbHelper dbHelper, IHashObject Param)
        {
            string strSQL = "";

            // Joins the stock header and detail on orderid and returns quantities for one
            // warehouse and product, sorted by color then size.
            strSQL = "select colorid,sizeid,cs.qty from goodsstocks s, goodsstockdetail cs ";
            strSQL += "where s.ktypeid='{0}' and ptypeid='{1}' and s.orderid=cs.orderid ";
            strSQL += "order by colorid,sizeid ";

            return dbHelper.Select(string.Format(strSQL, SqlStr(Param.GetValue<string>("ktypeid"))
                , SqlStr(Param.GetValue<string>("ptypeid"))));
        }

        /// <summary>
        /// 取库存的多商品的尺码颜色数据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static IHashObject GetStockQty_KP_Batch(DbHelper dbHelper, IHashObject Param, IList PtypeList)
        {
            string ptypeids = "";
            foreach (string str in PtypeList)
            {
                // Each id is escaped and quoted, and the trailing comma is trimmed, giving a list
                // such as 'a','b'.
                ptypeids += "'" + SqlStr(str) + "',";
            }
            ptypeids = ptypeids.TrimEnd(',');

            string strSQL = "";

            strSQL = "select ptypeid,colorid,sizeid,cs.qty from goodsstocks s, goodsstockdetail cs ";
            strSQL += "where s.ktypeid='{0}' and ptypeid in (" + ptypeids + ") and s.orderid=cs.orderid ";
            strSQL += "order by ptypeid,colorid,sizeid ";

            IHashObjectList lstData = dbHelper.Select(string.Format(strSQL, SqlStr(Param.GetValue<string>("ktypeid"))));

            IHashObject returnobj = new HashObject();
            // When no stock rows match, an empty object is returned rather than null.
            if (lstData == null || lstData.Count == 0)
                return returnobj;

            // Rows are grouped into one ArrayList per ptypeid. Because the query sorts by ptypeid,
            // colorid and sizeid, each list keeps color-then-size order.
            foreach (IHashObject qtyInfo in lstData)
            {
                ArrayList SizeColorQtyInfo;
                if (returnobj.ContainsKey(qtyInfo.GetValue<string>("ptypeid")))
                {
                    SizeColorQtyInfo = returnobj[qtyInfo.GetValue<string>("ptypeid")] as ArrayList;
                }
                else
                {
                    SizeColorQtyInfo = new ArrayList();
                }
                SizeColorQtyInfo.Add(qtyInfo);
                returnobj[qtyInfo.GetValue<string>("ptypeid")] = SizeColorQtyInfo;
            }

            return returnobj;
        }

        public static IHashObjectList GetVirtualStockQty(DbHelper dbHelper, IHashObject Param)
        {
            string strSQL = "";
            // UsableQty adds draft receipts to Qty and removes draft issues; VirtualQty adds the
            // six order quantity columns on top. For example, Qty 10, DraftQtyIn 2 and DraftQtyOut
            // 3 give UsableQty 9.
            strSQL += "select a.colorid,a.sizeid, a.Qty, a.Qty+a.DraftQtyIn-a.DraftQtyOut as UsableQty,";
            strSQL += "a.Qty+a.DraftQtyIn-a.DraftQtyOut+a.OrderQtybuy+a.OrderQtySendIn+a.OrderQtyJoinIn+a.OrderQtySale+a.OrderQtySendOut+a.OrderQtyJoinOut as VirtualQty ";
            strSQL += "from GoodsVirtual a ";
            strSQL += "where a.ktypeid='{0}' and ptypeid='{1}' ";
            strSQL += "order by colorid,sizeid ";
            strSQL = string.Format(strSQL, SqlStr(Param.GetValue<string>("ktypeid")), SqlStr(Param.GetValue<string>("ptypeid")));
            return dbHelper.Select(strSQL);
        }

        /// <summary>
        /// 取库存的某商品的尺码颜色单个数据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static IHashObjectList GetStockQty_KPCS(DbHelper dbHelper, IHashObject Param)
        {
            // The four values are bound as parameters on the caller's helper and the procedure's
            // rows are returned as they are.
            dbHelper.AddParameter("KTypeId", Param.GetValue<string>("ktypeid"));
            dbHelper.AddParameter("Ptypeid", Param.GetValue<string>("ptypeid"));
            dbHelper.AddParameter("ColorId", Param.GetValue<int>("colorid"));
            dbHelper.AddParameter("SizeId", Param.GetValue<int>("sizeid"));
            return dbHelper.ProcedureSelect("FZGetGoodsStockQty");
        }

        /// <summary>
        /// 取柜台价
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="BranchId"></param>
        /// <param name="PtypeId"></param>
        /// <returns></returns>
        public static IHashObject GetMarketDiscount(DbHelper dbHelper, string BranchId, string PtypeId)
        {
            string strSQL = "";
            strSQL += "Select tax, IsNull(p.price,0) as marketdiscount ";
            strSQL += "From (";
            // The inner query yields the tax rate and price type only for a branch with branchtype
            // 3 whose partner has a BtypeDistribute row of Type 3; if none exists, no row is
            // returned.
            strSQL += "Select d.taxrate as tax ,d.marketdiscountid From branch b,BtypeDistribute d ";
            strSQL += "Where branchtype=3 and b.branchid='{0}' and d.btypeid=b.btypeid and d.Type=3 ";
            strSQL += ") a ";
            // A left join keeps the row when the product has no price for that type, and IsNull
            // then reports marketdiscount as 0.
            strSQL += "Left Join ptypeprice p on p.PriceTypeid =a.marketdiscountid and p.ptypeid='{1}' ";
            strSQL = string.Format(strSQL, SqlStr(BranchId), SqlStr(PtypeId));
            return dbHelper.SelectFirstRow(strSQL);
        }

        public static IHashObjectList GetBarTypeList(DbHelper dbHelper)
        {
            string strSQL = "";
            dbHelper.FieldNameToLower = true;
            // Sets FieldNameToLower on the caller's helper, then returns the bar types with
            // printfirst rows first, each group ordered by pri.
            strSQL = "select * from ptypebartype order by printfirst desc,pri";
            return dbHelper.Select(strSQL);
        }

        //单据批量打印条码
        public static IHashObject GetBillPrintBarcode(DbHelper dbHelper, IHashObject Param)
        {
            dbHelper.FieldNameToLower = true;
            IHashObject returnObj = new HashObject();

            // Both detail lists are turned into label rows with the same bar type, and the results
            // go under data and data2.
            int printbartype = Param.GetValue<int>("printbartype");
            IList details1 = Param.GetValue<IList>("details");
            IList details2 = Param.GetValue<IList>("details2");

            returnObj["data"] = GetBarcodeDataList(dbHelper, details1, printbartype);
            returnObj["data2"] = GetBarcodeDataList(dbHelper, details2, printbartype);
            return returnObj;
        }

        public static IHashObjectList QueryGridBaseInfo_BarCode(IList ptypelist, IList coloridlist, IList sizeidlist)
        {
            string strSql = "";
            strSql += "with tmpptypebar as ";
            // row_number restarts for each product, color and size combination and orders by the
            // bar type's pri, so the outer filter id=1 keeps one barcode per combination, the one
            // with the lowest pri.
            strSql += " (select row_number()over(pARTITION by ptypeid,colorid,sizeid order by pri ) id, pri,barcode,ptypeid,colorid,sizeid from  ";
            strSql += "  (select t.pri,barcode,ptypeid,colorid,sizeid from  ";
            // Rows from ptypebar are given bartypeid 1, and the UNION with multibarlist drops
            // exact duplicate rows. The {0}, {1} and {2} placeholders each appear in both halves.
            strSql += "   (select 1 bartypeid, fullbarcode as barcode,ptypeid,colorid,sizeid from ptypebar";
            strSql += "    where ptypeid in ({0}) and colorid in ({1}) and sizeid in ({2}) ";
            strSql += "    union select bartypeid,barcode,ptypeid,colorid,sizeid from multibarlist ";
            strSql += "    where ptypeid in ({0}) and colorid in ({1}) and sizeid in ({2}) ";
            strSql += "    ) as M";
            strSql += "  left join ptypebartype t on M.bartypeid=t.bartypeid";
            strSql += "  ) as N ";
            strSql += " )";
            strSql += " select * from tmpptypebar where id=1";

            string strPtypeiIdRange = "", strColorIdRange = "", strSizeIdRange = "";
            // Any null or empty input list returns null before the database is touched.
            if (ptypelist == null || ptypelist.Count == 0)
                return null;
            if (coloridlist == null || coloridlist.Count == 0)
                return null;
            if (sizeidlist == null || sizeidlist.Count == 0)
                return null;

            foreach (string strPtypeid in ptypelist)
            {
                if (string.IsNullOrEmpty(strPtypeid)) continue;
                strPtypeiIdRange += string.Format("'{0}',", SqlStr(strPtypeid));
            }
            foreach (string colorid in coloridlist)
            {
                if (string.IsNullOrEmpty(colorid)) continue;
                strColorIdRange += "'" + SqlStr(colorid) + "',";
            }
            foreach (string sizeid in sizeidlist)
            {
                if (string.IsNullOrEmpty(sizeid)) continue;
                strSizeIdRange += "'" + SqlStr(sizeid) + "',";
            }
            // Null is also returned when a list holds only empty entries, since no IN list could
            // be built for it.
            if (string.IsNullOrEmpty(strPtypeiIdRange) || string.IsNullOrEmpty(strColorIdRange) || string.IsNullOrEmpty(strSizeIdRange))
                return null;
            strPtypeiIdRange = strPtypeiIdRange.TrimEnd(',');
            strColorIdRange = strColorIdRange.TrimEnd(',');
            strSizeIdRange = strSizeIdRange.TrimEnd(',');

            // Runs on its own helper rather than a caller's, and the helper is disposed when the
            // using block ends.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                strSql = string.Format(strSql, strPtypeiIdRange, strColorIdRange, strSizeIdRange);
                return dbHelper.Select(strSql);
            }
        }
        private static IList GetBarcodeDataList(DbHelper dbHelper, IList lstData, int nPrintBarType)
        {
            string strSQL = "";
            string strSQL2 = "";
            bool bOnlyEvenNumber = false;
            IList returnList = new List<IHashObject>();

            if (lstData == null || lstData.Count == 0)
                return returnList;

            // The two price types come from user settings and are passed to
            // GetPtypePriceByTypeAndId, cast to Pub_Price decimal places.
            string strPrintPriceType = AppUtils.CheckUserConfig("sysdata", "printprice", "");
            string strPrintPrice2Type = AppUtils.CheckUserConfig("sysdata", "printprice2", "");

            // strSQL2 is a template whose {0} is filled with the product id for both price columns
            // and the final WHERE clause.
            strSQL2 = "Select p.typeid, p.UserCode as [商品编号], p.FullName as [商品名称],Standard as 规格,area as 产地,Type as 型号 ";
            strSQL2 += ", Case CostMode When 0 Then '加权平均法' When 1 Then '先进先出法' When 2 Then '后进先出法' When 3 Then '手工指定法' End as [成本模式] ";
            strSQL2 += ",  CAST(dbo.GetPtypePriceByTypeAndId('" + SqlStr(strPrintPriceType) + "','{0}') as numeric(24," + AppUtils.ConfigNum.Pub_Price + ")) as [单价] ";
            strSQL2 += ",  CAST(dbo.GetPtypePriceByTypeAndId('" + SqlStr(strPrintPrice2Type) + "','{0}') as numeric(24," + AppUtils.ConfigNum.Pub_Price + ")) as [单价2] ";
            strSQL2 += ", Case FORMATID When  'bsc' Then '商品条码＋尺码＋颜色' When 'bcs' Then '商品条码＋颜色＋尺码' Else '' End as [条码格式] ";

            IHashObjectList assistTypeLst = dbHelper.Select("Select * From Assisttype Where choose = 1 order by typeorder");
            if (assistTypeLst != null)
            {

                foreach (IHashObject assistType in assistTypeLst)
                {
                    // Each chosen assist type, in typeorder, adds a subquery column named after
                    // its typename, with ] doubled so the bracketed alias stays valid.
                    strSQL2 += string.Format(",(Select UserName From AssistAttribute aa,PtypeAttribute pa Where aa.TypeID='{0}' And pa.PtypeId=p.typeid And aa.AttributeID=pa.AttributeID) as [{1}] "
                        , assistType.GetValue<int>("typeid", 0), (assistType.GetValue<string>("typename") + "").Replace("]", "]]"), "");
                }
            }
            strSQL2 += "From Ptype p Where typeId = '{0}'";

            // A detail contributes nothing when its typeid is empty, the product row is missing,
            // or it has no color quantity list.
            foreach (IHashObject objTemp in lstData)
            {
                string ptypeid = objTemp.GetValue<string>("typeid");
                if (string.IsNullOrEmpty(ptypeid))
                    continue;

                strSQL = string.Format(strSQL2, SqlStr(ptypeid));
                IHashObject ptypeData = dbHelper.SelectFirstRow(strSQL);

                if (ptypeData == null)
                {
                    continue;
                }


                if (!objTemp.ContainsKey(VchServiceUtils_CSDataField.DF_ColorQty) || objTemp[VchServiceUtils_CSDataField.DF_ColorQty] == null)
                {
                    continue;
                }

                foreach (IHashObject colorQty in objTemp.GetValue<IList>(VchServiceUtils_CSDataField.DF_ColorQty))
                {
                    int colorid = colorQty.GetValue<int>("colorid");

                    // A color entry without a size quantity list is skipped, so none of its sizes
                    // produce labels.
                    if (!colorQty.ContainsKey(VchServiceUtils_CSDataField.DF_SizeQty) || colorQty[VchServiceUtils_CSDataField.DF_SizeQty] == null)
                    {
                        continue;
                    }

                    foreach (IHashObject sizeQty in colorQty.GetValue<IList>(VchServiceUtils_CSDataField.DF_SizeQty))
                    {
                        int ncount = 1;
                        decimal count = sizeQty.GetValue<decimal>("qty");
                        if (!bOnlyEvenNumber)
                            ncount = Math.Abs(count) > 0 && Convert.ToInt32(Math.Abs(count)) < Math.Abs(count) ? Math.Abs(Convert.ToInt32(count)) + 1 : Math.Abs(Convert.ToInt32(count));

                        // Bar type 1 reads the full barcode from ptypebar; any other value reads
                        // MultiBarList filtered by that bartypeid.
                        if (nPrintBarType == 1)
                        {
                            strSQL = "select pb.fullbarcode as 条码,c.name as 颜色名称,s.name as 尺码名称 ";
                            strSQL += "from ptypebar pb,color c, size s ";
                            strSQL += "where pb.ptypeid='{0}' and pb.colorid={1} and pb.sizeid={2} ";
                            strSQL += "and pb.colorid=c.colorid and pb.sizeid = s.sizeid";
                        }
                        else
                        {
                            //返回多条码数据
                            strSQL = "select pb.barcode as 条码,c.name as 颜色名称,s.name as 尺码名称 ";
                            strSQL += "from MultiBarList pb,color c, size s ";
                            strSQL += "where pb.ptypeid='{0}' and pb.colorid={1} and pb.sizeid={2} and bartypeid={3}";
                            strSQL += "and pb.colorid=c.colorid and pb.sizeid = s.sizeid";
                        }
                        strSQL = string.Format(strSQL, SqlStr(ptypeid), colorid, sizeQty.GetValue<int>("sizeid"), nPrintBarType);
                        IHashObject codeData = dbHelper.SelectFirstRow(strSQL);

                        // A size with no barcode for the chosen type prints no labels.
                        if (codeData == null)
                        {
                            continue;
                        }

                        // Each copy is a new object holding the product columns followed by the
                        // barcode, color name and size name columns.
                        for (int i = 0; i < ncount; i++)
                        {
                            IHashObject returnParam = new HashObject();

                            foreach (KeyValuePair<string, object> pair in ptypeData)
                            {
                                returnParam.Add(pair);
                            }
                            foreach (KeyValuePair<string, object> pair in codeData)
                            {
                                returnParam.Add(pair);
                            }
                            returnList.Add(returnParam);
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// 获取打包单根据包ID
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList GetPackDetailByPackID(DbHelper dbHelper, string packid)
        {
            // Returns every pmdetail row whose pmid matches the escaped pack id.
            string strSql = string.Format("select * from pmdetail where pmid='{0}'", SqlStr(packid));
            return dbHelper.Select(strSql);
        }

    }
}

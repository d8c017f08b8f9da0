/*
 * Static helpers for statistics pages. They build comma-separated bill-type lists for exclusion
 * filters, query the BillName table into name and id lists, and read opening receivable and
 * payable totals from BType_ArApTotal. They also run the month-split and virtual-stock stored
 * procedures. Most methods open and dispose their own DbHelper. The internal ones, and
 * CheckVirtualStock, take the caller's DbHelper and add their parameters to it. Id lists that end
 * up inside SQL text pass through SafeIdList first.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.Stat;
using CarpaServer.Vch;
#endregion

namespace CarpaServer.Stat
{
    public class StatUtils
    {
        /// <summary>
        /// 调用日期间月份存储过程
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="mPageNo"></param>
        /// <returns></returns>
        public static int GetTwoDateMonth(string startDate, string endDate, int mPageNo)
        {
            // Returns only the @rowCount output. The @sDate and @eDate outputs are registered but
            // not read here.
            int mRowCount = 0;
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.AddParameter("@StartDate", startDate);
                    dbHelper.AddParameter("@EndDate", endDate);
                    dbHelper.AddParameter("@mPageNo", mPageNo);
                    dbHelper.AddOutputParameter("@rowCount", 0);
                    dbHelper.AddOutputParameter("@sDate", DateTime.Today);
                    dbHelper.AddOutputParameter("@eDate", DateTime.Today);
                    IHashObject outputs = dbHelper.ExecuteOutputParameterProcedure("Web_GetTwoDateMonth");
                    // The output value is cast directly to Int32, so a null or differently typed
                    // value throws.
                    mRowCount = (Int32)outputs["@rowCount"];
                }
                catch
                {
                    // Any failure, including the cast above, is replaced by this generic
                    // exception, and the original error is lost.
                    throw new Exception("执行存储过程Web_GetTwoDateMonth出错！\t\n");
                }
            }
            return mRowCount;
        }


        #region 取得amrBillString 用于过滤单据结存表 ExBillType 参数
        /// <summary>
        /// 取得amrBillString 用于过滤单据结存表 ExBillType 参数
        /// </summary>
        /// <returns></returns>
        public static string GetExBillTypeListForBeginning()
        {
            // A fixed list returned unchanged on every call.
            string mStr = "305,11,45,160,141,34,6,161,145,167,168,170,172,"
            + "116,115,128,129,189,190,148,149,151,150,36,93,84,85,181";
            return mStr;
        }
        #endregion

        #region 取得需排除的单据类型列表
        /// <summary>
        /// 取得需排除的单据类型列表
        /// </summary>
        /// <param name="checkPoint">检查点:DraftBillInput:补录  BillIndexAuditInput:单据索引审核単据明细查询 BillIndexStatReportInput：单据索引-报表查询</param>
        /// <returns></returns>
        public static string GetExBillTypeList(string checkPoint)
        {
            // Starts from a base list for each checkpoint, then appends further ids for each
            // version tag or setting that applies. The result can contain duplicates, which the
            // NOT IN style filter this list feeds ignores.
            string mStr;
            switch (checkPoint)
            {
                case "DraftBillInput":
                    mStr = "300,301,71,72,87,88,306,176,177,179,180,181,182,184,185,192,195,198,203,204";
                    // Several of the conditions below can hold at once, so their lists add up
                    // rather than replace each other.
                    if (AppUtils.IncludeVersionTag(AppUtils.V3VersionList) || AppUtils.IncludeVersionTag(AppUtils.A8VersionList))
                    {
                        mStr += ",177,178,179,180,181,182,184,185,186,195,191,197,198,200,196,192,196";
                    }
                    if (AppUtils.IncludeVersionTag("Qp_2s"))
                        mStr += ",195,192,196,200,198,197,191";
                    if (AppUtils.IncludeVersionTag("Qp_Mr"))
                        mStr += ",305,160,140,141,142,143,161,144,145,146,147,16,139,126,148,149,150,151,159,192,198";
                    if (AppUtils.IncludeVersionTag("Qp_Pj"))
                        mStr += ",305,160,140,141,142,143,161,144,145,146,147,16,139,126,148,149,150,151,159,183,192,198";
                    if (AppUtils.IncludeVersionTag(AppUtils.V3VersionList))
                        mStr += ",177,178,179,180,181,182,186";
                    if (AppUtils.IncludeVersionTag("V3_Net"))
                        mStr += ",148,149,150,151";
                    if (AppUtils.IncludeVersionTag(AppUtils.QpVersionList))
                        mStr += ",149,151,165,166,167,168,169,170,171,172,173,174,175";
                    // Only when IfSType is false are these two ids added, in every checkpoint.
                    if (SysData.IfSType == false)
                        mStr += ",187,188";
                    // Only the first two checkpoints depend on Costing. BillIndexStatReportInput
                    // always has these ids in its base list.
                    if (SysData.Costing != 0)
                    {
                        mStr += ",205,206";
                    }

                    break;


                case "BillIndexAuditInput":
                    mStr = "176,177,180,182,184,185,192,198,300,301,71,72,87,88,306,203,204";
                    if (AppUtils.IncludeVersionTag(AppUtils.V3VersionList) || AppUtils.IncludeVersionTag(AppUtils.A8VersionList))
                    {
                        mStr += ",177,178,179,180,182,186,195,191,197,198,200,196,192,196";
                    }
                    if (AppUtils.IncludeVersionTag("Qp_2s"))
                        mStr += ",195,192,196,200,198,197,191";
                    if (AppUtils.IncludeVersionTag("Qp_Pj"))
                        mStr += ",176,177,179,180,181,182,184,185,305,160,140,141,142,143,161,144,145,146,147,16,139,126,148,149,150,151,159,183,192,198";
                    if (AppUtils.IncludeVersionTag("Qp_Mr"))
                        mStr += ",176,177,180,181,182,184,185,305,160,140,141,142,143,161,144,145,146,147,16,139,126,148,149,150,151,159,192,198";
                    if (AppUtils.IncludeVersionTag(AppUtils.QpVersionList))
                        mStr += ",149,151,165,166,167,168,169,170,171,172,173,174,175";
                    if (SysData.IfSType == false)
                        mStr += ",187,188";
                    if (SysData.Costing != 0)
                    {
                        mStr += ",205,206";
                    }
                    break;
                case "BillIndexStatReportInput":
                    mStr = "300,301,71,72,87,88,306,141,143,145,147,77,203,204,205,206";
                    if (AppUtils.IncludeVersionTag(AppUtils.V3VersionList) || AppUtils.IncludeVersionTag(AppUtils.A8VersionList))
                    {
                        mStr += ",177,178,179,180,181,182,183,184,185,186,191,197,198,200,196,192,195";
                    }
                    if (AppUtils.IncludeVersionTag("V3_Net"))
                        mStr += ",148,149,150,151";
                    
                    if (AppUtils.IncludeVersionTag(AppUtils.QpVersionList))
                    {
                        //增加amr索引支持的港版的单据类型
                        mStr += ",149,151,165,166,167,168,169,170,171,172,173,174,175,176,177,179,180,181,182,183,184,185,186,198,200,192,195";
                        if (AppUtils.IncludeVersionTag("Qp_2s"))
                            mStr += ",195,192,196,200,198,197,191";
                        // These Qp sub-tags are checked only inside the QpVersionList branch in
                        // this checkpoint.
                        if (AppUtils.IncludeVersionTag("Qp_Pj,Qp_Mr"))
                            mStr += ",305,160,140,141,142,143,161,144,145,146,147,16,139,126,148,149,150,151,159";
                    }
                    if (SysData.IfSType == false)
                        mStr += ",187,188";

                    break;
                // An unrecognised checkpoint still gets a non-empty list, so callers never receive
                // an empty string.
                default:
                    mStr = "9999";
                    break;
            }
            return mStr;
        }
        #endregion

        #region 取得指定的单据类型名
        /// <summary>
        /// 取得指定的单据类型名
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList GetAuditBillTypeNames()
        {
            // The exclusion list is assembled first and then concatenated directly into the query
            // text.
            string typeStr = "71,72,87,88,306,"
                                 + "176,177,179,180,181,182,185,191,"
                                 + "197,198,200,196,192,203,204";
            // When FxOrNet is false, five more ids are excluded.
            if (SysData.FxOrNet == false)
            {
                typeStr += ",148,149,150,151,195";
            }
            if (AppUtils.productName == "QP")
            {
                typeStr += ",149,151,165,166,167,168,169,170,171,172,173,174,175,205,206";
                if (AppUtils.IncludeVersionTag("Qp_2s"))
                    typeStr += ",195,192,196,200,198,197,191";
            }

            if (AppUtils.productName == "V3" || AppUtils.productName == "A8")
            {
                typeStr += ",177,178,179,180,181,182,186,195,205,206";
            }
            if (SysData.IfSType == false)
                typeStr += ",187,188";
            string getInfosql = "select * from billname where billtype not in (" + typeStr + ")";
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList reList = dbHelper.Select(getInfosql);
                IHashObject getBillTypeM = new HashObject();
                getBillTypeM["billtype"] = "";
                getBillTypeM["billname"] = "所有单据类型";
                // A placeholder row with an empty billtype is inserted at index 0, ahead of the
                // queried rows.
                reList.Insert(0, getBillTypeM);
                return reList;
            }
        }
        #endregion

        #region 取得单据类型列表

        /// <summary>
        /// 取得单据类型列表
        /// </summary>
        /// <param name="excludeBillType">需排除的单据类型,以逗号分隔</param>
        /// <returns></returns>
        public static string GetBillTypeList(string excludeBillType)
        {
            //校验产品临时和正式授权码
            VchFunctionUtils.CheckInfo();
            // Returns "names;ids" in SortId order. For example, rows (A, 1) and (B, 2) build
            // ",A,B" and ",1,2", and Right(len-1) strips the leading comma, giving "A,B;1,2".
            string typeStr = "";
            string vchName = "";
            using (var dbHelper = AppUtils.CreateDbHelper())
            {

                // excludeBillType is reduced to integer items by SafeIdList before it is placed in
                // the query.
                DataTable dt = dbHelper.ExecuteSQL("SELECT * FROM BillName WHERE BillType NOT IN ("
                                     + SafeIdList(excludeBillType) + ") ORDER BY SortId ");
                foreach (DataRow row in dt.Rows)
                {
                    typeStr += "," + row["billname"];
                    vchName += "," + row["billtype"];
                }
            }
            return AppUtils.Right(typeStr, typeStr.Length - 1) + ";" + AppUtils.Right(vchName, vchName.Length - 1);
        }

        #endregion

        #region 取得进销存的期初单据类型
        /// <summary>
        /// Same "names;ids" shape as GetBillTypeList, but it includes only the given types and
        /// prefixes each name. For example, billtype 34 named X gives "期初X;34".
        /// </summary>
        public static string GetBillTypeListForBeginning(string billType)
        {
            string typeStr = "", vchName = "";
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteSQL("SELECT * FROM BillName WHERE BillType IN ("
                    + SafeIdList(billType) + ") ORDER BY SortId ");
                foreach (DataRow row in dt.Rows)
                {
                    typeStr += ",期初" + row["billname"];
                    vchName += "," + row["billtype"];
                }
            }
            return AppUtils.Right(typeStr, typeStr.Length - 1) + ";" + AppUtils.Right(vchName, vchName.Length - 1);
        }
        #endregion

        /// <summary>
        /// 只保留逗号分隔列表中的整数项
        /// </summary>
        private static string SafeIdList(string idList)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(idList)) return idList;
            List<string> ids = new List<string>();
            foreach (string item in idList.Split(','))
            {
                int id;
                // Items that are not integers are dropped, and kept items are normalised by
                // int.ToString. For example, " 12, x ,007" becomes "12,7".
                if (int.TryParse(item.Trim(), out id)) ids.Add(id.ToString());
            }
            return string.Join(",", ids);
        }

        #region 获取往来单位期初应收应付金额
        /// <summary>
        /// 根据往来单位和业务员类型获取往来单位期初应收应付金额
        /// </summary>
        /// <param name="btypeid">往来单位id</param>
        /// <param name="stypeid">业务员id</param>
        public static IHashObject GetBtypeArApTotal(string btypeid, string stypeid, string cid)
        {
            // All four totals start at 0, so the caller gets zeros when no row matches.
            IHashObject hs = new HashObject();
            hs["artotal"] = 0;
            hs["aptotal"] = 0;
            hs["ystotal"] = 0;
            hs["yftotal"] = 0;
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@btypeid", btypeid);
                // On V3, the fixed stypeid "00001" replaces the stypeid argument.
                dbHelper.AddParameter("@stypeid", AppUtils.productName == "V3" ? "00001" : stypeid);
                DataRow row = null;
                // A null cid queries without a currency filter. An empty cid runs no query at all
                // and returns the zero defaults.
                if (cid != null)
                {
                    if (cid.Length > 0)
                    {
                        dbHelper.AddParameter("@cid", cid);
                        row = dbHelper.ExecuteFirstRowSQL("SELECT TOP 1 * FROM BType_ArApTotal WHERE BTypeId = @btypeid AND STypeid = @stypeid AND cid=@cid");
                    }

                }
                else
                {
                    row = dbHelper.ExecuteFirstRowSQL("SELECT TOP 1 * FROM BType_ArApTotal WHERE BTypeId = @btypeid AND STypeid = @stypeid");
                }
                // Only the first matching row is used, because of TOP 1.
                if (row != null)
                {
                    hs["artotal"] = row["nartotal"];
                    hs["aptotal"] = row["naptotal"];
                    hs["ystotal"] = row["nystotal"];
                    hs["yftotal"] = row["nyftotal"];
                }
            }
            return hs;
        }

        /// <summary>
        /// 根据往来单位和业务员类型和币种获取往来单位期初应收应付金额
        /// </summary>
        /// <param name="btypeid">往来单位id</param>
        /// <param name="stypeid">业务员id</param>
        public static IHashObject GetBtypeArApTotalByCID(string btypeid, string stypeid, string cid)
        {
            IHashObject hs = new HashObject();
            hs["artotal"] = 0;
            hs["aptotal"] = 0;
            hs["ystotal"] = 0;
            hs["yftotal"] = 0;
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@btypeid", btypeid);
                dbHelper.AddParameter("@stypeid", AppUtils.productName == "V3" ? "00001" : stypeid);
                dbHelper.AddParameter("@cid", cid);
                // Unlike GetBtypeArApTotal, the cid filter is always applied, whether cid is null
                // or empty.
                DataRow row = dbHelper.ExecuteFirstRowSQL("SELECT TOP 1 * FROM BType_ArApTotal WHERE BTypeId = @btypeid AND STypeid = @stypeid AND CID=@cid");
                if (row != null)
                {
                    hs["artotal"] = row["nartotal"];
                    hs["aptotal"] = row["naptotal"];
                    hs["ystotal"] = row["nystotal"];
                    hs["yftotal"] = row["nyftotal"];
                }
            }
            return hs;
        }

        internal static IHashObject GetArApFromBtype(DbHelper dbHelper, IHashObject param)
        {
            // On V3, or when stypeid is given, this delegates to GetBtypeArApTotal, which opens
            // its own DbHelper instead of using the one passed in.
            if (AppUtils.productName == "V3" || !string.IsNullOrEmpty(param.GetValue<string>("stypeid", "")))
            {
                return GetBtypeArApTotal(param.GetValue<string>("typeid"), param.GetValue<string>("stypeid", ""), param.GetValue<string>("cid",null));
            }
            else
            {
                string employeeId = String.Empty;
                IHashObject hs = new HashObject();
                hs["artotal"] = 0;
                hs["aptotal"] = 0;
                hs["ystotal"] = 0;
                hs["yftotal"] = 0;
                // Looks up the employee assigned to dealbtypeid. Only a leaf (sonnum = 0),
                // non-deleted unit is matched.
                string sql = "select etypeid from btype where typeid = @btypeid and sonnum = 0 and deleted = 0 and isnull(etypeid,'''') <> ''''";
                dbHelper.AddParameter("@btypeid", param.GetValue<string>("dealbtypeid"));
                DataTable dtemployee = dbHelper.ExecuteSQL(sql);
                // Without an assigned employee, the zero defaults are returned.
                if (dtemployee.Rows.Count != 0)
                {
                    employeeId = dtemployee.Rows[0]["etypeid"].ToString();
                    // The totals row is found through the employee's stypeid, using typeid as the
                    // unit and always filtering on cid.
                    sql = "select a.* from BType_ArApTotal a inner join employee e on a.stypeid = e.stypeid and a.btypeid = @btypeid and e.typeid = @etypeid and a.cid=@cid";
                    dbHelper.AddParameter("@btypeid", param.GetValue<string>("typeid"));
                    dbHelper.AddParameter("@etypeid", employeeId);
                    dbHelper.AddParameter("@cid", param.GetValue<string>("cid"));
                    DataTable dt = dbHelper.ExecuteSQL(sql);
                    if (dt.Rows.Count != 0)
                    {
                        hs["artotal"] = dt.Rows[0]["nartotal"];
                        hs["aptotal"] = dt.Rows[0]["naptotal"];
                        hs["ystotal"] = dt.Rows[0]["nystotal"];
                        hs["yftotal"] = dt.Rows[0]["nyftotal"];
                    }
                }
                return hs;
            }
        }


        /// <summary>
        /// 获取往来单位期初未结算应收应付金额
        /// </summary>
        /// <param name="param">btypeid:往来单位ID; stypeid:业务员ID; flag:'ar:应收;ap:应付'</param>
        /// <returns>返回往来单位期初未结算应收应付金额</returns>
        internal static decimal GetBtypeArAp(DbHelper dbHelper, IHashObject param)
        {

            // Returns the unsettled opening amount rounded to 2 decimals, or 0 when no row
            // matches.
            string sql = "select * from btype_araptotal where btypeid=@btypeid and stypeid=@stypeid";
            dbHelper.AddParameter("@btypeid", param.GetValue<string>("btypeid"));
            dbHelper.AddParameter("@stypeid", AppUtils.productName == "V3" ? "00001" : param.GetValue<string>("stypeid"));
            IHashObjectList infos = dbHelper.Select(sql);
            if (infos.Count == 0) return 0;
            IHashObject info = infos[0];
            // "ar" gives the receivable total minus the received total. Any other flag gives the
            // payable total minus the paid total. For example, nartotal 150.237 and nystotal 50
            // give 100.24.
            if (param.GetValue<string>("flag") == "ar")
            {
                return Math.Round(info.GetValue<decimal>("nartotal") - info.GetValue<decimal>("nystotal"), 2);
            }
            else
            {
                return Math.Round(info.GetValue<decimal>("naptotal") - info.GetValue<decimal>("nyftotal"), 2);
            }
        }

        /// <summary>
        /// 获取往来单位指定币种的期初未结算应收应付金额
        /// </summary>
        /// <param name="param">btypeid:往来单位ID; stypeid:业务员ID; cid:币种; flag:'ar:应收;ap:应付'</param>
        /// <returns>返回往来单位期初未结算应收应付金额</returns>
        internal static decimal GetBtypeArApByCID(DbHelper dbHelper, IHashObject param)
        {

            // Same calculation as GetBtypeArAp, with an added currency filter on cid.
            string sql = "select * from btype_araptotal where btypeid=@btypeid and stypeid=@stypeid and cid=@cid";
            dbHelper.AddParameter("@btypeid", param.GetValue<string>("btypeid"));
            dbHelper.AddParameter("@cid", param.GetValue<string>("cid"));
            dbHelper.AddParameter("@stypeid", AppUtils.productName == "V3" ? "00001" : param.GetValue<string>("stypeid"));
            IHashObjectList infos = dbHelper.Select(sql);
            if (infos.Count == 0) return 0;
            IHashObject info = infos[0];
            if (param.GetValue<string>("flag") == "ar")
            {
                return Math.Round(info.GetValue<decimal>("nartotal") - info.GetValue<decimal>("nystotal"), 2);
            }
            else
            {
                return Math.Round(info.GetValue<decimal>("naptotal") - info.GetValue<decimal>("nyftotal"), 2);
            }
        }
        #endregion

        //该方法用于验证库存
        public static bool CheckVirtualStock(DbHelper dbHelper, string[] ktypeids, string[] ptypeids, string[] qtys, string[] units, string billnumberid)
        {
            // The arrays are read in parallel up to ktypeids.Length, so ptypeids, qtys and units
            // must be at least that long. Every ktypeid must be non-empty, or the method throws
            // before any database call.
            bool is_success = false;
            string _ktypeids = string.Empty;
            string _ptypeids = string.Empty;
            string _qtys = string.Empty;
            string _units = string.Empty;
            for (int i = 0; i < ktypeids.Length; i++)
            {
                if (string.IsNullOrEmpty(ktypeids[i]))
                {
                    throw new Exception("单据仓库信息不完整，无法进行虚拟库存检测，请确认！");
                }
                else
                {
                    // Each list is built with a leading comma, which Substring(1) removes below.
                    // Because of that, an empty ktypeids array makes Substring(1) throw on the
                    // empty string.
                    _ktypeids = _ktypeids + "," + ktypeids[i].ToString();
                    _ptypeids = _ptypeids + "," + ptypeids[i].ToString();
                    _qtys = _qtys + "," + qtys[i].ToString();
                    _units = _units + "," + units[i].ToString();
                }
            }
            // The current user's id is sent as the operator along with the comma-joined lists.
            dbHelper.AddParameter("@operatorid", UserInfo.UserID);
            dbHelper.AddParameter("@ktypeid", _ktypeids.Substring(1)); //使用，
            dbHelper.AddParameter("@ptypeid", _ptypeids.Substring(1));
            dbHelper.AddParameter("@qty", _qtys.Substring(1));
            dbHelper.AddParameter("@unit", _units.Substring(1));
            dbHelper.AddParameter("@billnumberid", billnumberid);
            DataTable dt_Result = dbHelper.ExecuteProcedure("Web_QueryCompareVirtualStock");
            // Returns true whenever the procedure returns at least one row, and false when it
            // returns none.
            if (dt_Result.Rows.Count > 0)       //超出库存
            {
                is_success = true;
            }
            return is_success;
        }

    }
}

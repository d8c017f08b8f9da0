/*
 * Fetches complete selector lists in a single call for three kinds of base data: ptype rows
 * through Web_SearchOneP, B rows through Web_SearchOneB, and A rows through Web_SearchOneACarpa.
 * Each method asks for page 1 with a page size of one million, so all matches come back together.
 * Any result over 500 rows is then rejected with an exception. The methods write derived values
 * into the caller's queryParams while preparing the call, so the same hash holds them afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.XPath;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 选择器工具服务类。
    /// </summary>
    public class SelectorUtilsService
    {
        public SelectorUtilsService()
        { }

        /// <summary>
        /// 获取基础表数据,通用.
        /// </summary>
        public static DataTable GetBaseInfoAll(IHashObject queryParams)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                //传入的数据
                queryParams["dbname"] = "ptype";
                // dbname is set to ptype just above, whatever the caller sent, so chvDBName is
                // always ptype.
                dbhelper.AddParameter("chvDBName", queryParams["dbname"]);
                dbhelper.AddParameter("chvParid", queryParams["parid"]);
                dbhelper.AddParameter("intBillType", queryParams["billtype"]);
                dbhelper.AddParameter("chvKTypeName", queryParams["ktypename"]);
                dbhelper.AddParameter("chvBTypeName", queryParams["btypename"]);
                // Math.Ceiling(0.000002m) is 1. With a page size of 1000000, the procedure is
                // asked for a first page large enough to hold every match.
                dbhelper.AddParameter("intPageNo", Math.Ceiling(0.000002m));
                dbhelper.AddParameter("intPageSize", 1000000);
                dbhelper.AddParameter("chvOperatorID", UserInfo.UserID);
                dbhelper.AddParameter("chvBillDate", queryParams["billdate"]);
                dbhelper.AddParameter("chvETypeName", queryParams["etypename"]);
                dbhelper.AddParameter("chvVipCardCode", queryParams["vipcardcode"]);
                // inorout is given 0 through CheckSetValue before it is read on the next line.
                queryParams.CheckSetValue("inorout", 0);
                dbhelper.AddParameter("intInOrOut", queryParams["inorout"]);
                // The optional text filters are each read with an empty-string default.
                dbhelper.AddParameter("chvusercode", queryParams.GetValue<string>("usercode", ""));
                dbhelper.AddParameter("chvfullname", queryParams.GetValue<string>("fullname", ""));
                dbhelper.AddParameter("chventrycode", queryParams.GetValue<string>("entrycode", ""));
                dbhelper.AddParameter("chvdwgno", queryParams.GetValue<string>("dwgno", ""));
                dbhelper.AddParameter("chvarea", queryParams.GetValue<string>("area", ""));
                dbhelper.AddParameter("chvtype", queryParams.GetValue<string>("type", ""));
                dbhelper.AddParameter("chvgeneraltype", queryParams.GetValue<string>("generaltype", ""));
                dbhelper.AddParameter("chvgeneraldwgno", queryParams.GetValue<string>("generaldwgno", ""));
                dbhelper.AddParameter("chvSTypeid", queryParams.GetValue<string>("stypeid", ""));
                dbhelper.AddParameter("ifType", 1);
                // intRowCount is registered as an output parameter that starts at 0.
                dbhelper.AddOutputParameter("intRowCount", 0);
                dbhelper.AddParameter("cargokid2", queryParams.GetValue<string>("cargoktypeid", ""));
                dbhelper.AddParameter("cargoid", queryParams.GetValue<string>("cargoid", ""));
                // usecargo turns the boolean UserConfig.mngcargospace into 1 or 0.
                dbhelper.AddParameter("usecargo", UserConfig.mngcargospace ? 1 : 0);

                DataTable tbl = dbhelper.ExecuteProcedure("Web_SearchOneP");
                // A first row whose usercode is the marker text inefficacy means the stock choice
                // was rejected. That row is turned into the exception below instead of being
                // returned as data.
                if (tbl.Rows.Count > 0 && Convert.ToString(tbl.Rows[0]["usercode"]) == "inefficacy")
                {
                    throw new Exception("您没有指定仓库 或 指定的仓库无效！");
                }
                // The cap is checked after the full fetch: 501 rows throw, and 500 rows are
                // returned.
                if (tbl.Rows.Count > 500)
                {
                    throw new Exception("数量不能大于500！");
                }
                return tbl;
            }
        }

        public static DataTable GetBaseBInfoAll(IHashObject queryParams)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                //传入的数据
                queryParams["chrBTypeLx"] = BtypeClass(queryParams);
                queryParams["parid"] = queryParams.GetValue<string>("parid", string.Empty);
                // filter is copied from FilterStr, and the Mode line below reads it, so this line
                // must come first. For example, FilterStr "abc" gives Mode FullNameOrUserCode, and
                // a missing FilterStr gives an empty Mode.
                queryParams["filter"] = queryParams.GetValue<string>("FilterStr", string.Empty);
                queryParams["OperatorID"] = UserInfo.UserID;
                queryParams.CheckSetValue("stypeid", UserInfo.StypeID); //用于供应商属性过滤
                queryParams["Mode"] = string.IsNullOrEmpty(queryParams.GetValue<string>("filter", string.Empty)) ? "" : "FullNameOrUserCode"; //如果有关键字就显示全部,没有就只显示第一级
                queryParams["intPageNo"] = Math.Ceiling(0.000002m);
                queryParams["intPageSize"] = 1000000;
                queryParams["intRowCount"] = 0;
                queryParams["iftype"] = 1; //表示是从前台来的查询条件
                // The whole queryParams hash, with the keys set above, goes to ExecuteProcedure.
                DataTable tbl = AppUtilsFunction.ExecuteProcedure("Web_SearchOneB", queryParams);
                if (tbl.Rows.Count > 500)
                {
                    throw new Exception("数量不能大于500！");
                }
                return tbl;
            }
        }

        /// <summary>
        /// Returns "3" when BTypeLx is missing or empty, or whenever UserConfig.BtypeAll is true.
        /// Otherwise it returns BTypeLx as given: for example, "1" with BtypeAll false stays "1".
        /// </summary>
        private static string BtypeClass(IHashObject _params)
        {
            if (string.IsNullOrEmpty(_params.GetValue<string>("BTypeLx", string.Empty)) || UserConfig.BtypeAll) return "3";
            else return _params.GetValue<string>("BTypeLx");
        }

        public static DataTable GetBaseAInfoAll(IHashObject queryParams)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                //传入的数据
                string receiveBill = ",11,45,160,141,167,168,172,4,93,85,148,149,195,305,196,";
                // The two lists share no code, so at most one of the checks below changes pretype.
                string payBill = ",34,6,161,145,170,66,128,129,36,84,150,151,";
                string _billtype = queryParams.GetValue<string>("billtype", "");
                queryParams["pretype"] = "";
                // Codes are matched with a comma on each side, so billtype 1 looks for ",1," and
                // does not match ",11,". An empty billtype looks for ",," and leaves pretype
                // empty.
                if (receiveBill.Contains("," + _billtype + ",")) queryParams["pretype"] = "ar";
                if (payBill.Contains("," + _billtype + ",")) queryParams["pretype"] = "ap";
                dbhelper.AddParameter("chvquerytype", queryParams["type"]);
                dbhelper.AddParameter("pretype", queryParams.GetValue<string>("pretype", ""));
                dbhelper.AddParameter("billtype", queryParams.GetValue<string>("billtype", ""));
                dbhelper.AddParameter("chvParid", queryParams["parid"]);
                dbhelper.AddParameter("chvPOS", queryParams["filter"]);
                dbhelper.AddParameter("intPageNo", Math.Ceiling(0.000002m));
                dbhelper.AddParameter("intPageSize", 1000000);
                dbhelper.AddParameter("chvOperatorID", UserInfo.UserID);
                // stypeid and @denominated are always sent empty from this method.
                dbhelper.AddParameter("stypeid", "");
                dbhelper.AddParameter("ifType", 1); //表示是从前台来的查询条件
                dbhelper.AddParameter("@denominated", "");
                dbhelper.AddOutputParameter("intRowCount", 0);
                DataTable tbl = dbhelper.ExecuteProcedure("Web_SearchOneACarpa");
                if (tbl.Rows.Count > 500)
                {
                    throw new Exception("数量不能大于500！");
                }
                return tbl;
            }
        }
    }
}

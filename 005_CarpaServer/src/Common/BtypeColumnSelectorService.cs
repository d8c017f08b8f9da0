/*
 * Backs a selector page for btype records: Initialize fills the page Context with permission
 * flags, a default stypeid and a paged data source, and two web methods answer lookups made from
 * the page. BtypeColumnSelectorPagerSource turns the page parameters into stored procedure inputs,
 * runs Web_SearchOneB once per page and keeps the procedure's output values so DoSum can report
 * the total row count. BtypeColumnSelectorHelper builds the query behind ToCustomCheck, and
 * typename, btypeAll and the first five characters of typeid decide whether that query runs at
 * all.
 */
using System;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
    #region BtypeColumnSelectorService
    [NeedLogin]
    public class BtypeColumnSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // For the two listed product names, a missing or empty stypeid is replaced with
            // "00001" before anything below reads it, and the two balance visibility flags at the
            // end depend on it being set.
            if (AppUtils.productName == "V3" || AppUtils.productName == "QP")
            {
                if (!PageParams.ContainsKey("stypeid") || PageParams["stypeid"].ToString() == "")
                {
                    PageParams["stypeid"] = "00001";
                }
            }
            Context["Mbty"] = UserInfo.PublicManBty;
            Context["Mbty2"] = UserInfo.PublicManBty2;
            // The data source keeps the same PageParams object, so the keys its constructor writes
            // also appear in PageParams.
            Context["btypeDataSource"] = new BtypeColumnSelectorPagerSource(PageParams);
            Context["sysCount"] = 5;
            Context["AddBtypeVisible"] = AddBtypeVisible();
            Context["ifmult"] = PageParams["ifMult"];
            // Each balance column is shown only when its permission is granted and stypeid is
            // non-empty; for the two products handled above stypeid has just been defaulted, so
            // there only the permission decides.
            Context["isVisibleArtatal"] = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL 
                && !(PageParams["stypeid"].ToString() == "");
            Context["isVisibleAptotal"] = Limit.LIMIT_PTYPE_PAYBALANCE_BILL 
                && !(PageParams["stypeid"].ToString() == "");
        }

        /// <summary>
        /// True when either of the two add-new limits is granted.
        /// </summary>
        private bool AddBtypeVisible()
        {
            if (Limit.LIMIT_SUPPLY_BASE_ADDNEW || Limit.LIMIT_CLIENT_BASE_ADDNEW)
                return true;

            return false;
        }

        [WebMethod]
        public DataTable GetBtypeAll(IHashObject pageParams)
        {
            DataTable dt = SelectorUtilsService.GetBaseBInfoAll(pageParams);
            return dt;
        }

        /// <summary>
        /// Opens a DbHelper just for this call; the helper adds its parameters to it, and it is
        /// disposed once the selected list has been returned.
        /// </summary>
        [WebMethod]
        public IHashObjectList ToCustomCheck(string etypeID, string typeid, string typename, bool btypeAll)
        {
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                BtypeColumnSelectorHelper helper = new BtypeColumnSelectorHelper();
                IHashObjectList list = helper.OperatorToCustomCheck(etypeID, typeid, typename, btypeAll, objDbHelper);
                return list;
            }
        }

    }
    #endregion

    #region BtypeColumnSelectorPagerSource
    /// <summary>
    /// Serializable, but the procedure's output values in data are not serialized and exist only
    /// after DoQuery has run on this instance.
    /// </summary>
    [Serializable]
    public class BtypeColumnSelectorPagerSource : XWSpPagerDataSource
    {
        public BtypeColumnSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams refers to the caller's page parameter object, so every key written below
            // is added to that object as well.
            queryParams = pageParams;

            queryParams["chrBTypeLx"] = BtypeClass(pageParams);
            queryParams["parid"] = pageParams.GetValue<string>("parId", string.Empty);//根父id
            queryParams["filter"] = pageParams.GetValue<string>("FilterStr", string.Empty);//查询条件
            queryParams["OperatorID"] = UserInfo.UserID;//操作员ID

            //子类型
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);

        }

        [NonSerialized]
        private IHashObject data;

        /// <summary>
        /// Returns "3" when BTypeLx is missing or empty or the user config selects all types;
        /// otherwise it returns BTypeLx unchanged.
        /// </summary>
        private string BtypeClass(IHashObject _params)
        {
            if (string.IsNullOrEmpty(_params.GetValue<string>("BTypeLx", string.Empty)) || UserConfig.BtypeAll)//为空或者为全部
                return "3";
            else
                return _params.GetValue<string>("BTypeLx");
        }

        /// <summary>
        /// The total comes from the intRowCount output value that DoQuery stored in data, so DoSum
        /// must run after DoQuery on the same instance; the returned sums are always empty.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // Mode is "FullNameOrUserCode" only when a filter is present, otherwise an empty
            // string.
            queryParams["Mode"] = string.IsNullOrEmpty(queryParams.GetValue<string>("filter", string.Empty)) ? "" : "FullNameOrUserCode";
            // Turns the zero-based first row into a one-based page number: first 0 with count 10
            // gives ceil(0.1) = 1, and first 20 with count 10 gives ceil(2.1) = 3.
            queryParams["intPageNo"] = Math.Ceiling(((decimal)first + 1) / count);
            queryParams["intPageSize"] = count;
            // intRowCount is sent as 0 and read back from the output values after the call.
            queryParams["intRowCount"] = 0;
            queryParams["iftype"] = 0;
            // Every listed product name and the default case end with Web_SearchOneB.
            string spName = "Web_SearchOneB";
            switch (AppUtils.productName)
            {
                case "STOCKYJ":
                    spName = "Web_SearchOneB";
                    break;
                case "STOCK":
                    spName = "Web_SearchOneB";
                    break;
                case "V3":
                    spName = "Web_SearchOneB";
                    break;
                case "CLOTH":
                    spName = "Web_SearchOneB";
                    break;
                case "QP":
                    spName = "Web_SearchOneB";
                    break;
                case "MOLD":
                    spName = "Web_SearchOneB";
                    break;
                case "SWEAD":
                    spName = "Web_SearchOneB";
                    break;
                case "GOOD":
                    spName = "Web_SearchOneB";
                    break;
                default:
                    break;
            }
            // Runs the procedure with all query parameters and stores its output values in data
            // for DoSum.
            return AppUtilsFunction.ExecuteProcedureAndOutputParameter(spName, queryParams, out data);
        }
    }
    #endregion 
    #region BtypeColumnSelectorHelper
    public class BtypeColumnSelectorHelper
    {
        /// <summary>
        /// Returns the TypeId rows from F_GetAllManagerBaseTypeId joined to btype, or an empty list
        /// when no query applies; both parameters are bound before any branch is chosen.
        /// </summary>
        public IHashObjectList OperatorToCustomCheck(string etypeID, string typeid, string typename, bool btypeAll, DbHelper objDbHelper)
        {
            string strSQL = string.Empty;
            objDbHelper.AddParameter("@etypeID", etypeID);
            objDbHelper.AddParameter("@typeid", typeid);
            // With btypeAll or typename "btype", the query always runs, whatever typeid holds.
            if (btypeAll || typename == "btype")//所有往来单位
            {
                strSQL = string.Format(
                    " SELECT a.TypeId FROM F_GetAllManagerBaseTypeId(@typeid,2,@etypeID) a " +
                    " INNER JOIN btype b on a.TypeId=b.typeId ");

            }
            else
            {
                // A blank typeid returns a list holding one empty HashObject, unlike the empty
                // list returned when no query is chosen.
                if (typeid.Trim().Length == 0)
                {
                    return new HashObjectList() { new HashObject() };
                }
                // Only the first five characters decide, and a non-blank typeid shorter than five
                // makes Substring throw. Example: typename "bktype" with typeid "0000100002"
                // matches "00001" and runs the query, while the same typeid with any other
                // typename does not, because that branch needs "00002".
                string strTypeid = typeid.Substring(0, 5);
                if (typename == "bktype")
                {
                    if (strTypeid == "00001")
                        strSQL = string.Format(
                        " SELECT a.TypeId FROM F_GetAllManagerBaseTypeId(@typeid,2,@etypeID) a " +
                            " INNER JOIN btype b on a.TypeId=b.typeId ");

                }
                else
                {
                    if (strTypeid == "00002")
                        strSQL = string.Format(
                        " SELECT a.TypeId FROM F_GetAllManagerBaseTypeId(@typeid,2,@etypeID) a " +
                            " INNER JOIN btype b on a.TypeId=b.typeId ");
                }

            }
            // strSQL stays empty when the typeid prefix did not match the branch its typename
            // chose.
            if (strSQL.Trim().Length > 0)
                return objDbHelper.Select(strSQL);
            else
                return new HashObjectList();
        }
    }
    #endregion
}

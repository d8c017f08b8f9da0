/*
 * Backs two commission pages. NewJ_Js_CommissionListBaseService puts a paged
 * JCommissionListDataSource into the page context, and its getHaveData web method asks a stored
 * procedure whether any rows match the given filters. The data source writes defaults into the
 * page parameters in its constructor, and DoQuery later sends that same parameter object to
 * Web_NewJCommissionListQuery. CommissionInitBaseService prepares the setup page: it resolves the
 * settlement unit id and name, the branch fields and several display flags into the context. Its
 * web methods check whether a branch has children, map a warehouse to its branch, and read a
 * branch's started flag.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web;
using CarpaServer.Service;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class NewJ_Js_CommissionListBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The data source is stored under this key for the page to bind, and its constructor
            // changes PageParams in place.
            base.Context["JCommissionListDataSource"] = new JCommissionListDataSource(base.PageParams);
        }

        /// <summary>
        /// 判断是否存在相关数据
        /// </summary>
        [WebMethod]
        public bool getHaveData(HashObject queryParams)
        {
            DataTable dt = new DataTable();
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // The arguments are positional in this order: user id, type, curId, jtype,
                // stypeid. Reordering them shifts every value into another procedure parameter.
                // The returned DataTable is still used after the helper is disposed.
                dt = helper.ExecuteProcedure("GP_GetProductDiscFromCommission", new object[] { UserInfo.UserID, queryParams["type"], queryParams["curId"], queryParams["jtype"], queryParams["stypeid"] });
            }
            // One or more rows gives true, and an empty result gives false.
            return dt.Rows.Count != 0;
        }
    }

    [Serializable]
    public class JCommissionListDataSource : XWDbPagerDataSource
    {
        public JCommissionListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the caller's PageParams object itself, so every default written below
            // is also visible to the page service.
            queryParams = pageParams;
            // An empty btypeid is replaced. It becomes "00000" when UserConfig.BtypeAll is set,
            // otherwise PublicManBty for type "WJ" and PublicManBty2 for any other type.
            // ToString() requires the key to hold a non-null value.
            if (queryParams["btypeid"].ToString() == "")
                queryParams["btypeid"] = UserConfig.BtypeAll ? "00000" : (queryParams["type"].ToString() == "WJ" ? UserInfo.PublicManBty : UserInfo.PublicManBty2);
            if (queryParams["ptypeid"].ToString() == "")
                queryParams["ptypeid"] = UserInfo.PublicManPty;
            // mtype repeats type, and OperatorID carries the current user into the procedure
            // together with the rest of the parameters.
            queryParams["mtype"] = queryParams["type"];
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The dbHelper argument is not used. The query runs through AppUtilsFunction with the
            // whole queryParams object.
            return AppUtilsFunction.ExecuteProcedure("Web_NewJCommissionListQuery", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Registers the quantity and total columns of the result as summary items.
            items.Add("sqnojsqty");
            items.Add("sqnojstotal");
            items.Add("qmnojsqty");
            items.Add("qmnojstotal");
            items.Add("fhqty");
            items.Add("fhtotal");
            items.Add("thqty");
            items.Add("thtotal");
            items.Add("jsqty");
            items.Add("jstotal");
        }
    }

    /// <summary>
    /// CommissionInitBase 的摘要说明
    /// </summary>
    [NeedLogin]
    public class CommissionInitBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // ifshowbtype is false when AppUtils.productName equals either listed name and true
            // otherwise. The 0/1 comparison only turns the ternary into a bool.
            base.Context["ifshowbtype"] = ((AppUtils.productName.Equals("A8") || AppUtils.productName.Equals("V3")) ? 0 : 1)==1;

            string type = base.PageParams["type"].ToString();
            string btypeid = base.PageParams["btypeid"].ToString();
            // The name is looked up for the incoming id first, and a fixed display label then
            // replaces it when the id is "00000".
            string btypeName = AppUtils.GetBaseFullName("btype", btypeid);
            if (btypeid == "00000")
                btypeName = "全部结算单位";
            // Without BtypeAll, "00000" is not kept. Type "140" switches to "00001" and any other
            // type to "00002", and the name is looked up again for the new id.
            if (!UserConfig.BtypeAll && btypeid == "00000")
            {
                btypeid = type == "140" ? "00001" : "00002";
                btypeName = type == "140" ? AppUtils.GetBaseFullName("btype", "00001") : AppUtils.GetBaseFullName("btype", "00002");
            }

            IHashObject obj = new HashObject();
            obj["btypeid"] = btypeid;
            obj["bfullname"] = btypeName;
            obj["stypeid"] = base.PageParams.GetValue<string>("stypeid");
            obj["sfullname"] = base.PageParams.GetValue<string>("sfullname");
            base.Context["obj"] = obj;
            // Type "140" asks GetBtypeAll for "1", and every other type asks for "cg".
            base.Context["bTypeLx"] = type == "140" ? AppUtils.GetBtypeAll("1") : AppUtils.GetBtypeAll("cg");
            base.Context["serialVisible"] = (AppUtils.CheckCanSerial() ? 1 : 0) == 1;
            base.Context["list"] = new CommissionStartListPagerSource(base.PageParams);
            // The branch falls back to UserInfo.StypeID when the page passed no stypeid. iniFlag
            // and IsEnabled are always opposites.
            string stypeid = base.PageParams.ContainsKey("stypeid") ? base.PageParams["stypeid"].ToString() : UserInfo.StypeID;
            base.Context["iniFlag"] = ServiceUtils.GetIniSflag(stypeid);
            base.Context["IsEnabled"] =!ServiceUtils.GetIniSflag(stypeid);
        }


        /// <summary>
        /// 判断机构是否有下级
        /// </summary>   
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool IsNotSon(string stypeid)
        {
            bool isson  = false;
            // A null or empty id, or a comma-separated list, returns true without querying the
            // database.
            if (string.IsNullOrEmpty(stypeid))
                return true;
            else
                if (stypeid.Contains(","))
                    return true;
                else
                {

                    // Single quotes in the id are doubled so the value stays inside one quoted
                    // literal.
                    string strSQL = "select sonnum,typeid from stype where typeid='" + stypeid.Replace("'", "''") + "'";
                    DataRow dr = AppUtilsFunction.ExecuteFirstRowSQL(strSQL);

                    // Any failure reading sonnum, such as no matching row, is rethrown as an
                    // exception whose message asks the user to choose the branch again.
                    try
                    {
                        // The branch has children when sonnum is greater than zero.
                        isson = Convert.ToInt32(dr["sonnum"]) > 0;
                    }
                    catch
                    {
                        throw new Exception("该分支机构不存在，可能已经被删除，请重新选择！");
                    }
                  
                    return isson;
                }
        }

        /// <summary>
        /// 通过仓库id得到机构id
        /// </summary>   
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public string GetStypeid(string ktypeid)
        {
            // A null ktypeid formats as an empty string inside the quotes.
            string strSQL = string.Format("select stypeid from stock where typeid='{0}'", ktypeid == null ? null : ktypeid.Replace("'", "''"));
            DataRow dr = AppUtilsFunction.ExecuteFirstRowSQL(strSQL);
            // Returns the stypeid of the first row found for the warehouse.
            return dr["stypeid"].ToString();
        }

        /// <summary>
        /// 判断机构是否已经启用。
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public bool IsIniSflag(string stypeid)
        {
            return ServiceUtils.GetIniSflag(stypeid);
        }


    }
}

/*
 * Backs a single-pick lookup page for either descriptions or summaries. The page service reads and
 * defaults the request parameters, publishes view settings into Context, and hands the same
 * parameter collection to a paged data source. That data source pins the type and blanks the
 * filter fields. Each query then goes through a helper that calls Web_QuerySearchOneBaseInfo with
 * fourteen positional arguments. Every key the helper reads must exist by then, so the defaults
 * added in Initialize must be in place before the data source is built.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
namespace CarpaServer.Common
{
    /// <summary>
    /// 查询摘要/说明（选中不退出）
    /// </summary>
    [NeedLoginAttribute]
    public class SearchExpOrComSingleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty strflag falls back to "E"; the upper-cased copy is only used locally for
            // Context, while the procedure later receives the page's own strflag value unchanged.
            string strflag = !string.IsNullOrEmpty(PageParams["strflag"].ToString()) ? PageParams["strflag"].ToString().ToUpper() : "E";
            string userid = UserInfo.UserID;
            string filterstr = PageParams["filterstr"].ToString();
            string btypelx = PageParams["btypelx"].ToString();
            if (string.IsNullOrEmpty(filterstr)) filterstr = "";
            string durl = PageParams["durl"].ToString();
            string dbilltypeflag = PageParams["dbilltypeflag"].ToString();

            // Each key is added only when absent, so the helper's lookups of strbaseid and userid
            // always find a key; an existing value, even an empty one, is kept.
            if (!PageParams.ContainsKey("strbaseid")) PageParams.Add("strbaseid", "");
            if (!PageParams.ContainsKey("userid")) PageParams.Add("userid", UserInfo.UserID);
            if (!PageParams.ContainsKey("barCodePrint")) PageParams.Add("barCodePrint", "0");
            if (!PageParams.ContainsKey("hClear")) PageParams.Add("hClear", "1");


            int userDeRowCount1 = 14;//用户自定义需要显示到的行数

            Context["userDeRowCount"] = userDeRowCount1;
            // The test lower-cases the upper-cased flag, so "exp" in any letter case gives "说明",
            // and anything else, including the default "E", gives "摘要".
            Context["repname"] = strflag.ToLower() == "exp" ? "说明" : "摘要";
            Context["showNew"] = strflag.ToLower() == "exp" ? Limit.LIMIT_COMMON_EXPANDCOM_EXP_ADDNEW : Limit.LIMIT_COMMON_EXPANDCOM_COM_ADDNEW;
            //只有辅助里显示‘新增’，单据中不显示
            if (PageParams.ContainsKey("tag") && PageParams.GetValue<string>("tag") == "BB")
            {
                // Overrides the permission result for tag BB, whatever right the user holds.
                Context["showNew"] = false;
            }
            Context["SearchExpOrComSingleDataSource"] = new SearchExpOrComSingleDataSource(PageParams);
            Context["sysCount"] = 5;
        }
    }

    [Serializable]
    public class SearchExpOrComSingleDataSource : XWDbPagerDataSource
    {
        public SearchExpOrComSingleDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Fixes ntype to "0" and overwrites the filter fields below with empty strings, so any
            // values the page sent for these keys never reach the procedure.
            queryParams = pageParams;
            queryParams["ntype"] = "0";

            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["entrycode"] = "";
            queryParams["dwgno"] = "";
            queryParams["area"] = "";
            queryParams["type"] = "";

            queryParams["generaltype"] = "";
            queryParams["generaldwgno"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            SearchExpOrComSingleDataSourceHelper helper = new SearchExpOrComSingleDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }
    }

    public class SearchExpOrComSingleDataSourceHelper
    {
        private DbHelper dbHelper;

        public SearchExpOrComSingleDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The arguments are positional, so their order must match the procedure's parameter
            // list, and every key listed must already be present in queryParams.
            return dbHelper.ExecuteProcedure("Web_QuerySearchOneBaseInfo",
                new object[]{
                    queryParams["userid"],
                    queryParams["strflag"],
                    queryParams["strbaseid"],
                    queryParams["filterstr"],
                    queryParams["btypelx"],
                    queryParams["ntype"],
                    queryParams["usercode"],
                    queryParams["fullname"],
                    queryParams["entrycode"],
                    queryParams["dwgno"],
                    queryParams["area"],
                    queryParams["type"],
                    queryParams["generaltype"],
                    queryParams["generaldwgno"]
                }
            );
        }
    }
}

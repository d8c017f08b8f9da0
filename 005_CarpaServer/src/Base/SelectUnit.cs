/*
 * Serves unit-of-measure pages. SelectUnitService lists units whose code or name matches a filter
 * and deletes a unit through a stored procedure. UnitPagerSource returns every unit with no
 * summary columns. QueryConService prepares display labels and an empty filter object for a query
 * condition form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class SelectUnitService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Deletion is disabled only when viewFlag is 1; a missing viewFlag counts as 0.
            Context["delEnabled"] = PageParams.GetValue<string>("viewFlag", "0") == "1" ? false : true;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string strSQL = "select * from PType_Units where UserCode like @filter or FullName like @filter";
                // The filter is wrapped in % on both sides, so it matches anywhere in UserCode or
                // FullName. An empty filter lists every unit whose code or name is not null.
                dbHelper.AddParameter("@filter", "%" + PageParams.GetValue<string>("filter", "") + "%");
                Context["list"] = dbHelper.ExecuteSQL(strSQL);
            }
        }

        #region ajax调用
        /// <summary>
        /// 删除计量单位
        /// </summary>
        /// <param name="obj"></param>
        [WebMethod]
        public void DelUnit(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // unitsid is passed as text, and the procedure's affected-row count is not
                // returned to the caller.
                dbHelper.AddParameter("@Unitsid", ((object)obj["unitsid"]).ToString());
                int Total = dbHelper.ExecuteNonQueryProcedure("Gp_DelPtypeUnit");
            }
        }
        #endregion
    }

    [Serializable]
    class UnitPagerSource : XWDbPagerDataSource
    {
        public UnitPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Returns the whole unit table whatever queryParams holds.
            DataTable dt = dbHelper.ExecuteSQL("select * from PType_Units");
            return dt;
        }

        // 添加要统计的列到集合中
        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }
    }

    [NeedLogin]
    public class QueryConService : PageService
    {
        #region 重写方法
        public override void Initialize()
        {
            base.Initialize();
            string dbname = "";
            // dbname stays empty when the key is missing or its value is null.
            if (((IDictionary<string, object>)base.PageParams).ContainsKey("dbname"))
            {
                if (((IDictionary<string, object>)base.PageParams)["dbname"] != null)
                {
                    dbname = ((IDictionary<string, object>)base.PageParams)["dbname"].ToString();
                }
            }
            if (string.IsNullOrEmpty(dbname)) { dbname = ""; }
            IHashObject obj = new HashObject();
            string usercode = ((IDictionary<string, object>)base.PageParams)["userCode"].ToString();
            string fullname = ((IDictionary<string, object>)base.PageParams)["fullName"].ToString();
            // An empty code or name is replaced by a placeholder prompt for display; obj below
            // still carries empty filter values.
            usercode = string.IsNullOrEmpty(usercode) ? "筛选编号" : usercode;
            fullname = string.IsNullOrEmpty(fullname) ? "筛选名称" : fullname;
            ((IDictionary<string, object>)obj)["usercode"] = "";
            ((IDictionary<string, object>)obj)["fullname"] = "";
            ((IDictionary<string, object>)obj)["entrycode"] = "";
            base.Context["obj"] = obj;
            base.Context["userCode"] = usercode;
            base.Context["fullName"] = fullname;
            // The entry code field is shown only when dbname is ptype.
            base.Context["entrycodeVisible"] = dbname == "ptype" ? true: false ;
        }
        #endregion
    }

}

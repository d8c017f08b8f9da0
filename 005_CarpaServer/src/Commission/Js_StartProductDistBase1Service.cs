/*
 * Prepares a page for one product's distribution stock. Initialize builds a pager source that runs
 * GP_GetIniDistCommissionStock1 for the current operator. It also looks up the product's usercode
 * and fullname in the ptype table so the page can show them.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using Galbenia.Web.Ajax;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class Js_StartProductDistBase1Service : PageService
    {
        #region Overrides of PageService

        /// <summary>
        /// 初始化Context.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            string ptypeid = this.PageParams["ptypeid"].ToString();

            this.Context["DataSource"] = new IniDistStock1PagerSource(this.PageParams);

            string userCode = string.Empty;
            string fullName = string.Empty;

            // When no ptype row matches, userCode and fullName stay empty strings.
            DataRow dr = GetBaseInfoRow(ptypeid);

            if (dr != null)
            {
                userCode = dr["usercode"].ToString();
                fullName = dr["fullname"].ToString();
            }

            this.Context["userCode"] = userCode;
            this.Context["fullName"] = fullName;

        }

        #endregion

        /// <summary>
        /// Returns the first ptype row for the given typeid, or the value ExecuteFirstRowSQL gives
        /// when none matches. The id is bound as a parameter, not concatenated into the SQL text.
        /// </summary>
        public DataRow GetBaseInfoRow(string ptypeid)
        {
            DataRow row = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", ptypeid);
                row = dbHelper.ExecuteFirstRowSQL("select * from ptype where typeid=@typeid");
            }
            return row;
        }
    }

    [Serializable]
    internal class IniDistStock1PagerSource : XWDbPagerDataSource
    {
        public IniDistStock1PagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // The operator id is written into the shared page parameters before the procedure is
            // called.
            this.queryParams["OperatorID"] = UserInfo.UserID;
        }

        #region Overrides of XWDbPagerDataSource

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("GP_GetIniDistCommissionStock1", this.queryParams);
        }

        #endregion
    }
}

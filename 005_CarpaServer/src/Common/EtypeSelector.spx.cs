/*
 * Feeds a login-only employee picker. The service puts a stored-procedure pager source in Context
 * with two fixed values. The source keeps the parent id, filter text and operator id. For each
 * page, DoQuery calls Web_SearchOneE with a page number and size, and DoSum reads the total row
 * count that call returned.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 职员选择
    /// </summary>
    [NeedLogin]
    public class EtypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["employeeDataSource"] = new EtypeSelectorPagerSource(PageParams);
            Context["sysCount"] = 5;
            Context["mEty"] = UserInfo.PublicManEty;
        }
    }

    [Serializable]
    public class EtypeSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Holds the output parameters of the last DoQuery and is not serialized, so DoSum works
        /// only after DoQuery has run on the same instance.
        /// </summary>
        [NonSerialized]
        private IHashObject data;

        public EtypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams["parid"] = pageParams.GetValue<string>("parId", string.Empty);
            this.queryParams["filter"] = pageParams.GetValue<string>("FilterStr", string.Empty);
            this.queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override IHashObject DoSum(Galbenia.Web.Script.DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper, int first, int count)
        {
            string filterStr = this.queryParams.GetValue<string>("filter", string.Empty);
            // A nonempty filter switches the procedure to matching by full name or user code; an
            // empty one sends an empty Mode.
            this.queryParams["Mode"] = (!string.IsNullOrEmpty(filterStr) ? "FullNameOrUserCode" : "");

            // Turns the zero-based first row into a 1-based page number. For count 20, first 0
            // gives 1/20, rounded up to 1, and first 20 gives 21/20, rounded up to 2. count must
            // be nonzero.
            this.queryParams["intPageNo"] = Math.Ceiling((first + 1M) / count);
            this.queryParams["intPageSize"] = count;
            this.queryParams["intRowCount"] = 0;

            return AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneE", this.queryParams, out data);
        }
    }
}

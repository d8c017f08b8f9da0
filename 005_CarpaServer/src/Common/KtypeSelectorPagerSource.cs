/*
 * Serves a ktype selector page whose pager source calls Web_SearchOneK one page at a time. DoQuery
 * runs the procedure and keeps its output parameters in data. DoSum then reads the total row count
 * from data["intRowCount"], so DoSum depends on DoQuery having run first on the same instance.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class KtypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["ktypeDataSource"] = new KtypeSelectorPagerDataSource(this.PageParams);
            this.Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            this.Context["sysCount"] = 5;
            this.Context["mKty"] = UserInfo.PublicManKty;
        }
    }

    [Serializable]
    public class KtypeSelectorPagerDataSource : XWSpPagerDataSource
    {
        public KtypeSelectorPagerDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams.CheckSetValue("include", 1);

            // parid defaults to an empty string. filter, billType and stypeid are copied from the
            // FilterStr, BillType and stypeid keys.
            this.queryParams["parid"] = pageParams.GetValue<string>("parid", string.Empty);
            this.queryParams["filter"] = pageParams.GetValue<string>("FilterStr");
            this.queryParams["billType"] = pageParams.GetValue<string>("BillType");
            this.queryParams["stypeid"] = pageParams.GetValue<string>("stypeid");
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams["allotkflag"] = pageParams.GetValue<string>("allotkflag", "-1");
        }

        /// <summary>
        /// Not serialized, so it holds the output parameters only from the latest DoQuery on this
        /// instance.
        /// </summary>
        [NonSerialized]
        private IHashObject data;

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // The row count comes from the procedure's output parameter, and DoSum returns no
            // summary values.
            itemCount =(int)data["intRowCount"];

            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // Mode is "FullNameOrUserCode" only when a filter string is present; otherwise it is
            // empty.
            this.queryParams["Mode"] = string.IsNullOrEmpty(queryParams.GetValue<string>("filter",string.Empty))?"":
                "FullNameOrUserCode";
            // Converts the zero-based first row into a one-based page number. For example, first
            // 40 with count 20 gives ceiling(41/20) = 3.
            this.queryParams["intPageNo"] = Math.Ceiling((decimal)(first + 1) / count);
            this.queryParams["intPageSize"] = count;
            // intRowCount starts at 0, and the procedure's output value comes back in data.
            this.queryParams["intRowCount"] = 0;

            return AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneK",this.queryParams,out data);
        }
        
    }
}

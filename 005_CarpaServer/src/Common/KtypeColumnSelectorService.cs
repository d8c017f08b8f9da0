/*
 * Selector for ktype records. Initialize exposes a paging data source and selection flags. The
 * Query override resolves typed input to one record by calling Web_SearchOneK with a page size of
 * 2. KtypeColumnSelectorPagerDataSource pages through the same procedure and takes the total count
 * from the procedure's output values.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class KtypeColumnSelectorService : QP.Base.QP_Selector_Service
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["sysCount"] = 5;
            this.Context["kTypeDataSource"] = new KtypeColumnSelectorPagerDataSource(PageParams);
            // Unboxing cast: PageParams must hold a boolean under "isMult".
            Context["isMult"] = (bool)PageParams["isMult"];
            Context["mKty"] = UserInfo.PublicManKty;
        }

        /// <summary>
        /// Outcome by match count: no match gives usercode "0", exactly one match returns that
        /// record's hash, and more than one gives usercode "*".
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public override IHashObject Query(HashObject info)
        {
            IHashObject response = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = GetKTypeInfo(dbHelper, info);
                if (list.Count == 0)
                {
                    response["usercode"] =  "0";
                    
                }
                else if (list.Count == 1)
                {
                    response = list[0];
                }
                else
                {
                    response["usercode"] = "*";
                }

                return response;
            }
        }

        private IHashObjectList GetKTypeInfo(DbHelper dbHelper, HashObject pageParams)
        {

            // Parameters are added to the caller's dbHelper in the order the procedure call uses
            // them.
            dbHelper.AddParameter("parid",  pageParams.GetValue<string>("parid", string.Empty));
            dbHelper.AddParameter("filter",  pageParams.GetValue<string>("filter"));
            //按业务类型过滤
            dbHelper.AddParameter("billType",  pageParams.GetValue<string>("billtype"));
            //按职员过滤
            dbHelper.AddParameter("stypeid",  pageParams.GetValue<string>("stypeid"));
            //包括
            dbHelper.AddParameter("include",  pageParams.GetValue<int>("include", 1));
            dbHelper.AddParameter("OperatorID",  UserInfo.UserID);
            // Mode switches to FullNameOrUserCode matching only when a filter is given.
            dbHelper.AddParameter("Mode",  string.IsNullOrEmpty(pageParams.GetValue<string>("filter", string.Empty)) ? string.Empty : "FullNameOrUserCode");
            dbHelper.AddParameter("intPageNo",  1);
            // A page of 2 is enough to tell one match from several without loading all matches.
            dbHelper.AddParameter("intPageSize",  2);
            dbHelper.AddParameter("intRowCount",  0);
            //部门类型过滤
            dbHelper.AddParameter("allotkflag",  pageParams.GetValue<string>("allotkflag","-1"));

            return dbHelper.ProcedureSelect("Web_SearchOneK");
        }
    }

    [Serializable]
    public class KtypeColumnSelectorPagerDataSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Holds the output values of the last DoQuery call. It is not serialized, so DoSum works
        /// only after DoQuery has run on the same live instance.
        /// </summary>
        [NonSerialized]
        private IHashObject data;

        public KtypeColumnSelectorPagerDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Each value is copied into the base class's own queryParams, so this source does not
            // modify PageParams.
            queryParams["parid"] = pageParams.GetValue<string>("parid", string.Empty);
            queryParams["filter"] = pageParams.GetValue<string>("filter");
            queryParams["billType"] = pageParams.GetValue<string>("billtype");
            queryParams["stypeid"] = pageParams.GetValue<string>("stypeid");
            queryParams["include"] = pageParams.GetValue<string>("include", "1");
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["allotkflag"] = pageParams.GetValue<string>("allotkflag", "-1");
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            queryParams["Mode"] = string.IsNullOrEmpty(queryParams.GetValue<string>("filter", string.Empty)) ? string.Empty : "FullNameOrUserCode";
            // Turns the zero-based offset into a page number. For example, first 0 and count 20
            // give ceil(1/20) = 1, and first 20 gives ceil(21/20) = 2.
            queryParams["intPageNo"] = Math.Ceiling((decimal)++first / (decimal)count);
            queryParams["intPageSize"] = count;
            queryParams["intRowCount"] = 0;
            return AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneK", queryParams,out data);
        }

    }
}

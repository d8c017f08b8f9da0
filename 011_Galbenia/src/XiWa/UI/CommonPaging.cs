/*
 * Sets up a custom report page. The service creates a stored-procedure pager source from the page
 * parameters, loads the saved query configuration keyed by procedureName, and copies the base-info
 * configurations into the context.
 */
namespace Galbenia.XiWa.UI {
    using System;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using System.Data;
    using Galbenia.Web.Common;
    using Galbenia.XiWa.Script;
    using Galbenia.XiWa.Script.Internal;

    public class CustomReportService : PageService {
        public override void Initialize() {
            base.Initialize();

            base.Context["dataSource"] = new CustomReportQueryPagerSource(base.PageParams, SelfDataAppUtils.GetConnectionString());

            this.Context.Data.Add("config", new XWDataService().GetQueryConfig(base.PageParams.GetValue<string>("procedureName")));

            IHashObject typeName = new HashObject();
            if (XWSettings.BaseInfoConfigs != null) {
                // Enumerates under a lock on the configuration collection, so code locking the
                // same object cannot change it during the copy.
                lock (XWSettings.BaseInfoConfigs)
                foreach (string key in XWSettings.BaseInfoConfigs.Keys) {
                    typeName.Add(key, XWSettings.BaseInfoConfigs[key]);
                }
            }

            base.Context["TypeName"] = typeName;
        }
    }

    /// <summary>
    /// CustomReport以存储过程执行查询
    /// </summary>
    [Serializable]
    public class CustomReportQueryPagerSource : XWDbPagerDataSource {
        public CustomReportQueryPagerSource(IHashObject pageParams, string connectString)
            : base(connectString) {
            // Null page parameters become an empty HashObject; DoQuery then calls the procedure
            // named by procedureName with the parameters hash.
            this.queryParams = pageParams == null ? new HashObject() : pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper) {
            return dbHelper.ExecuteProcedure(this.queryParams.GetValue<string>("procedureName"),
                        (IHashObject)this.queryParams["parameters"]);
        }
    }
}

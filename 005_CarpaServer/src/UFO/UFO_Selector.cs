/*
 * Selector page for picking staff, contacts, branches or departments. Initialize reads btype and
 * query from the request, sets the title and column captions that match btype, and places a
 * UFO_SelectorSource built from the same two values into the context as "Selector". Search runs
 * the same Web_UFOSelectorQuery procedure with values posted by the client, so the pager and later
 * searches use one query path.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.UFO
{
    [NeedLoginAttribute]
    public class UFO_Selector : Page
    {
        public override void Initialize()
        {
            base.Initialize();
            string btype;

            // btype goes into the context for the page and is also used for the switch below.
            Context["btype"] = btype = base.RequestParams["btype"].ToString();
            string query = base.RequestParams["query"].ToString();


            // Only "E", "B", "S" and "D" set the captions. Any other value leaves title, usercode
            // and name unset, but the data source is still built.
            switch (btype)
            {
                case "E":
                    this.Context["title"] = "职员信息选择";
                    this.Context["usercode"] = "职员编码";
                    this.Context["name"] = "职员名称";

                    break;
                case "B":
                    this.Context["title"] = "往来单位信息选择";
                    this.Context["usercode"] = "往来单位编号";
                    this.Context["name"] = "往来单位名称";

                    break;
                case "S":
                    this.Context["title"] = "分支机构信息选择";
                    this.Context["usercode"] = "分支机构编号";
                    this.Context["name"] = "分支机构名称";

                    break;
                case "D":
                    this.Context["title"] = "部门信息选择";
                    this.Context["usercode"] = "部门编号";
                    this.Context["name"] = "部门名称";

                    break;
            }

            IHashObject pageParams = new HashObject();
            pageParams["btype"] = btype;
            pageParams["query"] = query;


            base.Context["Selector"] = new UFO_SelectorSource(pageParams);

        }
        [WebMethod]
        public DataTable Search(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                // Besides the operator id, the procedure gets btype and query from the posted
                // data, not from the values captured in Initialize.
                dbHelper.AddParameter("@btype", data["btype"].ToString());
                dbHelper.AddParameter("@Query", data["query"].ToString());

                return dbHelper.ExecuteProcedure("Web_UFOSelectorQuery");
            }

        }
    }
}

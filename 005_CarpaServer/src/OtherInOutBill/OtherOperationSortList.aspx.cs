/*
 * Backs the list page of other in/out operation types. Initialize publishes the add, edit and
 * delete permission flags and an OtherOperationSortList pager source built from the page
 * parameters. That source runs Qp_Web_OtherBillOperation with the search text, the bill type and
 * the current user whenever the grid asks for data. Delete is called from the page with the
 * selected row and runs Web_DeleteOtherInOutType.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.OtherInOutBill
{
    [NeedLogin]
    public class OtherOperationSortListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["Ifshowbtndelete"] = Limit.LIMIT_OTHER_OPERATIONSORT_DELETE;
            this.Context["Ifshowbtnadd"] = Limit.LIMIT_OTHER_OPERATIONSORT_ADDNEW;
            this.Context["Ifshowbtnedit"] = Limit.LIMIT_OTHER_OPERATIONSORT_EDIT;

            this.Context["listdatasource"] = new OtherOperationSortList(PageParams);
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="obj"></param>
        [WebMethod]
        public int Delete(HashObject obj)
        {
            int nResult = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // obj must carry an id entry, and its string form is passed as @typeid.
                dbHelper.AddParameter("@typeid", obj["id"].ToString());
                try
                {
                    // The procedure's return value is written into nResult and returned to the
                    // page. Any failure is replaced by a generic message, so the original
                    // exception text does not reach the caller.
                    dbHelper.ExecuteProcedureAndReturnValue("Web_DeleteOtherInOutType", ref nResult);
                }
                catch (Exception)
                {
                    throw new Exception("执行删除算法出错！");
                }
            }
            return nResult;
        }
    }

    [Serializable]
    public class OtherOperationSortList : XWDbPagerDataSource
    {
        public OtherOperationSortList(IHashObject pageParams) :
            base(UserInfo.ConnectionString)
        {
            // queryParams refers to the page's own parameter object, so the keys written below
            // also change pageParams.
            this.queryParams = pageParams;
            this.queryParams["Serch"] = pageParams.GetValue<string>("Serch");
            this.queryParams["Serch"] = pageParams.GetValue<string>("Serch");
            this.queryParams["BillType"] = pageParams.GetValue<string>("BillType");
            // OperatorId always comes from the logged-in user and overrides any value the page
            // sent.
            this.queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbhelper)
        {
            // Runs Qp_Web_OtherBillOperation with the collected query parameters each time the
            // pager needs data.
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_OtherBillOperation", queryParams);
        }
    }
}

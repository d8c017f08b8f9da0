/*
 * Serves the department purchase detail page. It builds a department caption, a cost-price mask,
 * and field visibility flags from the operator's buyOrder bill permissions. It also stores a pager
 * data source that runs Web_DepartmentCGTJdetailQuery. The data source passes the operator and
 * branch ids through CheckSetValue and lists the columns that get totals.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data.OleDb;
using System.Security.Cryptography;
using Galbenia.Web.UI;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class DepartCgTJDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject obj = new HashObject();
            string dtypeid = base.PageParams.GetValue<string>("dtypeid");
            // No dtypeid means all departments; the id DDDDD is labelled 其他部门 instead of a
            // looked-up name.
            string fullName = String.IsNullOrEmpty(dtypeid) ? "全部部门" : AppUtils.GetBaseFullName("department", dtypeid);
            if (dtypeid == "DDDDD")
            {
                fullName = "其他部门";
            }
            base.Context["dfullname"] = fullName;
            //权限设置
            string passWordText = string.Empty;// 查看供货价密码值；
            // Without the cost-price permission the page gets "****" in place of cost values; with
            // it, an empty string.
            passWordText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            base.Context["passWordText"] = passWordText;

            Context["DepartBuyDetailDataSource"] = new DepartBuyDetailDataSource(PageParams);

            //依据各单据类型的金额设置
            Service.OperatorBillAuthority permission = new Service.OperatorBillAuthority(UserInfo.UserID, "buyOrder");
            // Each visibility flag is the result of CanShow for that field under the operator's
            // buyOrder permissions.
            base.Context["sum_qtyVisible"] = permission.CanShow("sum_qty");
            base.Context["sum_totalVisible"] = permission.CanShow("sum_total");
            base.Context["sum_taxtotalVisible"] = permission.CanShow("sum_taxtotal");
            base.Context["taxgeVisible"] = permission.CanShow("taxge"); 
        }
    }

    [Serializable]
    public class DepartBuyDetailDataSource : XWDbPagerDataSource
    {
        public DepartBuyDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams.CheckSetValue("OperatorID", UserInfo.UserID);
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The dbHelper argument is not used; AppUtilsFunction runs the procedure.
            return AppUtilsFunction.ExecuteProcedure("Web_DepartmentCGTJdetailQuery", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("notaxtotal");
            items.Add("totaltax");
            items.Add("total");
            //以下汇总用于显示按类型分的进货金额
            items.Add("ntotal1");
            items.Add("nqty");
            items.Add("jlqty");
            items.Add("ntaxtotal");
            items.Add("ntotaltax");
        }
    }
}

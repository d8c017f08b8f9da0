/*
 * Prepares the department-fee page. Initialize puts the title, a data source built from the page
 * parameters, the print permission and a default filter object into the page context.
 * GetSonBranchId lets the client turn a branch id prefix into one leaf branch.
 */
namespace CarpaServer.Account
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using System;
    using System.Data;
    using Galbenia.XiWa.Script;
    using Galbenia.Web;

    public class DePartFeeRptService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "部门费用统计";
            base.Context["DePartFeeRptDataSource"] = new DePartFeeRptDataSource(base.PageParams);
            base.Context["enablePrint"] = UserLimit.BMFYTJ_DY;
            IHashObject obj2 = new HashObject();
            // The default period runs from CheckMonthProcDate to the current date; these keys
            // match the StartDate and Enddate names that the helper reads.
            obj2["StartDate"] = AppUtils.CheckMonthProcDate();
            obj2["Enddate"] = AppUtils.GetCruDate();
            // Operators with IsJmOperator set default to their own branch id and its full name;
            // everyone else gets 00001 and a fixed label.
            obj2["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            obj2["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";            
            base.Context["info"] = obj2;
        }
        [Galbenia.Web.Ajax.WebMethod, NeedSyncProxy]
        public string GetSonBranchId(string BranchId)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // A null BranchId becomes empty, which makes the LIKE pattern match every branch;
                // single quotes are doubled.
                string str = (BranchId ?? "").Replace("'", "''");
                // Selects one non-deleted branch with sonnum = 0 whose id starts with the given
                // prefix.
                string sql = "Select top 1 BranchId from Branch where  Deleted=0 and sonnum = 0 and branchid like '" + str + "%'";
                DataTable table = helper.ExecuteSQL(sql);
                DataRow row = table.Rows[0];
                return row["BranchId"].ToString();
            }
        }
    }
}

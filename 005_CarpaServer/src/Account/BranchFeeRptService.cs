/*
 * Prepares the branch fee report page. It builds the data source, sets the print permission and
 * default filters, and offers a web method that finds a branch with sonnum 0 under a given branch
 * id.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    public class BranchFeeRptService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "机构费用统计";
            Context["BranchFeeRptDataSource"] = new BranchFeeRptDataSource(PageParams);
            Context["enablePrint"] = UserLimit.JGFYTJ_DY;

            IHashObject cn = new HashObject();
            // The default range runs from AppUtils.CheckMonthProcDate to the current date.
            cn["StartDate"] = AppUtils.CheckMonthProcDate();
            cn["Enddate"] = AppUtils.GetCruDate();
            // Operators with IsJmOperator start on their own branch and its full name. Others
            // start on 00001 with a fixed caption.
            cn["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            cn["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";

            Context["info"] = cn;
        }


        [WebMethod]
        [NeedSyncProxy]
        public string GetSonBranchId(string BranchId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                System.Data.DataTable etable;

                dbHelper.BeginTransaction();
                string branchid = BranchId;
                dbHelper.AddParameter("branchid", branchid);
                string sql = "Select top 1 BranchId from Branch where  Deleted=0 and sonnum = 0 and branchid like @branchid + '%'";
                etable = dbHelper.ExecuteSQL(sql);
                dbHelper.CommitTransaction();
                System.Data.DataRow dr = etable.Rows[0];
                return dr["BranchId"].ToString();
            }
        }
    }
}

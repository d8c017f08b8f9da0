/*
 * Prepares the sale plan completion report page. Initialize loads two plan lists for the previous
 * and current plan pickers, builds the totals data source from the page parameters, and sets
 * labels, the print permission and branch defaults. The totals come from the FZGetSalePlanTotal
 * procedure and are summed in a footer.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;


namespace CarpaServer.SalePlan
{
    public class SalePlanFinishReportResultService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["planlist1"] = DoQuery1();
            Context["planlist2"] = DoQuery2();
            Context["upgoal"]= true;
            // The data source keeps the page parameters, so its query uses the plans, branch and
            // compare mode chosen on the page.
            Context["totalsource"] = new getReportSource(PageParams);
            Context["finishtext"] = getFinishText();
            Context["comparetext"] = getCompareText();
            Context["compare"] = true;
            Context["LSJHWCTJ_DY"] = UserLimit.LSJHWCTJ_DY;
            IHashObject hah = new HashObject();
            // For an operator where IsJmOperator is true, the branch filter is pre-filled with the
            // user's own branch and its full name; otherwise both are left empty.
            bool b = AppUtils.UserInfo.IsJmOperator;
            string bid = AppUtils.UserInfo.BranchID.ToString();
            hah["branchid"] = b ? bid : "";
            hah["bcfullname"] = b ? AppUtils.GetBaseFullName("Branch", bid):"";
            Context["info"] = hah;
        }

        /// <summary>
        /// Lists plans created by employees in the current operator's branch, aliased for the
        /// previous-plan picker. A plan whose creator matches no employee has a null BranchId after
        /// the left join and is excluded by the EXISTS test.
        /// </summary>
        public IHashObjectList DoQuery1()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = " SELECT s.SalePlanID as upsaleplanid,s.SalePlanName as upsaleplanname FROM SalePlanConfig s LEFT JOIN Employee e ON s.EtypeID = e.TypeId WHERE EXISTS(SELECT 1 FROM Employee WHERE TypeId = @OperatorID AND BranchId = e.BranchId)";
                dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
                return dbHelper.Select(sql);
            }
        }
        /// <summary>
        /// The same query as DoQuery1, aliased for the current-plan picker.
        /// </summary>
        public IHashObjectList DoQuery2()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = " SELECT s.SalePlanID as nowsaleplanid,s.SalePlanName as nowsaleplanname FROM SalePlanConfig s LEFT JOIN Employee e ON s.EtypeID = e.TypeId WHERE EXISTS(SELECT 1 FROM Employee WHERE TypeId = @OperatorID AND BranchId = e.BranchId)";
                dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
                return dbHelper.Select(sql);
            }
        }
        /// <summary>
        /// A finishtotal of 0 labels the completion rate by quantity, 1 by amount, and any other
        /// value gets the generic label.
        /// </summary>
        public string getFinishText()
        {
            if (PageParams.GetValue<int>("finishtotal") == 0)
            {
                return "完成率(数量)";
            }
            else if (PageParams.GetValue<int>("finishtotal") == 1)
            {
                return "完成率(金额)";
            }
            else return "完成率";
        }
        /// <summary>
        /// The compare parameter selects the label in the same way: 0 for quantity, 1 for amount,
        /// anything else generic.
        /// </summary>
        public string getCompareText()
        {
            if (PageParams.GetValue<int>("compare") == 0)
            {
                return "对比分析(数量)";
            }
            else if (PageParams.GetValue<int>("compare") == 1)
            {
                return "对比分析(金额)";
            }
            else return "对比分析";
        }



        [Serializable]
        [DelayQuery]
        public class getReportSource : XWDbPagerDataSource
        {
            public getReportSource(IHashObject pageParams)
                : base(AppUtils.UserInfo.ConnectionString)
            {
                // Assigning the page parameters as queryParams lets DoQuery read the selections
                // made on the page.
                queryParams = pageParams;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // The procedure receives the operator id, branch, employee, both plan ids and the
                // compare mode; etype is passed as the employee id.
                dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@branchid", queryParams.GetValue<string>("branchid"));
                dbHelper.AddParameter("@etypeid", queryParams.GetValue<string>("etype"));
                dbHelper.AddParameter("@upsaleplan", queryParams.GetValue<int>("upsaleplan"));
                dbHelper.AddParameter("@nowsaleplan", queryParams.GetValue<int>("nowsaleplan"));
                dbHelper.AddParameter("@compare", queryParams.GetValue<int>("compare"));
                DataTable dt = dbHelper.ExecuteProcedure("FZGetSalePlanTotal");
                return dt;
            }
            /// <summary>
            /// These columns are totalled in the report footer: goals, sales and differences for
            /// both plans, plus growth.
            /// </summary>
            public override void AddSummaryItems(SummaryItemCollection items)
            {
                items.Add("upgoalcount");
                items.Add("upsalecount");
                items.Add("upgoalmoney");
                items.Add("upsalemoney");
                items.Add("nowgoalcount");
                items.Add("nowsalecount");
                items.Add("differentcount");
                items.Add("nowgoalmoney");
                items.Add("nowsalemoney");
                items.Add("differentmoney");
                items.Add("grow");
            }

        }
    }
}

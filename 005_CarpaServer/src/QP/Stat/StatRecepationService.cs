/*
 * Login-protected reception statistics page with a master list and a detail list. Initialize
 * builds the master source, takes the billnumberid of its first row and builds the repair-items
 * source for that bill; DelBill passes a list of bill ids to Qp_Gp_StopRepair and returns its
 * result.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;


namespace CarpaServer.QP.Stat
{
	/// <summary>
	/// StatRecepationService 的摘要说明
	/// </summary>
    [NeedLogin]
    public class StatRecepationService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			StatRecepation dataSource = new StatRecepation(base.PageParams);
			base.Context["StatRecepationDataSource"] = dataSource;
			
			// The detail source needs a bill id before the page renders, so the master query data
			// is read here; with no rows the id "-1" is used instead of reading Rows[0].
			string billnumberid = dataSource.QueryData.Rows.Count==0 ? "-1" : dataSource.QueryData.Rows[0]["billnumberid"].ToString();
			// Both sources receive the same PageParams object, so OperatorId and billnumberid end
			// up as keys of that one shared object.
			base.Context["RepairItemsDataSource"] = new RepairItems(base.PageParams,billnumberid);
        }

        [WebMethod]
        public int DelBill(string BillNumberIdList)
        {
            // rtn starts at -1 and is passed by ref, so -1 is what is returned if the call leaves
            // it unchanged.
            int rtn = -1;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@strBillNumberIdList", BillNumberIdList);
                dbHelper.ExecuteProcedureAndReturnValue("Qp_Gp_StopRepair", ref rtn);
                return rtn;
            }
        }          
	}

    [Serializable]
    public class StatRecepation : XWDbPagerDataSource
    {
        public StatRecepation(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
        }

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_QueryRecepation", queryParams);
		}

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("Total");
        }
    }

    [Serializable]
    public class RepairItems : XWDbPagerDataSource
    {
        public RepairItems(IHashObject pageParams, string billnumberid)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["billnumberid"] = billnumberid;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_RepairItems", queryParams);
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("standardmanhour");
            items.Add("total");
        }
    }
}

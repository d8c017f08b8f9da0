/*
 * Employee counterpart of DwHkFxFb. The service stores the data source, the employee's full name
 * and the foreign-currency flag. When expensetoar is 1, the data source strips bill type "36" from
 * BillTypeId, then Web_QueryMoneyEtypeXiangQing runs with the operator id. sum_total and
 * nsum_total are summed.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using System.Text;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;




namespace CarpaServer.Account
{ 
	[NeedLogin]
	public class EmpHkFxFbService : Galbenia.Web.Ajax.PageService
	{
		public override void Initialize() 
		{
			base.Initialize();

            this.Context["EmpHkFxFbDetailDataSource"] = new EmpHkFxFbDetailDataSource(this.PageParams);
            this.Context["skzy"] = AppUtils.GetBaseFullName("employee", this.PageParams["etypeid"].ToString());//收款职员
            this.Context["IsForeignCurrency"] = SysData.IsForeignCurrency; 
		}
        
    }
	

    [Serializable]
    public class EmpHkFxFbDetailDataSource : XWDbPagerDataSource
    {
        public EmpHkFxFbDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // Removes every exact "36" entry from the comma-separated list and keeps the other
            // entries in order. Example: "36,12" becomes "12".
            if (SysData.expensetoar == 1)
            {
                //剔除 36 类型的单据 

                string sqlString = queryParams.GetValue<string>("BillTypeId", string.Empty);
                string[] sqlBillType = sqlString.Split(',');
                StringBuilder billTypeStr = new StringBuilder();
                for (int i = 1; i <= sqlBillType.Length; )
                {
                    if (sqlBillType[i - 1] == "36")
                    {
                        i++;
                        continue;
                    }
                    billTypeStr.Append(sqlBillType[i - 1]);
                    billTypeStr.Append(",");
                    i++;
                }
                queryParams["BillTypeId"] = (billTypeStr.ToString()).Trim(',');
            }

            // Unlike DwHkFxDetailDataSource, szOrderBy is not set here, so whatever the page
            // passed is used.
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryMoneyEtypeXiangQing", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sum_total");
            items.Add("nsum_total");
        }
    }
}

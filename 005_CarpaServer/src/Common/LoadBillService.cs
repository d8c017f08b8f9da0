/*
 * Backs a bill loading page. Initialize prepares the form defaults, the account currency list and
 * a FillLoadBillDs pager that lists bills through Web_LoadBillIndex. Both the form and the data
 * source start on today's date. The stype falls back to the logged-in user's own stype when the
 * page gives none.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
	public class LoadBillService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
            string billtype =PageParams.GetValue<string>("billtype");
            string cid = PageParams.GetValue<string>("cid");
            string stypeid = string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : PageParams.GetValue<string>("stypeid");
            Context["userDeRowCount"]=UserInfo.UserDeRowCount;
            Context["moneytype"] = GetAccountCurrency();
			Context["FillLoadBillDs"] = new FillLoadBillDs(PageParams);
            IHashObject formDs = new HashObject();
            formDs["startDate"] = AppUtils.GetCruDate();
            formDs["endDate"] = AppUtils.GetCruDate();
            formDs["cid"] = cid;
            formDs["billtype"] = billtype;
            formDs["stypeid"] = stypeid;
            formDs["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
			Context["FormDs"] = formDs;
		}

        /// <summary>
        /// Opens a DbHelper only for this call, and the using block disposes it once the currency
        /// list is read.
        /// </summary>
        protected IHashObjectList GetAccountCurrency()
        {
            IHashObjectList arr;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                arr = CarpaServer.AC.VoucherBillUtils.GetAccountCurrency(dbHelper);
            }
            return arr;
        }
	}
		
	[Serializable]
	public class FillLoadBillDs : XWDbPagerDataSource 
	{
		/// <summary>
		/// Sets the date range to today and blanks the etypeid, dealbtypeid, btypeid, dtypeid and
		/// billcode filters in the shared page parameters, replacing any values the page sent under
		/// those keys before the first query.
		/// </summary>
		public FillLoadBillDs(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["startDate"] = AppUtils.GetCruDate();
            queryParams["endDate"] = AppUtils.GetCruDate();
            queryParams["etypeid"] = "";
            queryParams["dealbtypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["dtypeid"] = "";
            queryParams["billcode"] = "";
		}

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_LoadBillIndex",queryParams);
        }
	}
}

/*
 * Prepares a report page: Initialize builds default filter info, permission masks, digit settings
 * and the data source in Context. The data source clears its filters, runs the helper and names
 * the columns used for summaries.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.SaleSystem
{
    public class UQryBPEKSaleOrderPService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject infoParams = new HashObject();
            infoParams["startdate"] = AppUtils.CheckMonthProcDate();
            infoParams["enddate"] = AppUtils.GetCruDate();
            // Operators with IsJmOperator are fixed to their own branch id and name; all others
            // get branch "00001" and its fixed name.
            infoParams["ctypeid"] = AppUtils.UserInfo.IsJmOperator? AppUtils.UserInfo.BranchID.ToString() : "00001";
            infoParams["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
          
            Context["info"] = infoParams;
            // ReplaceText is "****" unless the user holds SPXSPXB_CBCK.
            Context["ReplaceText"] = UserLimit.SPXSPXB_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.SPXSPXB_DY;
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            Context["UQryBPEKSaleOrderPDataSource"] = new UQryBPEKSaleOrderPDataSource(PageParams);
            AppUtils.GetDigits(Context);
        }
    }
	
	
	[Serializable]
	[DelayQuery]
	public class UQryBPEKSaleOrderPDataSource : XWDbPagerDataSource
	{
		public UQryBPEKSaleOrderPDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
		{
            // queryParams refers to the object that was passed in, so the blank values below
            // overwrite the page's own filters; ctypeid is left as it came.
            queryParams = pageParams;
            queryParams["ptypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["etypeid"] = "";
            queryParams["ktypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
		}
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            var helper = new UQryBPEKSaleOrderPDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
		}

        /// <summary>
        /// mltotal is the column the helper computes; the other columns come from the procedure.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("BeginDiscountTotal");
            items.Add("Total");
            items.Add("SaleDiscountTotal");
            items.Add("TaxTotal");
            items.Add("CostTotal");
            items.Add("Tax_Total");
            items.Add("mltotal");
            items.Add("RetailTotal");
        }
	}
}

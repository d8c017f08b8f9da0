/*
 * Serves a paged detail report from the QP_web_IPtypeDetail procedure. The data source adds the
 * current user and copies several page keys under chv-prefixed names. It then passes the whole
 * parameter dictionary to AppUtilsFunction on each query, and five result columns are summed.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
	[NeedLogin]
	public class InsurancePtypeDetailService : PageService
	{
		public override void Initialize()
		{
			base.Initialize ();
			base.Context["IPtypeDetailBaseSource"] = new IPtypeDetailBaseSource(PageParams);
		}
	}
	
	[Serializable]
	class IPtypeDetailBaseSource : XWDbPagerDataSource
	{
        public IPtypeDetailBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
			queryParams = pageParams;
			// Writes land in the page's own parameter object, since queryParams refers to
			// pageParams; the chv copies sit next to the original btypeid, ptypeid, etypeid and
			// btypeid1 keys.
			queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["chvBtypeID"] = queryParams["btypeid"];
            queryParams["chvPTypeID"] = queryParams["ptypeid"];
            queryParams["chvEtypeID"] = queryParams["etypeid"];
            queryParams["chvBtypeID1"] = queryParams["btypeid1"];
            queryParams["Virtual"] = queryParams["Virtual"];
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			return AppUtilsFunction.ExecuteProcedure("QP_web_IPtypeDetail", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("TaxTotal");
            items.Add("InsuranceTotal");
            items.Add("CostTotal");
            items.Add("Maoli");
        }
	}
}

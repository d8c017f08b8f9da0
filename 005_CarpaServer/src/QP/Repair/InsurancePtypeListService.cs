/*
 * Login-only page that lists insurance products through QP_web_IPtypeList; Initialize stores an
 * IPtypeListBaseSource built from the page parameters. The data source copies the page's own keys
 * to the names the procedure uses. It totals the Qty, TaxTotal, InsuranceTotal, CostTotal and
 * Maoli columns.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// InsurancePtypeListService 
    /// </summary>
    [NeedLogin]
    public class InsurancePtypeListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["IPtypeListBaseSource"] = new IPtypeListBaseSource(PageParams);
        }
    }
    [Serializable]
    internal class IPtypeListBaseSource : XWDbPagerDataSource
    {
        public IPtypeListBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // CheckSetValue runs with 00000 before typeid is copied, so parid receives whatever
            // typeid holds after that call.
            queryParams.CheckSetValue("typeid", "00000");
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["parid"] = queryParams["typeid"];
            // Each page key is copied, not moved, so both names reach the procedure; for example,
            // btypeid and chvBtypeID carry the same value.
            queryParams["chvBtypeID"] = queryParams["btypeid"];
            queryParams["chvPtypeID"] = queryParams["ptypeid"];
            queryParams["chvEtypeID"] = queryParams["etypeid"];
            queryParams["chvBtypeID1"] = queryParams["btypeid1"];
            queryParams["Virtual"] = queryParams["vtl"];            
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("QP_web_IPtypeList", queryParams);
        }
        #region XWPagerDataSource Members

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("TaxTotal");
            items.Add("InsuranceTotal");
            items.Add("CostTotal");
            items.Add("Maoli");
        }
        #endregion
    }
}

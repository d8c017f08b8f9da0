/*
 * Provides the insurance product line report. The page service publishes a paged data source under
 * RepairLineBaseSource. That source copies btypeid, ptypeid, etypeid and btypeid1 into
 * chv-prefixed keys and adds the session user as OperatorID. It then runs QP_web_IPtypeLine with
 * the whole parameter collection and totals five columns.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLoginAttribute]
    public class InsurancePtypeLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["RepairLineBaseSource"] = new IPtypeLineBaseSource(PageParams);
        }
    }

    [Serializable]
    class IPtypeLineBaseSource : XWDbPagerDataSource
    {
        public IPtypeLineBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            // The lowercase keys are copied, not moved, so both names stay in the collection.
            queryParams["chvBtypeID"] = queryParams["btypeid"];
            queryParams["chvPtypeID"] = queryParams["ptypeid"];
            queryParams["chvEtypeID"] = queryParams["etypeid"];
            queryParams["chvBtypeID1"] = queryParams["btypeid1"];
            queryParams["Virtual"] = queryParams["Virtual"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("QP_web_IPtypeLine", queryParams);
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

/*
 * Configures a reconciliation query page that runs Web_QueryAcReconciliation into the data source
 * named list and totals the listed balance and difference columns.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Service
{
    [NeedLogin]
    public class Ac_ReconciliationService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();


            PagerDataSourceName = "list";

            ProcedureName = "Web_QueryAcReconciliation";
            SummaryFields = "arapinintotal,arapinitotal,acinintotal,acinitotal,ndifference,difference";
        }
    }
}

/*
 * Paged repair cost analysis page that runs Web_QueryRepairCostAnsi for the logged-in operator.
 * Totals are kept over the item, material and overall repair cost columns, the profit column and
 * the three repair total columns.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Validation.Validators;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.UI;
namespace CarpaServer.QP.Stat
{
     [ NeedLogin()]
   public class RepairCostAnsiService:XWDbQueryPageService
    {
        public override void Initialize()
        {
             base.Initialize();
             PagerDataSourceName = "RepairCostAnsiDataSource";
             ProcedureName = "Web_QueryRepairCostAnsi";
             QueryParams["OperatorId"] = UserInfo.UserID;
             SummaryFields = "repairitemscost,repairptypecost,repaircost,repairprofit,repairitemstotal,repairptypetotal,repairtotal";
        }
    }
}

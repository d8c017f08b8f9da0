/*
 * Backs the first version of a repair-item and repair-count search report. RepairListBaseSource
 * copies the five base-type filter ids from the page parameters under chv-prefixed keys and adds
 * the operator id and an xzzd option. It runs QP_web_RepairList with the whole set and totals
 * quantity, tax total, cost and margin.
 */
using System;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer;
using System.Web;
using CarpaServer.Utils;

namespace CarpaServer.QP.Repair
{
    /**第一版报表，维修项目跟次数搜索报表*/

    [NeedLogin]
    public class FirstRepairListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RepairListBaseSource"] = new RepairListBaseSource(this.PageParams);

            
        }
    }

    [Serializable]
    class RepairListBaseSource : XWDbPagerDataSource
    {
        public RepairListBaseSource(IHashObject pageParams) : base(UserInfo.ConnectionString) 
        {            
            this.queryParams = pageParams;
                queryParams["OperatorID"] = UserInfo.UserID;
                // Each chv key is a copy of the matching lowercase page parameter. For example,
                // dtypeid "00001" also appears as chvDtypeID "00001".
                queryParams["chvDtypeID"] = queryParams["dtypeid"];                 
                queryParams["chvEtypeID"] = queryParams["etypeid"];             
                queryParams["chvBtypeID"] = queryParams["btypeid"];                
                queryParams["chvKtypeID"] = queryParams["ktypeid"];
                queryParams["chvPtypeID"] = queryParams["ptypeid"];
                // xzzd is read as an integer, with 9 as the fallback.
                queryParams["xzzd"] = queryParams.GetValue<int>("xzzd",9);

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {           
                return AppUtilsFunction.ExecuteProcedure("QP_web_RepairList", queryParams);                       
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Summary columns must exist in the procedure result by these exact names.
            items.Add("Qty");
            items.Add("TaxTotal");
            items.Add("CostTotal");
            items.Add("Maoli");
        }
    }
}

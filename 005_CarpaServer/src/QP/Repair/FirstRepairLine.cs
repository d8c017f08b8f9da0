/*
 * Paged repair-line report: the data source renames the page's filter keys to the parameter names
 * QP_web_RepairLine expects, runs the procedure, and asks the pager to total four columns.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Repair
{
    #region  Service代码

    [NeedLogin]
    public class FirstRepairLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RepairLineBaseSource"] = new RepairLineBaseSource(this.PageParams);
        }
    }

    [Serializable]
    class RepairLineBaseSource : XWDbPagerDataSource
    {
        public RepairLineBaseSource(IHashObject pageParams)
            :
            base(UserInfo.ConnectionString)
        {
            // Each chv key copies the matching lower-case filter; for example, dtypeid is also
            // stored as chvDtypeID. The original keys stay in queryParams as well.
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["chvDtypeID"] = queryParams["dtypeid"];
            queryParams["chvEtypeID"] = queryParams["etypeid"];
            queryParams["chvBtypeID"] = queryParams["btypeid"];
            queryParams["chvKtypeID"] = queryParams["ktypeid"];
            queryParams["chvPTypeID"] = queryParams["ptypeid"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("QP_web_RepairLine", queryParams);

        }

        /// <summary>
        /// These columns receive totals in the pager's summary row.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("TaxTotal");
            items.Add("CostTotal");
            items.Add("Maoli");
        }
    }
    #endregion
}

/*
 * Backs the repair history query page with two pager data sources, one for repair items and one
 * for repair materials. Each runs its own procedure over the same page parameters and sums its own
 * columns. Neither adds a user id to the parameters.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;
using System.Data;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class HistoryRepairLogQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // 初始化数据范围
            PageParams["startdate"] = SysData.MonthProcDate;
            // Both dates are written into PageParams itself, replacing any incoming values, and
            // the two sources built next hold that same object, so they query one range.
            PageParams["enddate"] = SysData.CruDate;
            // 设置pager数据源
            Context["RepairItemsDataSource"] = new RepairItems(PageParams);
            Context["RepairMaterialsDataSource"] = new RepairMaterials(PageParams);
        }
    }

    #region 维修项目
    [Serializable]
    public class RepairItems : XWDbPagerDataSource
    {
        public RepairItems(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryHistoryRepairLogQuery",queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Items total standardmanhour, total and discounttotal; the materials source totals
            // qty instead of standardmanhour.
            items.Add("standardmanhour");
            items.Add("total");
            items.Add("discounttotal");
        }
    }
    #endregion
    #region 维修商品
    [Serializable]
    public class RepairMaterials : XWDbPagerDataSource
    {
        public RepairMaterials(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryRepairMaterial", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("discounttotal");
        }
    }
    #endregion
}

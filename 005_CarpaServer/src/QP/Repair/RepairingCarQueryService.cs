/*
 * Backs a repair-order query page. Initialize seeds the page parameters with a date range running
 * from the system start date to the current date, and with blank filters. It then publishes three
 * pager data sources built over those parameters: the car list, its repair items and its
 * materials. Each source runs its own stored procedure with the parameters as they stand at query
 * time. The item and material sources also name the columns to total.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairingCarQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PageParams["startdate"] = SysData.SysStartDate;
            PageParams["enddate"] = SysData.CruDate;
            PageParams["stypeid"] = "";
            PageParams["etypeid"] = "";
            PageParams["dtypeid"] = "";
            PageParams["btypeid"] = "";
            PageParams["wcitypeid"] = "";
            PageParams["wctypeid"] = "";
            PageParams["billcode"] = "";

            // All three sources get the same PageParams object, created after the defaults above,
            // so every query starts from them.
            Context["RepairingCarDataSource"] = new RepairingCar(PageParams);
            Context["RepairItemsDataSource"] = new RepairItem(PageParams);
            Context["RepairMaterialsDataSource"] = new RepairMaterial(PageParams);
        }
    }
    [Serializable]
    public class RepairingCar : XWDbPagerDataSource
    {
        public RepairingCar(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // The dbHelper argument is not used; the procedure runs through AppUtilsFunction with
            // the stored parameters.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryRepairingCars", queryParams);
        }
    }

    [Serializable]
    public class RepairItem : XWDbPagerDataSource
    {
        public RepairItem(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The item query starts with billnumberid -1 until a caller puts another bill id into
            // the parameters.
            queryParams["billnumberid"] = -1;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryRepairingItems", queryParams);
        }

        /// <summary>
        /// Totals standard man-hours, total and discount total over the returned item rows.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("standardmanhour");
            items.Add("total");
            items.Add("discounttotal");
        }
    }

    [Serializable]
    public class RepairMaterial : XWDbPagerDataSource
    {
        public RepairMaterial(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["billnumberid"] = -1;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryRepairingCarMaterial", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("discounttotal");
        }
    }
}

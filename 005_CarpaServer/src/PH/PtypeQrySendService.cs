/*
 * Sets up the internal distribution statistics page. Initialize places default filter values,
 * permission flags and two operation lists into the page Context, and it creates a delayed-query
 * PtypeQrySendDataSource from the page parameters. On query, the data source passes its parameters
 * to PtypeQrySendDataSourceHelper. AddSummaryItems names the in, out, SpQty and SpTotal columns to
 * total.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using System.Data;

namespace CarpaServer.PH
{
    public class PtypeQrySendService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "内部配货统计";
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // When IsJmOperator is true, the branch filter is preset to that user's BranchID and
            // its full name. For other users both values stay empty.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "";
            info["IncludeDP"] = true;
            Context["info"] = info;

            Context["PtypeQrySendDataSource"] = new PtypeQrySendDataSource(this.PageParams);
            Context["enablePrint"] = UserLimit.NBPHTJ_DY;
            Context["ReplaceText"] = UserLimit.NBPHTJ_CBCK ? "" : "****";
            // Published as Opid1 and Opid3. The helper reads query keys with the same names for
            // @OpId1 and @OpId3.
            Context["Opid1"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(222, "00001");
            Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(224, "00001");
        }
    }

    /// <summary>
    /// 内部配货查询
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class PtypeQrySendDataSource : XWDbPagerDataSource
    {
        public PtypeQrySendDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // These keys are blanked on construction, so the helper's matching parameters start as
            // empty strings. Keys such as drftState, Opid1 and IncludeDP keep whatever the page
            // parameters held.
            this.queryParams["ptypeid"] = "";
            this.queryParams["btypeid"] = "";
            this.queryParams["etypeid"] = "";
            this.queryParams["ktypeid"] = "";
            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
            this.queryParams["ctypeid"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            PtypeQrySendDataSourceHelper dataSourceHelper = new PtypeQrySendDataSourceHelper(dbHelper);
            return dataSourceHelper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qtyin");
            items.Add("TotalIn");
            items.Add("QtyOut");
            items.Add("TotalOut");
            
            items.Add("SpQty");
            items.Add("SpTotal");
        }
    }
}

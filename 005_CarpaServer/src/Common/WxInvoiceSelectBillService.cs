/*
 * Invoice bill selection page. Initialize publishes the default date range, the counterparty and
 * branch names, and the bill type list. It also publishes a bill list source limited to the bill
 * types "178,195", plus part and repair-item detail sources for an optional billnumberid.
 */
using System;
using System.Data;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Web.UI.WebControls;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class WxInvoiceSelectBillService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // This comma list is passed as-is as szBillType to the invoicing query.
            string btype = "178,195";
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["startDate"] = AppUtils.CheckMonthProcDate();
            Context["endDate"] = AppUtils.GetCruDate();
            Context["btypeId"] = Convert.ToString(PageParams["btypeid"]);
            Context["bFullName"] = Convert.ToString(PageParams["bfullname"]);//往来名称
            Context["sFullName"] = Convert.ToString(PageParams["sfullname"]);//机构名称
            Context["billTypes"] = AppUtils.GetBillTypeList();
            // The same AppUtils date calls feed both the displayed dates and the data source, so
            // the first query matches what the page shows.
            Context["FillSelectBill"] = new FillWxInvoiceSelectBillDataSource(AppUtils.CheckMonthProcDate(), AppUtils.GetCruDate(), btype,
                    Convert.ToString(PageParams["btypeid"]), PageParams.GetValue<string>("stypeid"), PageParams.GetValue<int>("state"));
            // Without a billnumberid, both detail sources get an empty string and return empty
            // tables without querying.
            string strbillnumberid = PageParams.ContainsKey("billnumberid") ? PageParams["billnumberid"].ToString() : "";
            Context["dataSourcePtype"] = new FillPtypeDetailsDataSource(strbillnumberid);
            Context["dataSourceItems"] = new FillItemsDetailsDataSource(strbillnumberid);
        }
    }
}

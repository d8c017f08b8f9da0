/*
 * Sets up the ledger detail page for the account mode named by szMode. Each known mode sets its
 * title and print permission. An unknown mode returns early, leaving no info, data source, print
 * flag or balance in the context. Filters fall back to defaults when missing or null.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class CashBankAccountDetailService : PageService 
    {
        public override void Initialize()
        {
            base.Initialize();
            // Each filter falls back when its key is absent or null. The start date defaults to
            // AppUtils.CheckMonthProcDate and the end date to the current date.
            string startdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            string branchid = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : AppUtils.CheckMonthProcDate();
            string cfullname = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : AppUtils.GetCruDate();
            string atypeid = PageParams.ContainsKey("atypeid") && PageParams["atypeid"] != null ? PageParams["atypeid"].ToString() : "";
            bool enablePrint = true;
            decimal total = 0;
            // szMode must be present and non-null, or ToString throws.
            switch (PageParams["szMode"].ToString()) 
            {
                case "XJYH":
                    Context["title"] = "现金银行--明细账本";
                    enablePrint = UserLimit.XJYXCX_DY;

                    // Only XJYH computes an opening balance. Every other mode shows a formatted
                    // zero.
                    total = CashBankAccountDetailDataSourceHelper.GetBalanceValue(branchid, atypeid, startdate);
                    break;
                case "FYZC":
                    Context["title"] = "费用支出--明细账本";
                    enablePrint = UserLimit.FYZC_DY;
                    break;
                case "QTSR":
                    Context["title"] = "其他收入--明细账本";
                    enablePrint = UserLimit.QTSRCX_DY;
                    break;
                case "GDZC":
                    Context["title"] = "固定资产--明细账本";
                    enablePrint = UserLimit.GDZCCX_DY;
                    break;
                case "JYQKB":
                    Context["title"] = "损益表--明细账本";
                    enablePrint = UserLimit.SYB_DY;
                    break;
                case "ZCFZB":
                    Context["title"] = "资产负债表--明细账本";
                    enablePrint = UserLimit.ZCFZB_DY;
                    break;
                default:
                    // Returning here skips all the context entries set below.
                    return;
            }

            // info echoes the resolved filters back to the page.
            IHashObject cn = new HashObject();
            cn["atypeid"] = atypeid;
            cn["startdate"] = startdate;
            cn["enddate"] = enddate;
            cn["ctypeid"] = branchid;
            cn["cfullname"] = cfullname;

            Context["info"] = cn;

            // The data source gets the raw PageParams, not the defaulted values in info, so the
            // helper reads its dates and account from what the page sent.
            Context["CashBankAccountDetailDataSource"] = new CashBankAccountDetailDataSource(PageParams);
            Context["enablePrint"] = enablePrint;
            Context["dTotal"] = AppUtils.FormatNumberZeroString(total, "total", 0);
        }

        [WebMethod]
        public string GetBalanceValue(string branchid, string atypeid, string startDate)
        {
            decimal dbalance = CashBankAccountDetailDataSourceHelper.GetBalanceValue(branchid, atypeid, startDate);
            return AppUtils.FormatNumberZeroString(dbalance, "total", 0);
        }
    }
}

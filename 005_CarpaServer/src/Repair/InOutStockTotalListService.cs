/*
 * Builds the repair stock in-out summary page. Initialize creates WxFillInOutStockTotalList over
 * the page parameters. SetStockTotalCont then fills the context with the date range, the display
 * names of the chosen product, stock and handler filters, column visibility flags and the summary
 * switch. Visibility of the per-bill quantity columns comes from the user's stock statistics
 * configuration row from RepairUtils. When no such row exists, every column is shown and totals
 * are on.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Ajax;
using ElreRia.Repair;
using CarpaServer.Properties;

namespace CarpaServer.Repair
{
	[NeedLogin]
	public class InOutStockTotalListService : PageService
	{
        public override void Initialize()
		{
			base.Initialize();
            Context["WxinOutListDs"] = new WxFillInOutStockTotalList(this.PageParams);
            SetStockTotalCont();
		}
        private void SetStockTotalCont()
        {
            // Every key read here goes through ToString, so startdate, enddate, ptypeid, ktypeid,
            // etypeid and showptypeinfo must all be non-null in the page parameters; empty strings
            // are allowed.
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            // An empty product filter falls back to UserInfo.PublicManPty before the name lookup.
            // The stock filter on the next line follows the same rule with PublicManKty.
            Context["pfullname"] = AppUtils.GetUserSelectNameFromId(PageParams["ptypeid"].ToString() == "" ? UserInfo.PublicManPty : PageParams["ptypeid"].ToString(), "ptype");
            Context["kfullname"] = AppUtils.GetUserSelectNameFromId(PageParams["ktypeid"].ToString() == "" ? UserInfo.PublicManKty : PageParams["ktypeid"].ToString(), "stock");
            string etypeid = PageParams["etypeid"].ToString() == "" ? UserInfo.PublicManEty : PageParams["etypeid"].ToString();
            // The id 00001 gets the all-handlers label with no lookup. Any other id, including the
            // PublicManEty fallback, is resolved through AppUtils.GetUserSelectNameFromId.
            Context["efullname"] = etypeid == "00001" ? "全部经手人" : AppUtils.GetUserSelectNameFromId(etypeid, "employee");
            // All five product-detail columns share one switch: showptypeinfo "1" shows them and
            // any other value hides them.
            Context["showtm"] = (PageParams["showptypeinfo"].ToString() == "1");
            Context["showcd"] = (PageParams["showptypeinfo"].ToString() == "1");
            Context["showdw"] = (PageParams["showptypeinfo"].ToString() == "1");
            Context["showgg"] = (PageParams["showptypeinfo"].ToString() == "1");
            Context["showxh"] = (PageParams["showptypeinfo"].ToString() == "1");
            Context["showptypeinfo"] = PageParams["showptypeinfo"].ToString();
            //统计配置项设置
            DataRow drConfig = RepairUtils.GetUserWxStockConfig();
            // showsum defaults to "1" when there is no config row. This matches
            // WxFillInOutStockTotalList.AddSummaryItems, which totals the columns in the same
            // case.
            string showsum = "1";
            if (drConfig != null)
                showsum = drConfig["showsum"].ToString();
            Context["showsum"] = showsum;

            //如果没有配置进出存统计项，那么默认显示全部
            if (drConfig == null)
            {
                Context["showjjrkqty"] = true;
                Context["showwxdrqty"] = true;
                Context["showzxwxrkqty"] = true;
                Context["showsmwxrkqty"] = true;
                Context["showsxfhrkqty"] = true;
                Context["showbyqty"] = true;
                Context["showwxdbdrqty"] = true;
                Context["showwxdcqty"] = true;
                Context["showzxwxckqty"] = true;
                Context["showzjghckqty"] = true;
                Context["showwxqjckqty"] = true;
                Context["showsmwxckqty"] = true;
                Context["showsxckqty"] = true;
                Context["showbsqty"] = true;
                Context["showwxdbdcqty"] = true;
            }
            else
            {
                // Each flag is looked up by its own bill code. The Context keys line up with the
                // quantity columns that AddSummaryItems totals, except sqcqty and bqcqty, which
                // have no flag.
                Context["showjjrkqty"] = RepairUtils.GetUserWxStockConfigBill(165);
                Context["showwxdrqty"] = RepairUtils.GetUserWxStockConfigBill(173);
                Context["showzxwxrkqty"] = RepairUtils.GetUserWxStockConfigBill(16601);
                Context["showsmwxrkqty"] = RepairUtils.GetUserWxStockConfigBill(17201);
                Context["showsxfhrkqty"] = RepairUtils.GetUserWxStockConfigBill(170);
                Context["showbyqty"] = RepairUtils.GetUserWxStockConfigBill(9);
                Context["showwxdbdrqty"] = RepairUtils.GetUserWxStockConfigBill(17501);
                Context["showwxdcqty"] = RepairUtils.GetUserWxStockConfigBill(174);
                Context["showzxwxckqty"] = RepairUtils.GetUserWxStockConfigBill(16602);
                Context["showzjghckqty"] = RepairUtils.GetUserWxStockConfigBill(16802);
                Context["showwxqjckqty"] = RepairUtils.GetUserWxStockConfigBill(167);
                Context["showsmwxckqty"] = RepairUtils.GetUserWxStockConfigBill(17202);
                Context["showsxckqty"] = RepairUtils.GetUserWxStockConfigBill(169);
                Context["showbsqty"] = RepairUtils.GetUserWxStockConfigBill(14);
                Context["showwxdbdcqty"] = RepairUtils.GetUserWxStockConfigBill(17502);
            }
        }
	}
}

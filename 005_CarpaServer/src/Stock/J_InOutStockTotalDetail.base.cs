/*
 * Prepares a login-only stock in/out detail page for one ptypeid, with optional ktypeid, etypeid
 * and stypeid. Initialize registers the detail data source and the bill type list. It then calls
 * GetPreDateQtyOrTotal twice with the same filters: mode 0 feeds iniqty and mode 1 feeds initotal.
 * Column visibility switches on whether ptypeid is a parent.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock {
    [NeedLogin]
    public class InOutStockTotalDetailService : PageService {
        public override void Initialize() {
            base.Initialize();

            Context["inOutStockDetailDataSource"] = new FillInOutStockDetailDataSource(PageParams);

            Context["billTypes"] = AppUtils.GetBillTypeList();
            decimal pqty = StockUtils.GetPreDateQtyOrTotal(PageParams["startdate"].ToString(), UserInfo.UserID, PageParams["ptypeid"].ToString(), PageParams["ktypeid"].ToString(), PageParams.GetValue<string>("etypeid",""), PageParams.GetValue<string>("stypeid",""), 0);
            decimal ptotal = StockUtils.GetPreDateQtyOrTotal(PageParams["startdate"].ToString(), UserInfo.UserID, PageParams["ptypeid"].ToString(), PageParams["ktypeid"].ToString(), PageParams.GetValue<string>("etypeid", ""), PageParams.GetValue<string>("stypeid", ""), 1);
            // A parent ptype hides the number and bill type columns and shows the goods column; a
            // leaf does the reverse.
            if (StockUtils.CheckBaseIsParent("ptype", PageParams["ptypeid"].ToString())) {
                Context["ptypeHint"] = "商品类别";
                Context["showNum"] = false;
                Context["showbilltype"] = false;
                Context["showptype"] = true;
            }
            else {
                Context["ptypeHint"] = "所查商品";
                Context["showNum"] = true;
                Context["showbilltype"] = true;
                Context["showptype"] = false;
            }
            // The format keeps at most four decimals and drops trailing zeros, so 12.50 shows as
            // 12.5 and 0 shows as 0.
            Context["iniqty"] = pqty.ToString("###########0.####");
            Context["initotal"] = AppUtils.FormatNumberZero(ptotal, 2);
            Context["pfullname"] = AppUtils.GetBaseFullName("ptype", PageParams["ptypeid"].ToString());
            if (string.IsNullOrEmpty(PageParams["ktypeid"].ToString())) Context["kfullname"] = "全部仓库"; else Context["kfullname"] = AppUtils.GetUserSelectNameFromId(PageParams["ktypeid"].ToString(), "stock");
              // etypeid 00001 gets a fixed all-employees label. An empty etypeid falls back to the
              // user's public employee id before the name lookup.
              Context["efullname"] = (PageParams["etypeid"].ToString() == "00001" ? "全部经手人" : AppUtils.GetUserSelectNameFromId(PageParams["etypeid"].ToString() == "" ? UserInfo.PublicManEty : PageParams["etypeid"].ToString(), "employee"));

            // Without the cost-price permission the value is a masking string; with it, the value
            // is empty.
            Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";//是否将成本价设置为注释
        }

    }

}

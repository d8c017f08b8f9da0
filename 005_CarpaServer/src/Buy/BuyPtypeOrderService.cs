/*
 * Prepares the purchase product order page. It copies btypeid and the btypeid_bfullname display
 * name into an info object, defaulting each to an empty string when absent, and seeds both date
 * ranges from AppUtils. It then puts info, a BuyPtypeOrderDataSource over the page parameters, the
 * permission flags, digit settings and the Opid2 operation list into Context.
 */
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.vch;

namespace CarpaServer.Buy
{
  public class BuyPtypeOrderService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      IHashObject info = new HashObject();
      if (PageParams.ContainsKey("btypeid"))
      {
        info["btypeid"] = PageParams.GetValue<string>("btypeid").ToString();
      }
      else
      {
        info["btypeid"] = "";
      }
      if (PageParams.ContainsKey("btypeid_bfullname"))
      {
        info["bfullname"] = PageParams.GetValue<string>("btypeid_bfullname").ToString();
      }
      else
      {
        info["bfullname"] = "";
      }
      info["startdate"] = AppUtils.CheckMonthProcDate();
      info["enddate"] = AppUtils.GetCruDate();
      info["jhstartdate"] = AppUtils.CheckMonthProcDate();
      info["jhenddate"] = AppUtils.GetCruDate();
      Context["info"] = info;
      Context["BuyPtypeOrderDataSource"] = new BuyPtypeOrderDataSource(PageParams);
      Context["enablePrint"] = UserLimit.SPCGDHTJ_DY;
      Context["ReplaceText"] = UserLimit.SPCGDHTJ_CBCK ? "" : "****";
      Context["enableLinkPage"] = UserLimit.GYSCGDHTJ;

      AppUtils.GetDigits(Context);
      // The operation list is looked up for id 34 and the current user's BranchID.
      Context["Opid2"] = VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
    }
  }
}

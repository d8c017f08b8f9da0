/*
 * Prepares the order totals list page by filling Context with the title, the SPDHTJ print and
 * cost-masking flags from UserLimit, the assist-type list, branch switches keyed on IsJmOperator,
 * the raw page parameters, and a data source built from those same parameters.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Hashtable = System.Collections.Hashtable;

namespace CarpaServer.BillCenter
{
  public class QueryOrderBillTotalListService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      Context["title"] = "商品订货统计--列表";
      Context["enablePrint"] = UserLimit.SPDHTJ_DY;
      Context["ReplaceText"] = UserLimit.SPDHTJ_CBCK ? "" : "****";
      Context["JMReplaceText"] = UserLimit.SPDHTJ_JMDCBCK ? "" : "****";
      Context["AssisttypeList"] = AppUtils.GetAssisttype();
      bool IsJmOperator = AppUtils.UserInfo.IsJmOperator;
      Context["BranchIsEnabled"] = !IsJmOperator;
      Context["IsJmOperator"] = IsJmOperator;

      Context["obj"] = PageParams;
      Context["QueryOrderBillTotalListDataSource"] = new QueryOrderBillTotalListDataSource(PageParams);
    }
  }
}

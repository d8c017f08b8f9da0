/*
 * Prepares the per-unit order detail page by putting the title, the DWDHTJ print and cost-masking
 * permissions, the assist-type list, branch switches from IsJmOperator, the page parameters and a
 * QueryOrderBtypeTotalDetailDataSource built from them into Context.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.BillCenter
{
  public class QueryOrderBtypeTotalDetailService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      Context["title"] = "单位订货统计--明细";
      Context["enablePrint"] = UserLimit.DWDHTJ_DY;
      Context["ReplaceText"] = UserLimit.DWDHTJ_CBCK ? "" : "****";
      Context["JMReplaceText"] = UserLimit.DWDHTJ_JMDCBCK ? "" : "****";
      Context["AssisttypeList"] = AppUtils.GetAssisttype();
      bool IsJmOperator = AppUtils.UserInfo.IsJmOperator;
      Context["BranchIsEnabled"] = !IsJmOperator;
      Context["IsJmOperator"] = IsJmOperator;

      Context["obj"] = PageParams;

      Context["QueryOrderBtypeTotalDetailDataSource"] = new QueryOrderBtypeTotalDetailDataSource(PageParams);
    }
  }
}

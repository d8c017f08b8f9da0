/*
 * Fills the page Context after base initialization: the title, the print flag, two masking texts,
 * the assist types, the IsJmOperator flag and its inverse BranchIsEnabled, the page parameters,
 * and a detail data source built from those parameters. Each masking text is empty when its
 * UserLimit flag is set, otherwise "****".
 */
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using Galbenia.Web.Ajax;

namespace CarpaServer.BillCenter
{
    public class QueryOrderBillTotalDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["title"] = "商品订货统计--明细";
            this.Context["enablePrint"] = UserLimit.SPDHTJ_DY;
            this.Context["ReplaceText"] = UserLimit.SPDHTJ_CBCK ? "" : "****";
            this.Context["JMReplaceText"] = UserLimit.SPDHTJ_JMDCBCK ? "" : "****";
            this.Context["AssisttypeList"] = AppUtils.GetAssisttype();
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            this.Context["BranchIsEnabled"] = !isJmOperator;
            this.Context["IsJmOperator"] = isJmOperator;
            this.Context["obj"] = this.PageParams;
            this.Context["QueryOrderBillTotalDetailDataSource"] = new QueryOrderBillTotalDetailDataSource(this.PageParams);
        }
    }

}

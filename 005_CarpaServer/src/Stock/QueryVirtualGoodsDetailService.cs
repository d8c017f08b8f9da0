/*
 * Prepares the context for the available-stock detail page. It sets the title, the assist type
 * list, the page parameters under "obj", a QueryVirtualGoodsDetailDataSource built from those same
 * parameters, and print permission. It also sets two flags, BranchIsEnabled and ColIsVisable,
 * which are false for a JM operator and true otherwise.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    public class QueryVirtualGoodsDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["title"] = "可用库存查询--明细";

            this.Context["AssisttypeList"] = AppUtils.GetAssisttype();

            // The same PageParams object is exposed here and also handed to the data source below.
            this.Context["obj"] = this.PageParams;

            this.Context["QueryVirtualGoodsDetailDataSource"] = new QueryVirtualGoodsDetailDataSource(this.PageParams);

            this.Context["enablePrint"] = UserLimit.KYKCCX_DY;

            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            Context["BranchIsEnabled"] = !isJmOperator;
            Context["ColIsVisable"] = !isJmOperator;
        }
    }

}

/*
 * Prepares the in/out stock distribution list page: title, attribute type list, the raw page
 * parameters, a data source built from them and the print permission.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    public class InOutStockDstListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "商品出入库分布--列表";
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["obj"] = PageParams;
            Context["InOutStockDstListDataSource"] = new InOutStockDstListDataSource(PageParams);

            Context["enablePrint"] = UserLimit.SPCRKFB_DY;
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            // Jm operators cannot change the branch filter; other users can.
            Context["BranchIsEnabled"] = !isJmOperator;
        }
    }
}

/*
 * Sets up the detail page of the goods in/out stock distribution report. It puts the title, the
 * assist-type list and the raw page parameters into the page context, along with a data source
 * built from those same parameters, the print permission and a branch flag.
 */
using Galbenia.Web.Ajax;


namespace CarpaServer.Stock
{
    public class InOutStockDstDetailService : PageService
    {
        /// <summary>
        /// 页面初始化
        /// 如果要定制Output请重写此方法
        /// </summary>
        public override void Initialize()
        {
            #region 初始化
            base.Initialize();

            //查询条件
            Context["title"] = "商品出入库分布--明细";
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            Context["obj"] = PageParams;
       
          
            //查询数据源
            Context["InOutStockDstDetailDataSource"] = new InOutStockDstDetailDataSource(PageParams);

            // 权限
            Context["enablePrint"] = UserLimit.SPCRKFB_DY;
            bool IsSHJmOperator = AppUtils.UserInfo.IsJmOperator;
            // Branch selection is enabled only when the current user is not an IsJmOperator user.
            Context["BranchIsEnabled"] = !IsSHJmOperator;
            #endregion
        }
    }
}

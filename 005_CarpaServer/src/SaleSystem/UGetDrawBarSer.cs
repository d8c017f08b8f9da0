/*
 * Sets up a page that shows the full name of the base record given by the "parid" page parameter,
 * together with a paged data source and the print permission flag. The data source keeps the page
 * parameters and, when its DoQuery runs, hands them to a helper built on the DbHelper it is given,
 * returning that helper's table.
 */
namespace CarpaServer.SaleSystem {
    using System;
    using System.Data;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    public class UGetDrawBarService : PageService {
        #region 页面初始化
        public override void Initialize() {
            base.Initialize();
              Context["ptypename"] = AppUtils.GetBaseFullName("ptype", PageParams["parid"].ToString());
              Context["UGetDrawBarDataSource"] = new UGetDrawBarDataSource(PageParams);
              Context["enablePrint"] = UserLimit.XSPHB_DY;//打印权限
        }
        #endregion
    }
    [Serializable]
    public class UGetDrawBarDataSource : XWDbPagerDataSource {
        public UGetDrawBarDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) {
            this.queryParams = pageParams;
        }
        #region 重写 DoQuery 方法
        protected override DataTable DoQuery(DbHelper dbHelper) {
            UGetDrawBarDataSourceHelper helper = new UGetDrawBarDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        #endregion
    }
}

/*
 * Serves a colour/size analysis page for best-selling or slow-selling goods, chosen by the "mode"
 * page parameter. Initialize and DoQuery each switch on the same six mode codes. The first sets
 * the title, which of the colour and size columns show, and the ranking label. The second picks
 * the two flags passed to FZQryUnsalableGoodsWithCS. A new mode has to be added to both switches
 * to take effect.
 */
namespace CarpaServer.SaleSystem {
    using System;
    using System.Data;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    public class UQryUnsalableGoodsCSService : PageService {

        #region 页面数据初始化带入

        public override void Initialize() {
            base.Initialize();
            // An absent mode reads as "", which matches no case, so the title, column visibility
            // and label are left unset.
            string modeValue = PageParams.GetValue<string>("mode", "");
            switch (modeValue) {
                case "PSC":
                    Context["title"] = "商品颜色畅销分析";
                    Context["IsVisibleColor"] = true;
                    Context["IsVisibleSize"] = false;
                    Context["CrountName"] = "畅销商品排行位数:";
                    break;
                case "PSS":
                    Context["title"] = "商品尺码畅销分析";
                    Context["IsVisibleColor"] = false;
                    Context["IsVisibleSize"] = true;
                    Context["CrountName"] = "畅销商品排行位数:";
                    break;
                case "PSCS":
                    Context["title"] = "商品颜色尺码畅销分析";
                    Context["IsVisibleColor"] = true;
                    Context["IsVisibleSize"] = true;
                    Context["CrountName"] = "畅销商品排行位数:";
                    break;
                case "PUC":
                    Context["title"] = "商品颜色滞销分析";
                    Context["IsVisibleColor"] = true;
                    Context["IsVisibleSize"] = false;
                    Context["CrountName"] = "滞销商品排行位数:";
                    break;
                case "PUS":
                    Context["title"] = "商品尺码滞销分析";
                    Context["IsVisibleColor"] = false;
                    Context["IsVisibleSize"] = true;
                    Context["CrountName"] = "滞销商品排行位数:";
                    break;
                case "PUCS":
                    Context["title"] = "商品颜色尺码滞销分析";
                    Context["IsVisibleColor"] = true;
                    Context["IsVisibleSize"] = true;
                    Context["CrountName"] = "滞销商品排行位数:";
                    break;
            }
            //设置默认查询时间
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["UQryUnsalableGoodsCSSource"] = new UQryUnsalableGoodsCSSource(PageParams);  //传入了pageparams里面放置了所有的查询条件，source可以通过它获取
        }

        #endregion
    }

    [Serializable]
    [DelayQuery]
    public class UQryUnsalableGoodsCSSource : XWDbPagerDataSource {

        //构造函数
        public UQryUnsalableGoodsCSSource(IHashObject pageParams)
        : base(AppUtils.UserInfo.ConnectionString) {
            // Stores the page parameters; the mode, dates and filter ids are all read from them at
            // query time.
            this.queryParams = pageParams;
        }

        #region 重写 DoQuery 方法  FZQryUnsalableGoodsWithCS
        protected override DataTable DoQuery(DbHelper dbHelper) {
            // Both flags start empty, so an unrecognised mode still calls the procedure, with two
            // empty flags.
            string AndOrFlag = "";
            string SCFlag = "";
            // Modes with a best-selling title give AndOrFlag "C", and those with a slow-selling
            // title give "Z". The letters after S or U pick SCFlag "C", "S" or "CS"; for example,
            // "PUCS" gives "Z" and "CS". The mode is read directly and converted with ToString, so
            // a null mode throws here.
            switch (queryParams["mode"].ToString()) {
                case "PSC":
                    AndOrFlag = "C";
                    SCFlag = "C";
                    break;
                case "PSS":
                    AndOrFlag = "C";
                    SCFlag = "S";
                    break;
                case "PSCS":
                    AndOrFlag = "C";
                    SCFlag = "CS";
                    break;
                case "PUC":
                    AndOrFlag = "Z";
                    SCFlag = "C";
                    break;
                case "PUS":
                    AndOrFlag = "Z";
                    SCFlag = "S";
                    break;
                case "PUCS":
                    AndOrFlag = "Z";
                    SCFlag = "CS";
                    break;
            }
            // Twelve positional arguments in the procedure's order. The tenth is always an empty
            // string, szCrount is passed through as given, and the last is the char '0', not a
            // string.
            DataTable result = dbHelper.ExecuteProcedure("FZQryUnsalableGoodsWithCS", new Object[] {
                AndOrFlag,
                SCFlag,
                queryParams["ptypeid"],
                queryParams["btypeid"],
                queryParams["branchid"],
                queryParams["etypeid"],
                queryParams["ktypeid"],
                queryParams["startdate"],
                queryParams["enddate"],
                string.Empty,
                queryParams["szCrount"],
                '0'
            });
            return result;
        }
        #endregion

    }
}

/*
 * Prepares the supplier order statistics page: Initialize puts the page parameters, a
 * delay-queried data source, permission flags and operation info into Context for the page. The
 * data source keeps the page parameters as its query values and hands each query, with the
 * DbHelper it is given, to BuyBtypeOrderListDataSourceHelper. It also names the four quantity and
 * amount columns to total.
 */
using System;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

using CarpaServer.DbPage;
using Galbenia.XiWa.Script;
using CarpaServer.vch;
using System.Data;

namespace CarpaServer.Buy
{
    public class BuyBtypeOrderListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["info"] = this.PageParams;
            Context["BuyBtypeOrderListDataSource"] = new BuyBtypeOrderListDataSource(PageParams);//主数据集
            Context["enablePrint"] = UserLimit.GYSCGDHTJ_DY;//打印权限
            // Without the cost-view right, ReplaceText is "****"; with it, an empty string.
            Context["ReplaceText"] = UserLimit.GYSCGDHTJ_CBCK ? "" : "****";
            Context["enableLinkPage"] = UserLimit.SPCGDHTJ; //联动单据
            AppUtils.GetDigits(Context);//数量小数位数格式
            Context["Opid2"] = VchServiceUtils_Config.GetOperationInfos(CarpaClient.VchFuncID.ZDDHTJ, AppUtils.UserInfo.BranchID);
        }
    }

    [Serializable]
    [DelayQuery]
    public class BuyBtypeOrderListDataSource : XWDbPagerDataSource
    {
        public BuyBtypeOrderListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BuyBtypeOrderListDataSourceHelper helper = new BuyBtypeOrderListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");
        }
    }
}

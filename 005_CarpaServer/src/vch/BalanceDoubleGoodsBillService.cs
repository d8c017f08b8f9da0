/*
 * Prepares a page that shows the in and out goods lists of a bill pair side by side. Each list is
 * queried once here with the same PageParams, and the other bill fields pass to Context unchanged.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BalanceDoubleGoodsBillService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["BalanceGoodsBillInDataSource"] = new FillBalanceDoubleGoodsBillInDataSource(PageParams).QueryData;
            Context["BalanceGoodsBillOutDataSource"] = new FillBalanceDoubleGoodsBillOutDataSource(PageParams).QueryData;
            // Each list gets half the user's rows per page, rounded to a whole number, so 20
            // becomes 10.
            Context["userDeRowCount"] = (int)AppUtils.Round((decimal) UserInfo.UserDeRowCount/2,0);
            Context["moneybillnumberid"] = PageParams["moneybillnumberid"];
            Context["goodsbillnumberid"] = PageParams["goodsbillnumberid"];
            Context["efullname"] = PageParams["goodsbillefullname"];
            Context["billcode"] = PageParams["goodsbillcode"];
            Context["billname"] = PageParams["goodsbillname"];
            Context["billtype"] = PageParams["goodsbilltype"];
            Context["ifEnabled"] = PageParams["ifenabled"];
        }
    }
}

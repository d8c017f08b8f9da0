using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class SelectGoodsNumService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string ptypeid = PageParams["typeid"].ToString();
            string ktypeid = PageParams["ktypeid"].ToString();

            Context["stockName"] = AppUtils.GetBaseFullName("stock", ktypeid);
            Context["ptypeName"] = AppUtils.GetBaseFullName("ptype", ptypeid);
            Context["StockFingerStarBaseDataSource"] = new StockFingerStarBaseSource(PageParams);
            // Selection is enabled only while the warehouse's opening flag is unset, the same rule
            // the opening stock pages use.
            Context["IsEnabled"] = !ServiceUtils.GetIniKflag(ktypeid);
        }
    }
}

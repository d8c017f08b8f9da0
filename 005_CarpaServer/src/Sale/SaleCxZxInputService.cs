/*
 * Prepares the sales analysis input page: saleflag "1" gives the best-seller title and any other
 * value gives the slow-seller title. The default dates run from SysData.MothFirstDay to the
 * current date.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleCxZxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string saleflag = PageParams["saleflag"].ToString();
            string title = saleflag == "1" ? "畅销商品分析" : "滞销商品分析";
            HashObject obj = new HashObject();
            obj["saleflag"] = saleflag;
            Context["title"] = title;
            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] = AppUtils.GetCruDate();  //加载当前时间
            Context["obj"] = obj;
        }
    }
}

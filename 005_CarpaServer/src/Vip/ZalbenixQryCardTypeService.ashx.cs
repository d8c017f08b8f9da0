/*
 * Sets up the card-type query page. Initialize places in Context the "D" price list with an extra
 * "全部" entry, a pager source, and the permission flags for the page's actions. Delete, stop and
 * start each pass the row data to VipPageHelper and return its integer result unchanged.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vip
{
    public class ZalbenixQryCardTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The boolean and the label presumably make GetPriceList add a leading "all" option;
            // only the arguments are visible here.
            Context["discounts"] = AppUtils.GetPriceList("D",true,"全部");
            Context["dataSource"] = new QryCardTypePagerSource(PageParams);
            Context["VIPKLXSZXZ"] = UserLimit.VIPKLXSZ_XZ;
            Context["VIPKLXSZXG"] = UserLimit.VIPKLXSZ_XG;
            Context["VIPKLXSZSC"] = UserLimit.VIPKLXSZ_SC;
            Context["VIPKLXSZTY"] = UserLimit.VIPKLXSZ_TY;
            Context["VIPKLXSZQY"] = UserLimit.VIPKLXSZ_QY;
            Context["enablePrint"] = UserLimit.VIPKLXSZ_DY;
        }

        [WebMethod]
        public int DelData(IHashObject data)
        {
            int result = 0;
            // The result of VipPageHelper.DelDataType is returned unchanged.
            result = VipPageHelper.DelDataType(data);
            return result;
        }

        [WebMethod]
        public int StopData(IHashObject data)
        {
            int result = 0;
            // The result of VipPageHelper.StopDataType is returned unchanged.
            result = VipPageHelper.StopDataType(data);
            return result;
        }

        [WebMethod]
        public int StartData(IHashObject data)
        {
            int result = 0;
            // The result of VipPageHelper.StartDataType is returned unchanged.
            result = VipPageHelper.StartDataType(data);
            return result;
        }
    }
}

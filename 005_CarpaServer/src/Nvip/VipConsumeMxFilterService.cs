/*
 * Sets the default filter for a VIP consumption detail page. Start and end dates both default to
 * AppUtils.GetCruDate. The bill-type list is a comma-separated code=label string, with extra
 * entries when productName is QP.
 */
using System.Web;
using System.Net.NetworkInformation;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;

namespace CarpaServer.Nvip
{
    [Galbenia.Web.Script.NeedLogin]
    public class VipConsumeMxFilterService : PageService
    {
        /// <summary>
        /// form 跳转之前，服务端先做一些初始化的操作
        /// </summary>
        /// <returns></returns>
        public override void Initialize()
        {
            base.Initialize();

            Context["ks"] = AppUtils.GetCruDate();
            Context["jz"] = AppUtils.GetCruDate();
            Context["listitems"] = AppUtils.productName == "QP" ? "9=全部单据,305=零售单,11=销售出库单,45=销售退货单,195=维修结算单,178=快修单,179=洗车结算单,183=积分兑换单,2=积分调整单,1=消费调整单,4=收款单" :
                "9=全部单据,305=零售单,11=销售出库单,45=销售退货单,183=积分兑换单,2=积分调整单,1=消费调整单";

        }

    }
}

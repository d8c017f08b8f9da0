/*
 * Fills the sales cost query input page with default values. Initialize passes the page parameters
 * to SetContext. SetContext builds a defaults hash of date ranges, the bill types offered for the
 * installed product and a checked flag, then stores it in Context along with the trading-unit
 * label settings.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using CarpaServer;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleCostCxInputService : PageService
    {

        #region PageService 成员

        public override void Initialize()
        {
            base.Initialize();
            SetContext(PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
            IHashObject pds = new HashObject();
            // Both query dates default to the current date, while the comparison range runs from a
            // fixed early start up to today.
            pds["startdate"] = pds["enddate"] =  AppUtils.GetCruDate();

            pds["cstartdate"] = "1980-01-01";
            pds["cenddate"] =  AppUtils.GetCruDate();
            // V3根据产品名称不同配置不同单据类型可打开
            string productName = AppUtils.productName;
            string QPVer = AppUtils.QPVer;

            // The name list and the code list are parallel, so the nth name labels the nth code. A
            // product that is neither QP nor V3 or A8 gets no billType keys at all.
            if (productName == "QP")
            {
                if (QPVer == "2" || QPVer == "4" || QPVer == "5")
                {
                    pds["billTypeName"] = "销售出库单,零售单,销售退货单,委托代销结算单,销售换货单";
                    pds["billType"] = "11,305,45,141,160";
                }
                else
                {
                    pds["billTypeName"] = "销售出库单,销售退货单";
                    pds["billType"] = "11,45";
                }
            }
            else if (AppUtils.ListContains("V3,A8", productName))
            {
                pds["billTypeName"] = "销售出库单,零售单,销售退货单,委托代销结算单,销售换货单";
                pds["billType"] = "11,305,45,141,160";
            }
            pds["chk"] = true;
            Context["pds"] = pds;
            int btypeall = 1;
            string btypename = "客户名称：";
            // These reassignments replace the first values, so the page always receives 3 and the
            // trading-unit caption.
            btypeall = 3;
            btypename = "往来单位：";
            Context["btypeall"] = btypeall;
            Context["btypename"] = btypename;

            // The type name sent to the page follows the user's BtypeAll setting.
            Context["typename"] = UserConfig.BtypeAll ? "rmbtype":"rmjtype";

        }
        #endregion
    }
}

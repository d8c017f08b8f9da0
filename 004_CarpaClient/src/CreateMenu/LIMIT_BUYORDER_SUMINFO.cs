/*
 * Menu handler that opens SaleOrderQueryTypeAction modally in summary mode, passing flag as the
 * integer 1, jjfaflag "BuyOrderSumFlag", billtype "301" and an empty mx string.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Sale;

    public class LIMIT_BUYORDER_SUMINFO : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pt = ObjectFactory.Create<PageAction>(typeof(SaleOrderQueryTypeAction), new object[0]);
            pt.PageParams["flag"] = 1;
            pt.PageParams["jjfaflag"] = "BuyOrderSumFlag";
            pt.PageParams["billtype"] = "301";
            pt.PageParams["mx"] = "";
            pt.ExecuteModal();
        }
    }
}

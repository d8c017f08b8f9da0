/*
 * Prepares the product sale search input page. It calls CheckSetValue on notre with 0 and
 * publishes five bill type codes with their names as BillTypes.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Sale
{
    /// <summary>
    /// Represents a PtypeItemSaleSearchInputService.
    /// </summary>
    /// <remarks>在 PtypeItemSaleSearchInput_Div.htm 中定义。</remarks>
    [NeedLogin]
    public class PtypeItemSaleSearchInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject bill = new HashObject();
            base.PageParams.CheckSetValue("notre",0);
            // The codes and the names are parallel comma lists, so the nth code goes with the nth
            // name.
            bill["billType"] = "11,45,305,141,160";
            bill["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
            Context["BillTypes"] = bill;
        }
    }
}

/*
 * Opens BillDzCxInputAction modally with "ntype" = "0" and "inputtype" = "SaleFlag".
 * LIMIT_BUY_QUERYACCOUNT uses the same action with "1" and "BuyFlag".
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 销售对账
    /// </summary>
	public class LIMIT_SALE_QUERYACCOUNT:BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.BillDzCxInputAction));
            ac.PageParams["ntype"] = "0";
            ac.PageParams["inputtype"] = "SaleFlag";
            ac.ExecuteModal();
        }
	}
}

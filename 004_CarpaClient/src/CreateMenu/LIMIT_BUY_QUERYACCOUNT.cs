/*
 * Opens BillDzCxInputAction modally with "ntype" = "1" and "inputtype" = "BuyFlag".
 * LIMIT_SALE_QUERYACCOUNT uses the same action but passes "0" and "SaleFlag".
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 采购对账
    /// </summary>
	public class LIMIT_BUY_QUERYACCOUNT:BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.BillDzCxInputAction));
            ac.PageParams["ntype"] = "1";
            ac.PageParams["inputtype"] = "BuyFlag";
            ac.ExecuteModal();
        }
	}
}

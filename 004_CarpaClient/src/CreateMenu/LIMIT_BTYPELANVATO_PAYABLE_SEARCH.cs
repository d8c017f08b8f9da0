/*
 * Opens LanvaToCx_InputAction modally after seeding its PageParams with "flag" = "a" and "form" =
 * "ar". ExecuteModal is called on the action directly rather than through ActionFormEvent.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Account;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.CreateMenu;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 品牌应收款查询
	/// </summary>
	public class LIMIT_BTYPELANVATO_PAYABLE_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.LanvaToCx_InputAction));
            // Both parameters are written before ExecuteModal, so they are already present when
            // the page starts.
            ac.PageParams["flag"] = "a";
            ac.PageParams["form"] = "ar";
            ac.ExecuteModal();

        }
    }
}

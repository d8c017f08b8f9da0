/*
 * Opens the fully qualified ArApCx_InputAction modally with "flag" = "p" and "form" = "apdis". It
 * matches LIMIT_PAY_SEARCH except for the "form" value.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Account;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 客户其他应付款询查
    /// LIMIT_PAY_SEARCH_STYPE
	/// </summary>
	public class LIMIT_PAY_SEARCH_STYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.ArApCx_InputAction));

            ac.PageParams["flag"] = "p";
            ac.PageParams["form"] = "apdis";
            ac.ExecuteModal();
        }
    }
}

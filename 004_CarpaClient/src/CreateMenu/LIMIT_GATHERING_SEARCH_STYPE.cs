/*
 * Opens ArApCx_InputAction modally with "flag" = "a" and "form" = "ardis". It differs from
 * LIMIT_GATHERING_SEARCH only in the "form" value.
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
	/// 客户其他应收款询查
    /// LIMIT_GATHERING_SEARCH_STYPE
	/// </summary>
	public class LIMIT_GATHERING_SEARCH_STYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(ArApCx_InputAction));
            ac.PageParams["flag"] = "a";
            ac.PageParams["form"] = "ardis";
            ac.ExecuteModal();
        }
    }
}

/*
 * Shows ArApCx_InputAction modally with "flag" = "p" and "form" = "ap". This is the payable-side
 * counterpart of LIMIT_GATHERING_SEARCH, which passes "a" and "ar".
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
	/// 付款查询
	/// </summary>
	public class LIMIT_PAY_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(ArApCx_ListAction));
            ac = ObjectFactory.Create<PageAction>(typeof(ArApCx_InputAction));
            ac.PageParams["flag"] = "p";
            ac.PageParams["form"] = "ap";
            ac.ExecuteModal();
        }
    }
}

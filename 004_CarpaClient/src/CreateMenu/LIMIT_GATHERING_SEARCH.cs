/*
 * Shows ArApCx_InputAction modally with "flag" = "a" and "form" = "ar" in its PageParams.
 * LIMIT_PAY_SEARCH opens the same input action with "p" and "ap".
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
	/// 收款查询
	/// </summary>
	public class LIMIT_GATHERING_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(ArApCx_ListAction));
            ac = ObjectFactory.Create<PageAction>(typeof(ArApCx_InputAction));
            ac.PageParams["flag"] = "a";
            ac.PageParams["form"] = "ar";
            ac.ExecuteModal();
        }
    }
}

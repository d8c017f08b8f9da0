/*
 * Shows OutDateGetInputAction modally by calling ExecuteModal on the PageAction from
 * ObjectFactory. ActionFormEvent and _Form are not used.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 超期收款查询
	/// </summary>
	public class LIMIT_OUTDATE_GATHERING :BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Account.OutDateGetInputAction)).ExecuteModal();

        }

	}
}

/*
 * Shows AccountTimeInputAction modally. It calls ExecuteModal on the PageAction that ObjectFactory
 * returns, without going through ActionFormEvent or the inherited _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Account;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 账期查询
	/// </summary>
	public class LIMIT_ACCOUNT_TIME_QUERY :BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(AccountTimeInputAction)).ExecuteModal();

        }

	}
}

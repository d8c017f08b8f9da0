/*
 * Shows OutDatePayInputAction modally through the action's own ExecuteModal, after ObjectFactory
 * creates it as a PageAction.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 超期付款查询
	/// </summary>
	public class LIMIT_OUTDATE_PAYHERING :BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(OutDatePayInputAction)).ExecuteModal();

        }

	}
}

/*
 * Menu entry that creates a TEBankStatementDetailInputAction through ObjectFactory and opens it
 * modally, with no page parameters set.
 */
using System.Windows;
using Carpa.Silverlight.Action;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_TELLER_BANKSTATEMENT_VIEW : BaseMenu
    {

		public override void ExecuteCreatPage()
		{
			PageAction _act =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Teller.TEBankStatementDetailInputAction));
			_act.ExecuteModal();
		}
    }
}

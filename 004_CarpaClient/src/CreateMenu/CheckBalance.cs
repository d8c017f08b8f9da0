/*
 * Menu entry that creates a Te_CheckBalanceTeWithAcAction through ObjectFactory and opens it
 * modally without setting any page parameters.
 */
using System.Windows;
using Carpa.Silverlight.Action;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
	public class CheckBalance : BaseMenu {
		public override void ExecuteCreatPage()
		{
			PageAction _act =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Teller.Te_CheckBalanceTeWithAcAction));
			_act.ExecuteModal();
		}
	}
}

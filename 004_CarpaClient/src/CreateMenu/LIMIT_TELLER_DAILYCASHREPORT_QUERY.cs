/*
 * Menu entry that creates a TEMoneyDailyReportInputAction through ObjectFactory and opens it
 * modally, setting no page parameters.
 */
using System.Windows;
using Carpa.Silverlight.Action;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient.Teller;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
	public class LIMIT_TELLER_DAILYCASHREPORT_QUERY : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			PageAction _act =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Teller.TEMoneyDailyReportInputAction));
			_act.ExecuteModal();
		}
	}
}

/*
 * Menu entry that creates a TEMoneySummaryReportInputAction through ObjectFactory and opens it
 * modally without page parameters.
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
    public class LIMIT_TELLER_CASHSUMMARYTABLE_QUERY : BaseMenu
    {

		public override void ExecuteCreatPage()
		{
			// Create is given the concrete action type, but the result is typed as PageAction, so
			// only base members are used.
			PageAction _act =CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Teller.TEMoneySummaryReportInputAction));
                
			_act.ExecuteModal();
		}
    }
}

/*
 * Shows MonthEndAction modally, then subscribes to its form's Closed event so that each close
 * calls RefreshPeriod on a RefreshPeriodClass built around PageManager.MainForm at that moment.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Vch;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_MONTH_CLOSE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(MonthEndAction));
            action.ExecuteModal();
            action.Form.Closed += (s1, e1) =>
            {
                new RefreshPeriodClass(PageManager.MainForm).RefreshPeriod();
            };
        }
    }
}

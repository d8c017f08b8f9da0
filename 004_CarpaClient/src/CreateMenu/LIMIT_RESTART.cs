/*
 * Shows BackCreateAccountAction modally and attaches a Closed handler to its form that calls
 * RefreshPeriod on a RefreshPeriodClass built from PageManager.MainForm at close time.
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
    public class LIMIT_RESTART : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BackCreateAccountAction));
            action.ExecuteModal();
            action.Form.Closed += (s1, e1) =>
            {
                new RefreshPeriodClass(PageManager.MainForm).RefreshPeriod();
            };
        }
    }
}

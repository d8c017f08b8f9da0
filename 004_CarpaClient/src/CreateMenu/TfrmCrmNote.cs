/*
 * Menu entry that shows the CRM schedule page through the page manager, using its XAML path.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    class TfrmCrmNote : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowPage("~/Crm/FrmCrmSchedule.xaml");

        }
    }
}

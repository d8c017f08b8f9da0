/*
 * Menu entry that opens the page at "~/Crm/ScheduleManagementNew.xaml" through PageManager,
 * without creating a page action.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Crm;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 日程管理
    /// </summary>
    public class LIMIT_CRM_DATE_MANAGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageManager.ShowPage("~/Crm/ScheduleManagementNew.xaml");          
        }
    }
}

/*
 * Menu entry that creates an AttendanceCXInputAction and shows it with ExecuteModal directly,
 * without ActionFormEvent or _Form.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Attendance;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 考勤统计
    /// </summary>
    public class LIMIT_TIMEWORK_DATASUM : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(AttendanceCXInputAction));
            page.ExecuteModal();            
        }
    }
}

/*
 * Menu entry that passes HasChildForms to CheckError with a message asking the user to close all
 * open windows. Only after that does it open AttendanceDataClearAction modally over _Form.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Attendance;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 考勤数据清理
    /// </summary>
    public class LIMIT_TIMEWORK_DATACLEAR : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(CurrChildClass.HasChildForms(), "在进行【考勤数据清理】操作时需要关闭所有打开的窗口\n\n系统检测到您还有窗口未关闭，请关闭后重试！");
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(AttendanceDataClearAction)), _Form);
        }
    }
}

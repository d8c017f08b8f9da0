/*
 * Menu entry that opens a WorkTimeSetupAction modally over _Form through
 * ActionFormEvent.doExecuteModal.
 */
using CarpaClient.Attendance;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 工作时间设置
    /// </summary>
    public class LIMIT_TIMEWORK_SET : BaseMenu
    {
        public override void  ExecuteCreatPage()
        {
 	 		new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(WorkTimeSetupAction)), _Form);            
        }
    }
}

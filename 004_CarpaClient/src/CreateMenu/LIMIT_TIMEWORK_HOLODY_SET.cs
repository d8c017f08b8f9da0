/*
 * Menu entry whose ExecuteCreatPage creates a VacationSetupAction through ObjectFactory and opens
 * it through ActionFormEvent as an MDI child of _Form.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Common;
using CarpaClient.Attendance;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 节假日设置
    /// </summary>
    public class LIMIT_TIMEWORK_HOLODY_SET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {          
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(VacationSetupAction)), _Form);           
        }
    }
}

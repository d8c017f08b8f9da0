/*
 * Hands a new LogFilterAction and this menu's _Form to ActionFormEvent.doExecuteModal, so the
 * filter page opens modally rather than as an MDI page, with no extra parameters.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_EVENTLOG : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(LogFilterAction)),_Form);
        }
    }
}

/*
 * Opens a serial-number tracking report. The modal condition form's result becomes the report's
 * PageParams, with the current user id added as operatorid.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    class TSNTrackQuery : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            SNTrackConditionAction formAction = new SNTrackConditionAction();
            formAction.Form.Ok += (sender1, e1) =>
            {
                SNTrackQueryUnit action = new SNTrackQueryUnit();
                action.PageParams = formAction.result;
                // The key here is "operatorid", not the "operator" key that several other menus
                // use.
                action.PageParams["operatorid"] = UserInfo.UserID; 
                action.ExecuteMDI();
                
            };

            formAction.ExecuteModal();
        }
    }
}

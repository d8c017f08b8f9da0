/*
 * Shows the document check type selection, seeded with the menu's execute parameters. On Ok it
 * opens DocumentCheck with the selection result.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report.finance;
    using CarpaClient;
    using System;

    internal class TfrmDocumentCheck : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            DocumentCheckTypeAction action = new DocumentCheckTypeAction();
            // Every menu parameter is copied into the action's PageParams before the form runs.
            base.ExecuteParam.CopyTo(action.PageParams);
            action.Form.Ok += (sender1, e1) => 
            {
                new DocumentCheck { PageParams = action.result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}

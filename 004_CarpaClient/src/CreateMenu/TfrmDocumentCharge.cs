/*
 * Menu command that opens a new DocumentChargeAction as a modal dialog.
 */
namespace CarpaClient.CreateMenu
{
    class TfrmDocumentCharge:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            SelneFen.Other.DocumentChargeAction action = new SelneFen.Other.DocumentChargeAction();
            action.ExecuteModal();
        }
    }
}

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// Opens document charges as a modal dialog.
    /// </summary>
    class TfrmDocumentCharge:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Other.DocumentChargeAction action = new CarpaClient.Other.DocumentChargeAction();
            action.ExecuteModal();
        }
    }
}

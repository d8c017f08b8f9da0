/*
 * Shows the document query type selection. On Ok it opens DocumentQuery with that action's result
 * as its page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report.finance;
    using CarpaClient;

    internal class TfrmAccountDocumentQuery : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            DocumentQueryTypeAction InputAction = new DocumentQueryTypeAction();
            InputAction.Form.Ok += (sender1, e1) => 
            {
                new DocumentQuery { PageParams = InputAction.result }.ExecuteMDI();
            };
            InputAction.ExecuteModal();
        }
    }
}

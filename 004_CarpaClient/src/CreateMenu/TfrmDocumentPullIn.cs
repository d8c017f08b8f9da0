/*
 * Runs the document pull-in condition action with ExecuteModal. After that call, it attaches an Ok
 * handler that opens DocumentPullIn with InputAction.result.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report.finance;
    using CarpaClient;
    using CarpaClientScheme.Input;

    internal class TfrmDocumentPullIn : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            DocumentPullInCondAction InputAction = new DocumentPullInCondAction();
            InputAction.ExecuteModal();
            InputAction.Form.Ok += (sender1, e1) => 
            {
                new DocumentPullIn { PageParams = InputAction.result }.ExecuteMDI();
            };
        }
    }
}

/*
 * Runs the custom report selection action modally, passing this machine's MacAddress. It does so
 * only when CellWebOcx.CheckCellWeb returns true, and no Ok handler is attached here.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.UFO;
    using CarpaClient;

    internal class TfrmCustomRpt : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (CellWebOcx.CheckCellWeb())
            {
                SelCustomRptAction action = new SelCustomRptAction();
                action.PageParams["MacAddress"] = AppUtilsClient.MacAddress;
                action.ExecuteModal();
            }
        }
    }
}

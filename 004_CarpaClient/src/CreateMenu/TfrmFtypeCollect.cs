/*
 * Opens the Ftype summary. It runs the opening-balance check, then FtypeCollectInputAction, and on
 * Ok shows FtypeCollect with that action's result as its page parameters.
 */
using SelneFen.Report.finance;
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report.finance;
    using CarpaClient;
    using Galbenia.Windows.Common;

    internal class TfrmFtypeCollect : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(CarpaClient.SysData.GetSysData("iniover").ToString() == "0", "系统未开账不能查询数据！");
            FtypeCollectInputAction InputAction = new FtypeCollectInputAction();
            InputAction.Form.Ok += (sender1, e1) => 
            {
                new FtypeCollect { PageParams = InputAction.result }.ExecuteMDI();
            };
            InputAction.ExecuteModal();
        }
    }
}

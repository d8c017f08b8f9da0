/*
 * Opens the general ledger report. It runs the opening-balance check, then the finance condition
 * action in cmode "B", and on Ok shows AllLedger built from ResultData.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report.finance;
    using Galbenia.Windows.Common;

    internal class TfrmAllLedger : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(CarpaClient.SysData.GetSysData("iniover").ToString() == "0", "系统未开账不能查询数据！");
            FinanceInputBasePageAction action = new FinanceInputBasePageAction();
            // TAccountBalance uses "A" with the same action type.
            action.PageParams["cmode"] = "B";
            action.Form.Ok += (sender1, e1) => 
            {
                new AllLedger { PageParams = action.ResultData }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}

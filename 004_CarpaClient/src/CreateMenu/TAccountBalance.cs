/*
 * Opens the account balance report. It runs the opening-balance check, then a finance condition
 * action in cmode "A", and on Ok shows AccountBalance built from the action's ResultData.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report.finance;
    using Galbenia.Windows.Common;

    internal class TAccountBalance : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(CarpaClient.SysData.GetSysData("iniover").ToString() == "0", "系统未开账不能查询数据！");
            FinanceInputBasePageAction action = new FinanceInputBasePageAction();
            // TfrmAllLedger passes "B" to the same action type instead.
            action.PageParams["cmode"] = "A";
            action.Form.Ok += (sender1, e1) => 
            {
                new AccountBalance { PageParams = action.ResultData }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}

/*
 * Follows the same flow as the other finance menus, except that cmode is fixed to "C" rather than
 * read from ExecuteParam. The iniover guard runs first, then the finance condition dialog opens
 * modally, and Ok opens SubsidiaryLedger with the dialog's ResultData as page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Report.finance;
    using CarpaClient;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TSubsidiaryLedger : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "系统未开账不能查询数据！");
            FinanceInputBasePageAction action = new FinanceInputBasePageAction();
            action.PageParams["cmode"] = "C";
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1)
            {
                new CarpaClient.Report.finance.SubsidiaryLedger { PageParams = action.ResultData }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}

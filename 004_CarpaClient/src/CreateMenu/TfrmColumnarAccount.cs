/*
 * Opens the columnar account report with cmode fixed to "G". The iniover guard runs first, the
 * finance condition dialog opens modally, and Ok opens ColumnarAccount with the dialog's
 * ResultData as its page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Report.finance;
    using CarpaClient;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TfrmColumnarAccount : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "系统未开账不能查询数据！");
            FinanceInputBasePageAction action = new FinanceInputBasePageAction();
            action.PageParams["cmode"] = "G";
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1)
            {
                new CarpaClient.Report.finance.ColumnarAccount { PageParams = action.ResultData }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}

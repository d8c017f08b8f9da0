/*
 * Menu entries for accounting operations. Each ExecuteCreatPage runs its guards in order and then
 * opens a modal action page. All three read the "iniover" system value and refuse to go on while
 * it is "0". The month-end entry also checks an operator limit first, and it checks how many MDI
 * forms are open.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Other;
using CarpaClient.Report.ReportPage;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.CreateMenu
{
    class TfrmDealFlowNoFDlyNdx : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "系统未开账，不能操作！");
            DealFlowNoFDlyNdxAction action = new DealFlowNoFDlyNdxAction();
            action.ExecuteModal();
        }
    }

    class TfrmTradProLAcc : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "系统未开账，不能结转损益！");
            TradProLAccAction action = new TradProLAccAction();
            action.ExecuteModal();
        }
    }

    class frmAcMonthEnd : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            LimitUtils.Limit(1416, OperatorLimit.Browse, 1);
            // Length > 1 is the failing case, so month-end goes ahead only when one MDI form, or
            // none, is open.
            UIUtils.CheckError(PageManager.MDIForms.Length > 1, "月结账前，请先关闭所有打开的窗口！");
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "尚在期初,不能做结账!");
            AcMonthEndAction action = new AcMonthEndAction();
            action.ExecuteModal();
            // When the month-end dialog closes, the main form's period status is refreshed, but
            // only if this menu's _Form is a MainForm.
            action.Form.Closed += (sender, e) =>
            {
                if (this._Form is MainForm)
                {
                    MainForm form = this._Form as MainForm;
                    (form.Action as MainAction).RefreshPeriodStatus();
                }
            };
        }
    }
}

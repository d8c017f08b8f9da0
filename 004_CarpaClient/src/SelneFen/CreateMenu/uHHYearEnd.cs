/*
 * Starts year-end closing. Unlike the rebuild entry, it makes all its checks synchronously before
 * opening HHYearEndAction, and it refreshes the main window's period status when that dialog
 * closes.
 */
using CarpaClient;
using CarpaClient.Base;
using SelneFen;
using Galbenia.Windows.Common;
using SelneFen.Base;
using System;
using Galbenia.Windows.Controls;
using System.Json;
using CarpaServer.Base.Proxy;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class uHHYearEnd : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(AppUtilsClient.IsCloseAllForm(), "年结存前，请先关闭所有打开的窗口！");
            HHYearEndServiceProxy portal = new HHYearEndServiceProxy();
            // This reads iniover from the local SysData rather than from the server as month-end
            // does. A non-numeric value makes int.Parse throw.
            int inover = int.Parse(SysData.GetSysData("iniover").ToString());
            UIUtils.CheckError(inover == 0, "尚在期初，不能做年结存！");
            // The three retail-bill checks run in the order C, D, A, each with its own message, so
            // the user sees the first one that fails.
            UIUtils.CheckError(portal.CheckRetailSaleBill("C"), "还有未做零售结存的单据，请结存后再进行年结存操作！");
            UIUtils.CheckError(portal.CheckRetailSaleBill("D"), "还有未做到货验收的配送单或者配送退货单，请做到货验收后再进行年结存操作！");
            UIUtils.CheckError(portal.CheckRetailSaleBill("A"), "业务草稿中有未过账的零售结存后的销售单或销售退货单，请过账后，再进行年结存操作！");
            HHYearEndAction action = new HHYearEndAction();
            action.ExecuteModal();
            // The refresh applies only if this menu's form is a MainForm.
            action.Form.Closed += (send1, e1) =>
            {
                if (this._Form is MainForm)
                {
                    MainForm mainForm = this._Form as MainForm;
                    (mainForm.Action as MainAction).RefreshPeriodStatus();
                }
            };
        }
    }
}

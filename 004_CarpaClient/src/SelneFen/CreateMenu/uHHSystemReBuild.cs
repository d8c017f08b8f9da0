/*
 * Starts the system rebuild. It runs the activation and all-forms-closed checks, then asks the
 * server whether sales drafts allow a rebuild. Only inside that asynchronous callback does it open
 * SystemReBuildAction and attach the refresh handler.
 */
using CarpaClient;
using SelneFen.Base;
using CarpaClient.Base;
using SelneFen;
using Galbenia.Windows.Common;
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class uHHSystemReBuild : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(AppUtilsClient.IsCloseAllForm(), "系统重建前，请先关闭所有打开的窗口！");

            SystemReBuildServiceProxy proxy = new SystemReBuildServiceProxy();
            // "A" is passed unchanged. uHHYearEnd passes the same code for its matching check on
            // unposted drafts.
            proxy.CanSaleDraftS("A", canSale =>
            {
                // The message asks the user to post the pending sales or sales-return drafts
                // first.
                UIUtils.CheckError(canSale, "业务草稿中有未过账的零售结存后的销售单或销售退货单，请过账后，再进行系统重建操作！");

                SystemReBuildAction action = new SystemReBuildAction();
                action.ExecuteModal();
                // On close, this refreshes the MainForm's period status, in the same way as the
                // month-end entry.
                action.Form.Closed += (send1, e1) =>
                {
                    if (this._Form is MainForm)
                    {
                        MainForm mainForm = this._Form as MainForm;
                        (mainForm.Action as MainAction).RefreshPeriodStatus();
                    }
                };
            });
		}
    }
}

/*
 * Menu entry for FixedDepreciation. It requires system value "FixedMode" to be nonzero, meaning
 * card-style fixed assets, and "iniover" not to be "0". It then reads "mode" from the menu
 * parameters. Mode 3 shows a FixedDepreciationQryAction dialog with NeedAll false, whose Ok
 * handler builds the page from ExecuteParam plus the dialog's DateParms. Any other mode opens the
 * page directly with ExecuteParam.
 */
using CarpaClient;
using CarpaClient.Report.ReportPage;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report;
using SelneFen.Report.ReportPage;
using SelneFen;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    internal class TfrmFixedDepreciation : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // int.Parse throws on a non-numeric FixedMode value. A value of 0 is reported with the
            // non-card-mode message.
            UIUtils.CheckError(int.Parse(SysData.GetSysData("FixedMode").ToString()) == 0, "在非卡片式固定资产方式下不能使用此功能！");
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "尚未开账，不能使用此功能！");
            // A missing mode defaults to 0, which takes the direct path.
            int cmode = FormatData.GetHashObject<int>(ExecuteParam, "mode", 0);
            if (cmode == 3)
            {
                FixedDepreciationQryAction action = new FixedDepreciationQryAction();
                action.PageParams["NeedAll"] = false;
                action.ExecuteModal();
                action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
                {
                    FixedDepreciation frm = new FixedDepreciation();
                    frm.PageParams = ExecuteParam;
                    action.DateParms.CopyTo(frm.PageParams);
                    frm.ExecuteMDI();
                });
                // The return keeps mode 3 from also reaching the direct-open code below.
                return;
            }
            FixedDepreciation form = new FixedDepreciation();
            form.PageParams = ExecuteParam;
            form.ExecuteMDI();
        }
    }
}

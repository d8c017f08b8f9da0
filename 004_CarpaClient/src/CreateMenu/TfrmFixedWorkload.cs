/*
 * Opens the fixed asset workload report after the FixedMode and iniover guards. The mode parameter
 * is copied into a new HashObject. Mode "0" opens FixedWorkload straight away. Any other value
 * goes through FixedWorkLoadQryAction with NeedAll set, whose Ok handler copies the dialog's
 * DateParms into that same param object.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Report;
    using CarpaClient.Report.ReportPage;
    using CarpaClient;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TfrmFixedWorkload : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(int.Parse(SysData.GetSysData("FixedMode").ToString()) == 0, "在非卡片式固定资产方式下不能使用此功能！");
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "尚未开账，不能使用此功能！");
            string mode = ExecuteParam.GetValue<string>("mode");
            // Only mode is carried over from ExecuteParam, so the report receives no other caller
            // keys.
            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            param["mode"] = mode;
            // This is a string comparison, so a null mode also takes the dialog branch.
            if (mode == "0")
            {
                new FixedWorkload { PageParams = param }.ExecuteMDI();
            }
            else
            {
                FixedWorkLoadQryAction action = new FixedWorkLoadQryAction();
                action.PageParams["NeedAll"] = true;
                action.ExecuteModal();
                action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                    FixedWorkload workload = new FixedWorkload();
                    action.DateParms.CopyTo(param);
                    workload.PageParams = param;
                    workload.ExecuteMDI();
                };
            }
        }
    }
}

/*
 * Opens the fixed asset list, first requiring FixedMode to parse to a non-zero integer. The mode
 * parameter decides the rest. Modes 1 to 4 also need iniover not to be "0". Mode 2 shows a
 * condition dialog whose Result is copied into the list's parameters. Every other mode opens the
 * list directly with ExecuteParam.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Report;
    using CarpaClient;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TfrmFixedAssetsList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // int.Parse throws FormatException if FixedMode is not integer text.
            UIUtils.CheckError(int.Parse(SysData.GetSysData("FixedMode").ToString()) == 0, "在非卡片式固定资产方式下不能使用此功能！");
            int mode = FormatData.GetHashObject(ExecuteParam, "mode", 0);
            // Example: mode 0 skips this guard and opens the list at once, while mode 3 is guarded
            // here but still opens directly.
            if ((mode == 1) || (mode == 2) || (mode == 3) || (mode == 4))
            {
                UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "尚未开账，不能使用此功能！");
            }
            if (mode != 2)
            {
                new CarpaClient.Report.FixedAssetsList { PageParams = this.ExecuteParam }.ExecuteMDI();
            }
            else
            {
                SelectFixedConditionAction ConditionAction = new SelectFixedConditionAction();
                ConditionAction.ExecuteModal();
                ConditionAction.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                    CarpaClient.Report.FixedAssetsList list = new CarpaClient.Report.FixedAssetsList {
                        PageParams = this.ExecuteParam
                    };
                    ConditionAction.Result.CopyTo(list.PageParams);
                    list.ExecuteMDI();
                };
            }
        }
    }
}

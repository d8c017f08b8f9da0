/*
 * Menu entry for FixedMinusList, guarded by the same card-mode and opened-accounts checks as fixed
 * depreciation. It ignores ExecuteParam and opens the list with new parameters holding cmode -1
 * and FixedAssetsID 0.
 */
using CarpaClient;
using CarpaClient.Report;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report;
using SelneFen;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    internal class TfrmFixedMinusList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            UIUtils.CheckError(int.Parse(SysData.GetSysData("FixedMode").ToString()) == 0, "在非卡片式固定资产方式下不能使用此功能！");
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "尚未开账，不能使用此功能！");
            FixedMinusList form = new FixedMinusList();
            IHashObject fparams = new HashObject();
            fparams["cmode"] = -1;
            fparams["FixedAssetsID"] = 0;
            form.PageParams = fparams;
            form.ExecuteMDI();
        }
    }
}

/*
 * Menu command that checks the iniover setting and that all forms are closed, each through
 * UIUtils.CheckError with its own message, before opening the upgrade action modally.
 */
using CarpaClient.Common;
using CarpaClient; 
using CarpaClient.Other;

namespace CarpaClient.CreateMenu
{
    class TUpdateToAc : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Common.UIUtils.CheckError(int.Parse(SysData.GetSysData("iniover").ToString()) == 1, "对不起，必须先做年结存后(非多年账)，才能升级到总账版！");
            Galbenia.Windows.Common.UIUtils.CheckError(AppUtilsClient.IsCloseAllForm(), "使用此功能前，请先关闭所有打开的窗口！");
  
            CarpaClient.Other.UpdateToAcAction action = new CarpaClient.Other.UpdateToAcAction();
            action.ExecuteModal();
        }
    }

}

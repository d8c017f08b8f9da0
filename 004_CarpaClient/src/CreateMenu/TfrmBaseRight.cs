/*
 * Menu entry that opens the base-info rights page as an MDI page, after the activation check and
 * only when SysCon.GetSysCon(15) returns true.
 */
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient;
using Galbenia.Windows.Common;

namespace CarpaClient.CreateMenu
{
    public class TfrmBaseRight : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();

            UIUtils.CheckError(!SysCon.GetSysCon(15), "对不起，系统没有配置\"系统使用基本信息授权控制\"，您不能使用该功能!");
            new BaseAccreditRightAction().ExecuteMDI();
        }
    }
}

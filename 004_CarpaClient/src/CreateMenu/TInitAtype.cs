/*
 * Opens the InitAtype page for the kind given by the menu's mode parameter. Modes G, Z and C each
 * have their own operator-limit check, and a failed check returns before the page is built. G is
 * also checked against the FixedMode system setting. The uppercased mode is passed as cmode and
 * oldmode, together with its type ID and the user ID.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.CreateMenu
{
    internal class TInitAtype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            string cmode = ExecuteParam.GetValue<string>("mode").ToUpper();
            // Any mode other than G, Z or C matches no case, so it skips every check and still
            // opens the page.
            switch (cmode)
            {
                case "G":
                    // For mode G, CheckError is given true when FixedMode parses to 1, which
                    // raises the message about card-style fixed-asset mode.
                    UIUtils.CheckError(int.Parse(CarpaClient.SysData.GetSysData("FixedMode").ToString()) == 1, "在卡片式固定资产方式下不能使用此功能！");
                    #region 添加权限检查
                    if (!CarpaClient.Common.LimitUtils.Limit((int)CarpaServer.Common.Proxy.LimitType.srtyconst.UNITREKIINITFDI, CarpaServer.Common.Proxy.OperatorLimit.LimitPlat))
                        return;
                    #endregion
                    break;
                case "Z":
                    #region 添加权限检查
                    if (!CarpaClient.Common.LimitUtils.Limit((int)CarpaServer.Common.Proxy.LimitType.srtyconst.UNITREKIINITZI, CarpaServer.Common.Proxy.OperatorLimit.LimitPlat))
                        return;
                    #endregion
                    break;
                case "C":
                    #region 添加权限检查
                    if (!CarpaClient.Common.LimitUtils.Limit((int)CarpaServer.Common.Proxy.LimitType.srtyconst.UNITREKIINITYEI, CarpaServer.Common.Proxy.OperatorLimit.LimitPlat))
                        return;
                    #endregion
                    break;
            }
            
            CarpaClient.Init.InitAtype rptInitAtype = new CarpaClient.Init.InitAtype();
            rptInitAtype.PageParams["cmode"] = cmode;
            #region 为2.5增加参数
            rptInitAtype.PageParams["oldmode"] = rptInitAtype.PageParams["cmode"];
            #endregion
            // The type ID is derived by GetTypeID from the same uppercased mode value that was
            // stored in cmode.
            rptInitAtype.PageParams["sztypeid"] = CarpaClient.Report.GetBasicInformation.GetTypeID(ExecuteParam.GetValue<string>("mode").ToUpper());
            rptInitAtype.PageParams["operatorid"] = CarpaClient.UserInfo.UserID;
            rptInitAtype.ExecuteMDI();
        }

    }
}

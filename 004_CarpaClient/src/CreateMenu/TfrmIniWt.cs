/*
 * Opens the IniWt page for the cmode read from the menu parameters. Modes "1", "5" and "9" each
 * check their own UNITREKIINITWTYPE limit and return early when it fails; any other cmode skips
 * the check. The page gets the uppercased cmode, an empty parid, btypeid "00000" and the user ID.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using System.Data;
using Galbenia.Web;
using Carpa;
using GraspControls;
using System.Windows.Threading;
using GProgressBar;
using Newtonsoft.Json;
using CarpaClientScheme.Input;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    public class TfrmIniWt : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // cmode is read without a default and uppercased. The digit strings compared below are
            // unchanged by ToUpper.
            string cmode = ExecuteParam.GetValue<string>("cmode").ToUpper();
            switch (cmode)
            {
                case "1":
                    #region 添加权限检查
                    if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINITWTYPE1, OperatorLimit.LimitPlat))
                        return;
                    #endregion
                    break;
                case "5":
                    #region 添加权限检查
                    if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINITWTYPE5, OperatorLimit.LimitPlat))
                        return;
                    #endregion
                    break;
                case "9":
                    #region 添加权限检查
                    if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINITWTYPE9, OperatorLimit.LimitPlat))
                        return;
                    #endregion
                    break;
            }

            CarpaClient.Init.IniWt rptIniWt = new CarpaClient.Init.IniWt();
            rptIniWt.PageParams["parid"] = "";
            rptIniWt.PageParams["btypeid"] = "00000";
            // The page receives the same cmode that chose the limit check, for example "5" after
            // UNITREKIINITWTYPE5 passed.
            rptIniWt.PageParams["cmode"] = cmode;
            rptIniWt.PageParams["operatorid"] = CarpaClient.UserInfo.UserID;

            // Reached only when the matching limit check passed, or when cmode had no check at
            // all.
            rptIniWt.ExecuteMDI();
        }
        
    }
}

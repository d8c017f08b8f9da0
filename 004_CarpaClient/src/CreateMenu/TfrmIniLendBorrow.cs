/*
 * Opens the IniLendBorrow page. The islend menu parameter chooses both the limit check and the
 * warehouse ID passed to the page. Value "0" checks UNITREKIINITBORINI and uses ktypeid
 * "9999999999"; value "1" checks UNITREKIINITLENDINI and uses "9999999998". Any other value skips
 * the check and keeps "00000". The btypeid is fixed at "00000", cstarttag at "B", and ptypeid is
 * empty.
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
    public class TfrmIniLendBorrow : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            string ktypeid = "00000";
            // islend is read without a default and uppercased; ToUpper leaves the digits compared
            // below unchanged.
            string lend = ExecuteParam.GetValue<string>("islend").ToUpper();
            switch (lend)
            {
                case "0":
                    #region 添加权限检查
                    // A false limit result returns before the page is created, so neither ktypeid
                    // value is used.
                    if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINITBORINI, OperatorLimit.LimitPlat))
                        return;
                    #endregion
                    ktypeid = "9999999999";
                    break;
                case "1":
                    #region 添加权限检查
                    if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINITLENDINI, OperatorLimit.LimitPlat))
                        return;
                    #endregion
                    ktypeid = "9999999998";
                    break;
            }
            CarpaClient.Init.IniLendBorrow rptIniLendBorrow = new CarpaClient.Init.IniLendBorrow();
            rptIniLendBorrow.PageParams["btypeid"] = "00000";
            // The page receives the same uppercased islend string that chose the case above.
            rptIniLendBorrow.PageParams["islend"] = lend;
            rptIniLendBorrow.PageParams["ktypeid"] = ktypeid;
            rptIniLendBorrow.PageParams["operatorid"] = CarpaClient.UserInfo.UserID;
            rptIniLendBorrow.PageParams["cstarttag"] = "B";
            rptIniLendBorrow.PageParams["ptypeid"] = string.Empty;
            rptIniLendBorrow.ExecuteMDI();
            
        }
    }
}

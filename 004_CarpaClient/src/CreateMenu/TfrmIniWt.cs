using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.SysTask.CreateMenu;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Screen;
using System.Json;
using System.Windows.Browser;
using System.Data;
using Carpa.Types;
using Carpa.Data;
using Carpa.Grasp;
using CarpaServer.Finance.Proxy;
using Carpa.Globalization;
using Galbenia.Web;
using Galbenia.Web.Service;
using Carpa;
using Carpa.DataSources;
using Carpa.Linq;
using Carpa.Linq.Core;
using Carpa.Server.DataSources;
using Carpa.Resources;
using Carpa.BaseServerCommon;
using GraspControls;
using CarpaServerScheme.Input;
using CarpaServerScheme.Common;
using System.Windows.Threading;
using Galbenia.Windows.Controls.Extensions;
using DataTransfer;
using GProgressBar;
using Carpa.Types.Input;
using CarpaServerScheme.Limit;
using ZXing;
using Newtonsoft.Json;
using Carpa.Json;
using CarpaClientScheme.Input;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    public class TfrmIniWt : BaseMenu
    {
        /// <summary>
        /// Only cmode values 1, 5 and 9 check a right. Any other value opens the page with no
        /// check.
        /// </summary>
        internal override void ExecuteCreatPage()
        {
            // Reads cmode, not mode as the other menus do. A missing value throws on ToUpper.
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
            // btypeid starts at the fixed id 00000, and parid starts empty.
            rptIniWt.PageParams["parid"] = "";
            rptIniWt.PageParams["btypeid"] = "00000";
            rptIniWt.PageParams["cmode"] = cmode;
            rptIniWt.PageParams["operatorid"] = CarpaClient.UserInfo.UserID;

            rptIniWt.ExecuteMDI();
        }
        
    }
}

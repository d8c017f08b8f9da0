/*
 * Opens the InitARAP page as an MDI page once the operator passes the UNITREKIINITBS limit check.
 * The parid and btypeid parameters are left empty, the current user is passed as operator, and
 * BrMode is "N".
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using Galbenia.Web;
using GraspControls;

using System.Windows.Threading;

using GProgressBar;
using Newtonsoft.Json;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    public class TInitARAP : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            #region 添加权限检查
            // When Limit returns false, the method returns before any page object is created, so
            // nothing opens.
            if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINITBS, OperatorLimit.LimitPlat))
                return;
            #endregion
            
            CarpaClient.Init.InitARAP rptInitARAP = new CarpaClient.Init.InitARAP();
            rptInitARAP.PageParams["parid"] = "";
            rptInitARAP.PageParams["btypeid"] = "";
            rptInitARAP.PageParams["operator"] = CarpaClient.UserInfo.UserID;
            rptInitARAP.PageParams["BrMode"] = "N";

            rptInitARAP.ExecuteMDI();
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls.XiWa;
using CarpaClient.SysTask.CreateMenu;
using CarpaServer.Finance.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Screen;
using System.Json;
using System.Windows.Browser;
using Carpa.Types;
using Carpa.Data;
using CarpaServerScheme.Common;
using Carpa.Grasp;
using Carpa.Globalization;
using Carpa.DataSources;
using Galbenia.Web;
using GraspControls;
using Carpa.Server.DataSources;
using Carpa.Linq;
using Carpa.Linq.Core;
using Carpa.BaseServerCommon;

using CarpaServerScheme.Input;
using System.Windows.Threading;
using Galbenia.Windows.Controls.Extensions;
using CarpaClientCommon.UI;
using Carpa.Json;
using Carpa.Types.Input;
using Galbenia.Web.Service;
using DataTransfer;

using GProgressBar;
using ZXing;
using Newtonsoft.Json;
using Carpa.Resources;
using CarpaServerScheme.Limit;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    public class TInitARAP : BaseMenu
    {
        /// <summary>
        /// Opens receivable and payable opening balances only when the user holds that right;
        /// otherwise returns quietly.
        /// </summary>
        internal override void ExecuteCreatPage()
        {
            #region 添加权限检查
            if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINITBS, OperatorLimit.LimitPlat))
                return;
            #endregion
            
            CarpaClient.Init.InitARAP rptInitARAP = new CarpaClient.Init.InitARAP();
            // Empty parid and btypeid start the page with no parent group or trading unit
            // selected.
            rptInitARAP.PageParams["parid"] = "";
            rptInitARAP.PageParams["btypeid"] = "";
            rptInitARAP.PageParams["operator"] = CarpaClient.UserInfo.UserID;
            // BrMode is N here, matching the two stock opening pages.
            rptInitARAP.PageParams["BrMode"] = "N";

            rptInitARAP.ExecuteMDI();
        }
    }
}

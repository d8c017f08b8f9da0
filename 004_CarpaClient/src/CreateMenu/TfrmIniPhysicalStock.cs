using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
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

namespace CarpaClient.CreateMenu
{
    public class TfrmIniPhysicalStock : BaseMenu
    {
        /// <summary>
        /// Opens physical-stock setup only when the user holds that right; otherwise returns
        /// quietly.
        /// </summary>
        internal override void ExecuteCreatPage()
        {
            #region 添加权限检查
            if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINIRECSTOCK, OperatorLimit.LimitPlat))
                return;
            #endregion
            
            CarpaClient.Base.IniPhysicalStock rptIniPhysicalStock = new CarpaClient.Base.IniPhysicalStock();
            // Unlike the opening-stock page, no default warehouse is looked up: parid and ktypeid
            // both start empty, so no warehouse is preselected.
            rptIniPhysicalStock.PageParams["parid"] = "";
            rptIniPhysicalStock.PageParams["ktypeid"] = "";
            rptIniPhysicalStock.PageParams["operator"] = CarpaClient.UserInfo.UserID;
            rptIniPhysicalStock.PageParams["BrMode"] = "N";
            // The page gets a single input unit, Stock.
            List<InputUnit> arr = new List<InputUnit>();
            arr.Add(InputUnit.Stock);
            rptIniPhysicalStock.PageParams["lable"] = arr;

            rptIniPhysicalStock.ExecuteMDI();
        }
    }
}

/*
 * Opens the IniPhysicalStock page as an MDI page once the UNITREKIINIRECSTOCK limit check passes.
 * Unlike the goods-stock menu, it queries no default warehouse: parid and ktypeid are empty,
 * BrMode is "N", and lable is a list holding only InputUnit.Stock.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using Galbenia.Web;
using Carpa;
using GraspControls;
using System.Windows.Threading;
using GProgressBar;
using Newtonsoft.Json;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    public class TfrmIniPhysicalStock : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            #region 添加权限检查
            // When Limit returns false, the method returns and no page is created.
            if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINIRECSTOCK, OperatorLimit.LimitPlat))
                return;
            #endregion
            
            CarpaClient.Base.IniPhysicalStock rptIniPhysicalStock = new CarpaClient.Base.IniPhysicalStock();
            rptIniPhysicalStock.PageParams["parid"] = "";
            rptIniPhysicalStock.PageParams["ktypeid"] = "";
            rptIniPhysicalStock.PageParams["operator"] = CarpaClient.UserInfo.UserID;
            rptIniPhysicalStock.PageParams["BrMode"] = "N";
            List<InputUnit> arr = new List<InputUnit>();
            arr.Add(InputUnit.Stock);
            rptIniPhysicalStock.PageParams["lable"] = arr;

            rptIniPhysicalStock.ExecuteMDI();
        }
    }
}

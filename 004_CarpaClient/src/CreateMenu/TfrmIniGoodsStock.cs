/*
 * Opens the InitGoodsStock page as an MDI page after the UNITREKIINIGOODSSTOCK limit check. Before
 * opening, it asks the PkuCunListPtype service for a default bill warehouse, with isstop 0, and
 * uses it to preset the page's ktypeid and kfullname3. When no warehouse comes back, it falls back
 * to an empty ID and "全部仓库". The lable parameter carries a list that holds only InputUnit.Stock.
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
    public class TfrmIniGoodsStock : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            #region 添加权限检查
            // A false limit result returns at once, so the service call below is never made.
            if (!CarpaClient.Common.LimitUtils.Limit((int)LimitType.srtyconst.UNITREKIINIGOODSSTOCK, OperatorLimit.LimitPlat))
                return;
            #endregion
            
            CarpaClient.Base.InitGoodsStock rptInitGoodsStock = new CarpaClient.Base.InitGoodsStock();
            HashObject param = new HashObject();
            param["operatorid"] = CarpaClient.UserInfo.UserID;
            param["isstop"] = 0;
            CarpaServer.Report.Proxy.PkuCunListPtypeServiceProxy pkuCunListPtypeService = new CarpaServer.Report.Proxy.PkuCunListPtypeServiceProxy();
            // The request carries the user ID and isstop 0. The returned warehouse ID decides both
            // ktypeid and the display name set below.
            string ktype = pkuCunListPtypeService.GetVchDefaultBillKtype(param);
            rptInitGoodsStock.PageParams["parid"] = "";
            rptInitGoodsStock.PageParams["ktypeid"] = ktype != string.Empty ? ktype : string.Empty;
            // A non-empty ID is looked up in the ktype base-info cache for its kfullname. An empty
            // result shows the all-warehouses text instead, with no cache lookup.
            rptInitGoodsStock.PageParams["kfullname3"] = ktype == string.Empty ? "全部仓库" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", rptInitGoodsStock.PageParams["ktypeid"].ToString(), "kfullname");
            rptInitGoodsStock.PageParams["operator"] = CarpaClient.UserInfo.UserID;
            rptInitGoodsStock.PageParams["BrMode"] = "N";
            List<InputUnit> arr = new List<InputUnit>();
            arr.Add(InputUnit.Stock);
            rptInitGoodsStock.PageParams["lable"] = arr;

            rptInitGoodsStock.ExecuteMDI();
        }

    }
}

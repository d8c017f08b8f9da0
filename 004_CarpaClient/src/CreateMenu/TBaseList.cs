/*
 * Opens the GetGoodsBaseGroup list page for the base-data kind named by the menu's mode parameter,
 * after a fixed-asset mode check and the CheckBaseLimit check. The uppercased mode is passed as
 * both cmode and oldmode, along with the type ID that GetTypeID derives from it and the user ID.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Data;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.CreateMenu
{
    public class TBaseList : BaseMenu 
    {
        public override void ExecuteCreatPage()
        {
            IHashObject param = ExecuteParam;
            string mode = param.GetValue<string>("mode", string.Empty).ToUpper();
            // FD, FDC and FDU are refused when the FixedMode system setting parses to 0; for
            // example, mode "fdc" uppercases to "FDC" and is reported here if FixedMode is "0".
            UIUtils.CheckError((mode == "FD" || mode == "FDC" || mode == "FDU") && int.Parse(CarpaClient.SysData.GetSysData("FixedMode").ToString()) == 0, "在非卡片式固定资产方式下不能使用此功能！");
            CarpaClient.Report.GetBasicInformation.CheckBaseLimit(param.GetValue<string>("mode").ToUpper());
            CarpaClient.Report.GetGoodsBaseGroup rpt = new CarpaClient.Report.GetGoodsBaseGroup();
            
            rpt.PageParams["cmode"] = mode;
            #region 为2.5增加参数
            rpt.PageParams["oldmode"] = rpt.PageParams["cmode"];
            #endregion
            rpt.PageParams["sztypeid"] = CarpaClient.Report.GetBasicInformation.GetTypeID(param.GetValue<string>("mode").ToUpper());
            rpt.PageParams["operatorid"] = CarpaClient.UserInfo.UserID;
            rpt.ExecuteMDI();
        }
        
    }
}

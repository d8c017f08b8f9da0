/*
 * Collects lower-limit stock alarm conditions in StockAlermConditionInputAction. When its form is
 * confirmed, the Ok handler copies the saved values into a fresh parameter set, opens
 * StockAlermAutoCaoGaoAction with ExecuteMDI and closes the menu's _Form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Stock;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_QP_STOCKALERM_DOWN : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            PageAction downAction = ObjectFactory.Create<PageAction>(typeof(StockAlermConditionInputAction));
            downAction.PageParams["ntype"] = "3";
            downAction.PageParams["inputtype"] = "XiaXian3";

            downAction.ExecuteModal();

            downAction.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject downFrmObject = new Carpa.Collections.HashObject();
                Carpa.Collections.IHashObject form = downAction.Form.SaveData();

                downFrmObject["ntype"] = "3";
                downAction.PageParams["inputtype"] = "XiaXian3";
                downFrmObject["etypeid"] = form["etypeid"];
                downFrmObject["ptypeid"] = form["ptypeid"];
                // An empty ktypeid maps to the code 00000 and kname to a fixed label. ToString
                // needs ktypeid to be present in the saved form.
                downFrmObject["ktypeid"] = form["ktypeid"].ToString()== "" ? "00000" : form["ktypeid"];
                downFrmObject["kname"] = form["ktypeid"].ToString() == "" ? "全部仓库" : form["kname"];
                downFrmObject["virtualstock"] = form["virtualstock"]; //虚拟库存仓库
                downFrmObject["virtualqtysql"] = form["virtualqtysql"]; //虚拟库存仓库数值
                // The flags are checked in the order rad3, rad4, rad6. If rad3 and rad4 are false
                // and rad6 is true, the result is "6". If none is set, the result falls through to
                // "5".
                downFrmObject["rtype"] = Convert.ToBoolean(form["rad3"]) ? "3" : (Convert.ToBoolean(form["rad4"]) ? "4" : (Convert.ToBoolean(form["rad6"]) ? "6" : "5")); //供下限类型3代表实物库存4代表可用量5代表自定义
                // If rad5 is true and xx is null, the result is 0. If rad5 is false, the result is
                // 0 whatever xx holds.
                downFrmObject["numvalue"] = Convert.ToBoolean(form["rad5"]) ? (form["xx"] == null ? 0 : form["xx"]) : 0; //供下限数量 

                PageAction act = ObjectFactory.Create<PageAction>(typeof(StockAlermAutoCaoGaoAction));
                downFrmObject.CopyTo(act.PageParams);
                act.ExecuteMDI();
                _Form.Close();
            };
        }
    }
}

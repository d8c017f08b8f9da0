/*
 * Runs BaseFilterRangePtypeAction with ExecuteModal and dbname set to ptype. On Ok, the chosen
 * usercode and fullname go into StockAlermSetAction's page parameters, that action opens with
 * ExecuteMDI, and the menu's _Form is closed.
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
    public class LIMIT_QP_STOCKALERM_SET : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            PageAction stockAlermAction = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangePtypeAction));
            stockAlermAction.PageParams["dbname"] = "ptype";
            stockAlermAction.ExecuteModal();

            stockAlermAction.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject frmObject = new Carpa.Collections.HashObject();
                // Each value is read through its own SaveData call on the filter form, and only
                // these two keys are passed on.
                frmObject["usercode"] = stockAlermAction.Form.SaveData()["usercode"];
                frmObject["fullname"] = stockAlermAction.Form.SaveData()["fullname"];

                PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAlermSetAction));
                frmObject.CopyTo(action.PageParams);
                action.ExecuteMDI();
                _Form.Close();
            };
        }
    }
}

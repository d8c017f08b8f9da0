/*
 * Opens a stock index report from a modal condition form. The form's result is used as the
 * report's parameters, with fixed values added for goodsorderid, type, flag and view, plus the
 * current user id.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    class TStockIndexNum : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            StockIndexCondAction formAction = new StockIndexCondAction();
            formAction.Form.Ok += (sender1, e1) =>
            {
                StockIndexNum action = new StockIndexNum();
                action.PageParams = formAction.result;
                // These fixed values are written after the result is assigned, so they replace any
                // keys of the same name that the condition form set.
                action.PageParams["goodsorderid"] = 0;
                action.PageParams["type"] = 1;
                action.PageParams["operatorid"] =  UserInfo.UserID;
                action.PageParams["flag"] = "X";
                action.PageParams["view"] = "V";
               action.ExecuteMDI();
                     
            };
            formAction.ExecuteModal();
        }
    }
}

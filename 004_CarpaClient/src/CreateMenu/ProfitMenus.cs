/*
 * Menu entries that ask for a date range, and for the query also a Btype, in a shared input page.
 * Once Ok is pressed they open an MDI result page. The menu's "mode" parameter, default 0, chooses
 * between two voucher types and is passed on to the result page.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Other;
using CarpaClient;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    class TGetAndReturnProfitsManager : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction queryaction = new InputBasePageAction();
            InputMode inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.Date;
            inputMode.Lable.Add(InputUnit.Date);
            queryaction.PageParams["mode"] = inputMode;
            queryaction.ExecuteModal();
            // modes is read once, outside the handler, and captured by it; mode 0 gives vchtype
            // "180", any other value gives "181".
            int modes = ExecuteParam.GetValue<int>("mode", 0);
            queryaction.Form.Ok += (sender, e) =>
            {
                GetAndReturnProfitsManager manager = new GetAndReturnProfitsManager();
                // The result page's PageParams become the input page's result object itself, so
                // mode and vchtype are written into that object.
                manager.PageParams = queryaction.result;
                manager.PageParams["mode"] = modes;
                manager.PageParams["vchtype"] = modes == 0 ? "180" : "181";
                manager.ExecuteMDI();
            };
        }
    }

    class TBtypeProfitQuery : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            int intMode = ExecuteParam.GetValue<int>("mode", 0);
            InputBasePageAction action = new InputBasePageAction();
            InputMode inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.Date;
            inputMode.Units.Add(InputUnit.Btype);
            inputMode.Lable.Add(InputUnit.Date);
            inputMode.Lable.Add(InputUnit.Btype);
            // The same mode sets the input page's BillMode: 0 gives GetProfit, any other value
            // ReturnProfit.
            inputMode.BillMode = intMode == 0 ? InputBillMode.GetProfit : InputBillMode.ReturnProfit;
            action.PageParams["mode"] = inputMode;
            action.Form.Ok += (sender, e) =>
            {
                BtypeProfitQuery query = new BtypeProfitQuery();
                IHashObject result = action.result;
                result.CopyTo(query.PageParams);
                query.PageParams["isList"] = 0;
                query.PageParams["mode"] = intMode;
                // Here vchtype is stored as an int, while the manager entry above stores it as a
                // string.
                query.PageParams["vchtype"] = intMode == 0 ? 180 : 181;
                query.PageParams["operator"] = UserInfo.UserID;
                query.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}

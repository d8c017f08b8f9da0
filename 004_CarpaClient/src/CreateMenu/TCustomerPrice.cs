/*
 * Menu command that first lets the user pick goods in a modal input page set to goods mode with
 * the two sale units. When that page's OK fires, it fills the returned hash with fixed defaults
 * and opens the price and discount tracking report in an MDI window.
 */
using Carpa.Collections;
using CarpaClientScheme.Input ;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    class TCustomerPrice : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode param = new InputMode();
            param.DataMode = InputDataMode.Goods;
            param.Units.Add(InputUnit.SaleBase);
            param.Units.Add(InputUnit.SaleParent);
            param.BillMode = InputBillMode.None;
            action.PageParams["mode"] = param;
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject param1 = action.result;
                // These zeros, empty dates and code -1 are fixed starting values written over
                // whatever the input page returned under those keys; only the operator comes from
                // the logged-in user.
                param1["mode"] = "R";
                param1["costprice"] = 0;
                param1["saleprice"] = 0;
                param1["buydiscount"] = 0;
                param1["salediscount"] = 0;
                param1["buydate"] = "";
                param1["saledate"] = "";
                param1["print"] = 0;
                param1["code"] = -1;
                param1["operator"] = CarpaClient.UserInfo.UserID;

                SelneFen.Report.PriceDiscountTracking action1 = new SelneFen.Report.PriceDiscountTracking();
                action1.PageParams = param1;
                action1.ExecuteMDI(); 

            };

            // The OK handler is attached before this check, but the input page is shown only when
            // no popup with the same Url is already open.
            if (PageManager.FindPopupForm(action.Form.Url) == null)
            {
                action.ExecuteModal(); 
            }
            
        }
    }
}

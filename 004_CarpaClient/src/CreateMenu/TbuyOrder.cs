/*
 * Opens a buy-and-sale order report grouped by one dimension, chosen by the menu's "@cmode" code.
 * The code maps to a TypeMode. The condition page then offers the other dimensions as filters,
 * leaving out the one being grouped by. The Ok handler adds fixed parameters to the result and
 * opens the report class that matches the mode.
 */
using CarpaClient.Common;
using CarpaClientScheme.Input;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using CarpaServer.Common.Proxy;
using CarpaClient.Reportp;
using Carpa.Collections;
using Newtonsoft.Json;

namespace CarpaClient.CreateMenu
{
    class TbuyOrder : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Goods is the default, so an unknown or missing code behaves like "p".
            TypeMode mode = TypeMode.Goods;
            string szq = ExecuteParam.GetValue<string>("@cmode");
            switch (szq)
            {
                case "p":
                    mode = TypeMode.Goods;
                    break;
                case "b":
                    mode = TypeMode.Unit;
                    break;
                case "e":
                    mode = TypeMode.Employee;
                    break;
                case "k":
                    mode = TypeMode.Warehouse;
                    break;
                case "r":
                    mode = TypeMode.Area;
                    break;
                case "d":
                    mode = TypeMode.Department;
                    break;
            }

            var action = new InputBasePageAction();
            InputMode InpMode = new InputMode
            {
                DataMode = InputDataMode.NoBill,
            };
            // Each branch adds the filter units other than the grouping dimension. For example,
            // Unit mode offers goods, employee, department and warehouse, but not unit.
            switch (mode)
            {
                case TypeMode.Goods:
                    InpMode.Units.Add(InputUnit.Unit);
                    InpMode.Units.Add(InputUnit.Employee);
                    InpMode.Units.Add(InputUnit.Department);
                    InpMode.Units.Add(InputUnit.Warehouse);
                    break;
                case TypeMode.Unit:
                    InpMode.Units.Add(InputUnit.Ptype);
                    InpMode.Units.Add(InputUnit.Employee);
                    InpMode.Units.Add(InputUnit.Department);
                    InpMode.Units.Add(InputUnit.Warehouse);
                    break;
                case TypeMode.Employee:
                    InpMode.Units.Add(InputUnit.Ptype);
                    InpMode.Units.Add(InputUnit.Unit);
                    InpMode.Units.Add(InputUnit.Department);
                    InpMode.Units.Add(InputUnit.Warehouse);
                    break;
                case TypeMode.Warehouse:
                    // Warehouse mode also switches the goods selector to the "pnoserver" mode
                    // name.
                    action.Form.Ptype.ModeName = "pnoserver";
                    InpMode.Units.Add(InputUnit.Ptype);
                    InpMode.Units.Add(InputUnit.Unit);
                    InpMode.Units.Add(InputUnit.Department);
                    InpMode.Units.Add(InputUnit.Employee);
                    break;
                case TypeMode.Area:
                // Area and Department share this branch. The department filter is added only for
                // Area, so Department mode does not filter on itself.
                case TypeMode.Department:
                    InpMode.Units.Add(InputUnit.Ptype);
                    InpMode.Units.Add(InputUnit.Unit);
                    InpMode.Units.Add(InputUnit.Employee);
                    if (mode != TypeMode.Department) InpMode.Units.Add(InputUnit.Department);
                    InpMode.Units.Add(InputUnit.Warehouse);
                    break;
            }
            // The label list is built separately from the filter units and includes the end date.
            InpMode.Lable.Add(InputUnit.EndDate);
            InpMode.Lable.Add(InputUnit.Unit);
            InpMode.Lable.Add(InputUnit.Employee);
            InpMode.Lable.Add(InputUnit.Department);
            if (mode != TypeMode.Department) InpMode.Lable.Add(InputUnit.Department);
            InpMode.Lable.Add(InputUnit.Warehouse);
            InpMode.Lable.Add(InputUnit.Ptype);
            InpMode.BillMode = InputBillMode.Goods;
            action.PageParams["mode"] = InpMode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject pdata = action.result;
                // A fixed "rtypeid" value and tax flag 0 are set, and "isMenuCall" marks that the
                // report was opened from the menu.
                pdata["rtypeid"] = "00000";
                pdata["incltax"] = 0;
                pdata["mode"] = szq;
                pdata["typeMode"] = mode;
                pdata["operator"] = UserInfo.UserID;
                pdata["isMenuCall"] = "1"; 
                // mode is always one of these six values, so exactly one report opens. It receives
                // the condition result object as its parameters.
                switch (mode)
                {
                    case TypeMode.Goods:
                        new GoodsBuyAndSaleOrder { PageParams = pdata }.ExecuteMDI();
                        break;
                    case TypeMode.Unit:
                        new UnitBuyAndSaleOrder { PageParams = pdata }.ExecuteMDI();
                        break;
                    case TypeMode.Employee:
                        new EmployeeBuyAndSaleOrder { PageParams = pdata }.ExecuteMDI();
                        break;
                    case TypeMode.Warehouse:
                        new WarehouseBuyAndSaleOrder { PageParams = pdata }.ExecuteMDI();
                        break;
                    case TypeMode.Area:
                        new AreaBuyAndSaleOrder { PageParams = pdata }.ExecuteMDI();
                        break;
                    case TypeMode.Department:
                        new DepartmentBuyAndSaleOrder { PageParams = pdata }.ExecuteMDI();
                        break;

                }
            };
            action.ExecuteModal();
        }
    }
}

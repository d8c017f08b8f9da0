/*
 * Opens the filter dialog for a family of sales order reports, then the report page matching the
 * grouping chosen by the menu's "@cmode" parameter. ExecuteCreatPage maps cmode to a TypeMode and
 * uses that TypeMode to pick which inputs the dialog asks for and which appear in its title. The
 * Ok handler later switches on the same TypeMode to choose the report page. cmode and typeMode are
 * captured by the handler and not changed afterwards, so the page opened matches the dialog that
 * was built.
 */
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Report;

namespace CarpaClient.CreateMenu
{
    class TSaleOrder : BaseMenu
    {
        /// <summary>
        /// 销售进销存
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // Ptype is only the fallback: it matches no case in either switch below. An unknown or
            // null cmode therefore gives a dialog with no inputs but the usual title items, and an
            // Ok that opens no page.
            TypeMode typeMode = TypeMode.Ptype;
            string cmode = this.ExecuteParam.GetValue<string>("@cmode");
            switch (cmode)
            {
                case "p": typeMode = TypeMode.PtypeSaleOrder; break;
                case "b": typeMode = TypeMode.BtypeSaleOrder; break;
                case "e": typeMode = TypeMode.EtypeSaleOrder; break;
                case "k": typeMode = TypeMode.KtypeSaleOrder; break;
                case "d": typeMode = TypeMode.DtypeSaleOrder; break;
                case "r": typeMode = TypeMode.RtypeSaleOrder; break;
                case "pp": typeMode = TypeMode.PPSaleOrder; break;
            }
            InputBasePageAction action = new InputBasePageAction();
            var mode = new InputMode
            {
                DataMode = InputDataMode.MultiTypeMode
            };
            //记录需要输入的项
            switch (typeMode)
            {
                case TypeMode.PtypeSaleOrder:
                    mode.Units.Add(InputUnit.Btype);
                    mode.Units.Add(InputUnit.Ktype);
                    mode.Units.Add(InputUnit.Dtype);
                    mode.Units.Add(InputUnit.Datetime);
                    mode.Units.Add(InputUnit.Etype);
                    break;
                case TypeMode.BtypeSaleOrder:
                    mode.Units.Add(InputUnit.Ptype);
                    mode.Units.Add(InputUnit.Ktype);
                    mode.Units.Add(InputUnit.Dtype);
                    mode.Units.Add(InputUnit.Datetime);
                    mode.Units.Add(InputUnit.Etype);
                    break;
                case TypeMode.EtypeSaleOrder:
                    mode.Units.Add(InputUnit.Ptype);
                    mode.Units.Add(InputUnit.Btype);
                    mode.Units.Add(InputUnit.Dtype);
                    mode.Units.Add(InputUnit.Datetime);
                    mode.Units.Add(InputUnit.Etype);
                    break;
                case TypeMode.KtypeSaleOrder:
                    // Warehouse grouping is the only case that adds no Datetime input. It is also
                    // the only one that switches the form's Ptype selector to ModeName "pnoserver"
                    // before the dialog opens.
                    action.Form.Ptype.ModeName = "pnoserver";
                    mode.Units.Add(InputUnit.Ptype);
                    mode.Units.Add(InputUnit.Btype);
                    mode.Units.Add(InputUnit.Dtype);
                    mode.Units.Add(InputUnit.Ktype);
                    mode.Units.Add(InputUnit.Etype);
                    break;
                case TypeMode.RtypeSaleOrder:
                case TypeMode.DtypeSaleOrder:
                    mode.Units.Add(InputUnit.Ptype);
                    mode.Units.Add(InputUnit.Btype);
                    mode.Units.Add(InputUnit.Ktype);
                    // Region and department share this branch. For cmode "d" the department input
                    // is left out, giving goods, unit, warehouse, date and employee, while "r"
                    // also gets department.
                    if (typeMode != TypeMode.DtypeSaleOrder)
                    {
                        mode.Units.Add(InputUnit.Dtype);
                    }
                    mode.Units.Add(InputUnit.Datetime);
                    mode.Units.Add(InputUnit.Etype);
                    break;
                // Brand orders ask for department and date but, unlike the other groupings, not
                // for an employee.
                case TypeMode.PPSaleOrder:  //品牌订单
                    mode.Units.Add(InputUnit.Ptype);
                    mode.Units.Add(InputUnit.Btype);
                    mode.Units.Add(InputUnit.Ktype);
                    mode.Units.Add(InputUnit.Dtype);
                    mode.Units.Add(InputUnit.Datetime);
                    break;
            }

            //记录需要在标题显示的项
            mode.Lable.Add(InputUnit.Title);
            mode.Lable.Add(InputUnit.Btype);
            mode.Lable.Add(InputUnit.Ktype);
            mode.Lable.Add(InputUnit.Datetime);
            if (typeMode != TypeMode.DtypeSaleOrder)
            {
                mode.Lable.Add(InputUnit.Dtype);
            }
            mode.Lable.Add(InputUnit.Ptype);
            if (typeMode != TypeMode.PPSaleOrder)
            {
                mode.Lable.Add(InputUnit.Etype);
            }

            // BillMode is set after both switches, so every grouping uses sale bill mode.
            mode.BillMode = InputBillMode.Sale;
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject para = action.result;
                // The raw cmode string is passed on as "mode", along with typeMode itself, a fixed
                // rtypeid of "00000", incltax 0 and isMenuCall "1".
                para["rtypeid"] = "00000";
                para["incltax"] = 0;
                para["mode"] = cmode;
                para["typeMode"] = typeMode;
                para["operator"] = UserInfo.UserID;
                para["isMenuCall"] = "1";
                // Each TypeMode opens its own report page with the same parameter object. The
                // fallback Ptype has no case here, so confirming that dialog opens nothing.
                switch (typeMode)
                {
                    case TypeMode.PtypeSaleOrder:
                        new CarpaClient.Reportp.GoodsBuyAndSaleOrder
                        {
                            PageParams = para
                        }.ExecuteMDI();
                        break;
                    case TypeMode.BtypeSaleOrder:
                        new UnitBuyAndSaleOrder
                        {
                            PageParams = para
                        }.ExecuteMDI();
                        break;
                    case TypeMode.EtypeSaleOrder:
                        new EmployeeBuyAndSaleOrder
                        {
                            PageParams = para
                        }.ExecuteMDI();
                        break;
                    case TypeMode.KtypeSaleOrder:
                        new WarehouseBuyAndSaleOrder
                        {
                            PageParams = para
                        }.ExecuteMDI();
                        break;
                    case TypeMode.RtypeSaleOrder:
                        new AreaBuyAndSaleOrder
                        {
                            PageParams = para
                        }.ExecuteMDI();
                        break;
                    case TypeMode.DtypeSaleOrder:
                        new DepartmentBuyAndSaleOrder
                        {
                            PageParams = para
                        }.ExecuteMDI();
                        break;
                    case TypeMode.PPSaleOrder:
                        new PPBuyAndSaleOrder
                        {
                            PageParams = para
                        }.ExecuteMDI();
                        break;
                }
            };
            // The handler is attached before ExecuteModal, so it is registered by the time the
            // dialog confirms.
            action.ExecuteModal();
        }
    }
}

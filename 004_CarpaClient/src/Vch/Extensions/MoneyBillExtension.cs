/*
 * Imports order bills into a money bill's grid and locks the bill header once order-linked rows
 * are present. LoadOrderBill opens a modal order picker seeded from the current header. For each
 * chosen order it fetches the full order through the service, rejects orders already linked in the
 * grid, and appends one row per order. With a single chosen order it also copies that order's
 * header, locks it and shows the counterparty's receivable or payable totals. Both methods set
 * FromOrderBill and make the subsite, Btype, denominated unit, currency and exchange rate
 * read-only.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Vch.Extensions
{
    public static class MoneyBillExtension
    {
        /// <summary>
        /// 设置控件是否可编辑(表格数据存在第一条时控件设置为只读)
        /// </summary>
        /// <param name="moneyAction">货款</param>
        /// <param name="gridRows"></param>
        public static void SetControlAvailabilityWhenLoadedOrderBill<TForm, TService>(this MoneyBillAction<TForm, TService> moneyAction, IList gridRows)
            where TForm : Form
            where TService : MoneyBillServiceProxy
        {
            var ui = moneyAction.Pack;
            // Returns without changes when every row has relevancebillid 0 or every row has -1. A
            // missing key counts as 0 in the first test and as -1 in the second, so rows lacking
            // it return early. An empty list also returns early, since All is true for no
            // elements. Rows [0, 57] fail both tests, so the header gets locked.
            if (gridRows.Cast<HashObject>().All(row => row.GetValue("relevancebillid", 0) == 0) ||
                gridRows.Cast<HashObject>().All(row => row.GetValue("relevancebillid", -1) == -1))
                return;
            moneyAction.FromOrderBill = true;

            ui.Subsite.IsReadOnly = true;
            ui.Denominated.IsReadOnly = true;
            ui.Btype.IsReadOnly = true;
            ui.Currency.IsReadOnly = true;
            ui.ExchangeRate.IsReadOnly = true;

            // FindControl can yield null on forms without the control; the throwaway instance
            // takes the assignment below, so no null check is needed.
            Button queryPtype = ui.Form.FindControl<Button>("QueryPtype") ?? new Button();
            NumberEdit preference = ui.Form.FindControl<NumberEdit>("Preference") ?? new NumberEdit();
            DropDownEdit userCodeOrFullName = ui.Form.FindControl<DropDownEdit>("UserCodeOrFullName") ?? new DropDownEdit();
            TextEdit queryFilter = ui.Form.FindControl<TextEdit>("QueryFilter") ?? new TextEdit();

            // Here Preference is hidden, whereas the single-order import in LoadOrderBill only
            // disables it.
            userCodeOrFullName.IsVisible = preference.IsVisible = queryFilter.IsVisible = queryPtype.IsVisible = false;
        }

        /// <summary>
        /// 订单调入
        /// </summary>
        /// <param name="moneyAction"></param>
        /// <param name="service"></param>
        public static void LoadOrderBill<TForm, TService>(this MoneyBillAction<TForm, TService> moneyAction, MoneyBillServiceProxy service)
            where TForm : Form
            where TService : MoneyBillServiceProxy
        {
            var ui = moneyAction.Pack;
            // The grid rows are read once, before the picker opens, and the duplicate check in the
            // Ok handler compares against this list; it is an empty list when SaveData returns
            // null.
            var gridRows = ui.Grid.SaveData() ?? new HashObjectList();
            var action = ObjectFactory.Create<SelectOrderBillAction>();
            // Gather and PreSettle bills pick from OrderGather bills; every other bill type picks
            // from OrderEnquiryPrice bills.
            if (ui.BillType == BillType.Gather || ui.BillType == BillType.PreSettle)
            {
                action.PageParams["billType"] = (int)BillType.OrderGather;
            }
            else
            {
                action.PageParams["billType"] = (int)BillType.OrderEnquiryPrice;
            }
            action.PageParams["stypeid"] = ui.Subsite.Value;
            action.PageParams["dealbtypeid"] = ui.Btype.Value;
            action.PageParams["dealbname"] = ui.Btype.Text;
            action.PageParams["btypeid"] = ui.Denominated.Value;
            action.PageParams["bfullname"] = ui.Denominated.Text;
            action.PageParams["oldbilltype"] = (int)ui.BillType;
            action.PageParams["isundeposit"] = 1;
            action.PageParams["ifmultiselect"] = 1;//是否多选 
            // An unset currency is sent as -1.
            action.PageParams["cid"] = ui.Currency.Value ?? -1;
            action.PageParams["dtypeid"] = ui.Department.Value;
            action.PageParams["dfullname"] = ui.Department.Text;
            // isinvoke is true only when the grid already holds rows and the denominated unit is
            // read-only, for example after an earlier import locked it.
            action.PageParams["isinvoke"] = gridRows.Count > 0 && ui.Denominated.IsReadOnly;
            action.ExecuteModal();
            // The handler loops over every row the picker returned, since multi-select is
            // requested above.
            action.Form.Ok += (sender, e) =>
            {
                var rptData = action.ReturnRowDatas;
                foreach (var item in rptData)
                {
                    // The service expands each selected row into the full order under lodeBill,
                    // and the rest of the reply is reused below as query parameters.
                    var returnValue = moneyAction.Service.GatherPayLoadOrder(item);
                    var orderBill = returnValue.GetValue<IHashObject>("lodeBill");
                    // Null and empty rows are skipped. An order whose billnumberid equals an
                    // existing row's relevancebillid is a duplicate. The return leaves the whole
                    // handler, so orders after it in the selection are not appended, while those
                    // before it stay appended.
                    if (gridRows.Cast<IHashObject>().Where(row => row != null && row.Count != 0).Any(item1 => item1.GetValue<int>("relevancebillid") == orderBill.GetValue<int>("billnumberid")))
                    {
                        UIUtils.CheckAlert(true, string.Format("订单【{0}】已经调入，不能重复调入！", orderBill.GetValue<string>("billcode")));
                        return;
                    }
                    // With several orders selected, the header is left as it was and only grid
                    // rows are appended.
                    if (rptData.Count == 1)
                    {
                        ui.Subsite.Value = orderBill.GetValue<string>("stypeid");
                        ui.Subsite.Text = orderBill.GetValue<string>("sfullname");
                        ui.Btype.Value = orderBill.GetValue<string>("dealbtypeid");
                        ui.Btype.Text = orderBill.GetValue<string>("dealbname");
                        ui.Form.DataController.SetValue("dealbname", orderBill.GetValue<string>("dealbname"));
                        ui.Employee.Value = orderBill.GetValue<string>("etypeid");
                        ui.Employee.Text = orderBill.GetValue<string>("efullname");
                        ui.Form.DataController.SetValue("efullname", orderBill.GetValue<string>("efullname"));
                        ui.Department.Value = orderBill.GetValue<string>("dtypeid");
                        ui.Department.Text = orderBill.GetValue<string>("dfullname");
                        ui.Denominated.Value = orderBill.GetValue<string>("btypeid");
                        ui.Denominated.Text = orderBill.GetValue<string>("bfullname");
                        ui.Form.DataController.SetValue("bfullname", orderBill.GetValue<string>("bfullname"));
                        ui.ExchangeRate.Value = orderBill.GetValue<decimal?>("rate");
                        ui.Currency.Value = orderBill.GetValue<string>("cid");
                        ui.Comment.Text = "来自订单调入：" + orderBill.GetValue<string>("billcode");

                        ui.Subsite.IsReadOnly = true;
                        ui.Btype.IsReadOnly = true;
                        ui.Denominated.IsReadOnly = true;
                        ui.Currency.IsReadOnly = true;
                        ui.ExchangeRate.IsReadOnly = true;
                        moneyAction.FromOrderBill = true;

                        Button queryPtype = ui.Form.FindControl<Button>("QueryPtype") ?? new Button();
                        NumberEdit preference = ui.Form.FindControl<NumberEdit>("Preference") ?? new NumberEdit();
                        DropDownEdit userCodeOrFullName = ui.Form.FindControl<DropDownEdit>("UserCodeOrFullName") ?? new DropDownEdit();
                        TextEdit queryFilter = ui.Form.FindControl<TextEdit>("QueryFilter") ?? new TextEdit();

                        userCodeOrFullName.IsVisible = queryFilter.IsVisible = queryPtype.IsVisible = false;
                        // Preference stays visible but disabled, unlike the hidden query controls.
                        preference.IsEnabled = false;
                        //加载菜单项
                        moneyAction.ImportBillLoadCustomData(orderBill.GetValue<BillType>("billtype"), orderBill.GetValue<int>("billnumberid", -1), null);
                        //取得往来帐信息
                        var @params = returnValue;
                        // @params is the same object as returnValue, so these keys are written
                        // into the service reply itself and replace any values it held.
                        @params["typeid"] = ui.Denominated.Value;
                        @params["dealbtypeid"] = ui.Btype.Value;
                        @params["stypeid"] = ui.Subsite.Value;
                        @params["cid"] = ui.Currency.Value;
                        // Bill types other than the four checked below keep these zero defaults,
                        // so both totals display as zero.
                        IHashObject araplimit = new HashObject
                                            {
                                                {"araptotal", "0"},
                                                {"ysyftotal", "0"}
                                            };
                        // Gather and PreSettle read artotal and ystotal, while Pay and
                        // PreSettlePay read aptotal and yftotal. Both are copied into araptotal
                        // and ysyftotal so the display code below needs no branching.
                        if (ui.BillType == BillType.Gather)
                        {
                            araplimit = (service as GatherBillServiceProxy).GetArApFromBType(@params);
                            araplimit["araptotal"] = araplimit["artotal"];
                            araplimit["ysyftotal"] = araplimit["ystotal"];
                        }
                        else if (ui.BillType == BillType.PreSettle)
                        {
                            araplimit = (service as PreSettleBillServiceProxy).GetArApFromBType(@params);
                            araplimit["araptotal"] = araplimit["artotal"];
                            araplimit["ysyftotal"] = araplimit["ystotal"];
                        }
                        else if (ui.BillType == BillType.Pay)
                        {
                            araplimit = (service as PayBillServiceProxy).GetArApFromBType(@params);
                            araplimit["araptotal"] = araplimit["aptotal"];
                            araplimit["ysyftotal"] = araplimit["yftotal"];
                        }
                        else if (ui.BillType == BillType.PreSettlePay)
                        {
                            araplimit = (service as PreSettlePayBillServiceProxy).GetArApFromBType(@params);
                            araplimit["araptotal"] = araplimit["aptotal"];
                            araplimit["ysyftotal"] = araplimit["yftotal"];
                        }
                        // A null total falls back to "0" and is formatted with two decimals.
                        ui.araptotal.Text = AppUtils.FormatNumberZero(araplimit["araptotal"] ?? "0", 2);
                        ui.ysyftotal.Text = AppUtils.FormatNumberZero(araplimit["ysyftotal"] ?? "0", 2);
                    }
                    var row = new HashObject();
                    var details = orderBill.GetValue<IList>("details");
                    // sysdiy1 to sysdiy16 and the six fullnamecustom fields come from the first
                    // detail line only. An order without details, or whose first detail is not a
                    // hash object, leaves them unset.
                    if (details != null && details.Count > 0)
                    {
                        var single = details[0] as IHashObject;
                        if (single != null)
                        {
                            for (int i = 1; i <= 16; i++)
                            {
                                row["sysdiy" + i] = single.GetValue<object>("sysdiy" + i);
                            }
                            row["efullnamecustom"] = single.GetValue<object>("efullnamecustom");
                            row["pfullnamecustom"] = single.GetValue<object>("pfullnamecustom");
                            row["bfullnamecustom"] = single.GetValue<object>("bfullnamecustom");
                            row["dfullnamecustom"] = single.GetValue<object>("dfullnamecustom");
                            row["kfullnamecustom"] = single.GetValue<object>("kfullnamecustom");
                            row["sfullnamecustom"] = single.GetValue<object>("sfullnamecustom");
                        }
                    }
                    row["usercode"] = orderBill.GetValue<string>("ausercode");
                    row["nid"] = orderBill.GetValue<string>("nid");
                    row["fullname"] = orderBill.GetValue<string>("afullname");
                    // The row amount is the customer total minus the amount already recorded as
                    // taken in, for example 1000 minus 300 gives 700; the n-prefixed and plain
                    // totals are computed the same way.
                    row["ntotal"] = orderBill.GetValue<decimal>("ncustomertotal") - orderBill.GetValue<decimal>("ntotalinmoney");
                    row["total"] = orderBill.GetValue<decimal>("customertotal") - orderBill.GetValue<decimal>("totalinmoney");
                    // relevancebillid links the row back to the order; both the duplicate check
                    // above and SetControlAvailabilityWhenLoadedOrderBill test this key.
                    row["relevancebillid"] = orderBill.GetValue<string>("billnumberid");
                    row["base"] = "：" + orderBill.GetValue<string>("billcode");
                    // This check runs before every append, including each pass of a multi-order
                    // loop.
                    ui.Grid.CheckCanAppend();//检查是否最后一行是否为新行
                    ui.Grid.AppendRowData(row);
                }
            };
        }
    }
}

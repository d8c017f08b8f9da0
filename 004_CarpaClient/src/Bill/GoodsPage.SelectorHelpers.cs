/*
 * Handles the goods bill page's selector plumbing. It hides price and cost columns when the
 * operator lacks permission, and fills the counterparty, handler and department header selectors
 * from a chosen record. It also reacts to bill-type changes and turns selector picks in the goods
 * grids into row data. InitGrid must run first, since it attaches the code, name and
 * counterparty-code handlers that later feed records into AfterPtypeSelectorToRowData or build the
 * row directly. All of these share VchModel, GoodsBill and the Form controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Custom;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using GraspControls;
using Galbenia.XiWa.Script.Proxy;


using CarpaClient.BillRunner;
using CarpaClient.Other;
using CarpaClient.Tc;


using CarpaServer.Bill.Proxy;



using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {


        #region "保护"

        /// <summary>
        /// 设置列的权限字段（主要是核对成本价权限）
        /// </summary>
        protected virtual void SetColumnLimit()
        {
            // Columns are hidden only when one of two checks fails: a cost voucher type without
            // look permission on cost price, or a sales-total voucher type without look permission
            // on the less-sale-total column. If neither applies, the method does nothing.
            if ((VchTypeHelper.CostVchtypes(VchModel.VchType) && !LimitUtils.Limit(CLimitConst.BillshowCostPrice, OperatorLimit.Look))
                || (VchTypeHelper.SaleTotalDisplayVchtypes(VchModel.VchType) && !LimitUtils.Limit(CLimitConst.LessSaleTotalColumn, OperatorLimit.Look)))
            {
                // Green bills hide the widest set of columns, Blue bills hide only price and
                // total, and any other bill type also hides the tax-inclusive price, tax rate and
                // tax-inclusive total.
                if (GoodsBill.BillType == BillType.Green)
                {
                    if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.ProductOrder))
                    {
                        // ProductOrder additionally hides the cost, purchase and "adtotal" columns
                        // on the main grid.
                        ClientBillUtils.SetBillFieldLimit(Form.Grid, "costprice", "costtotal", "price", "total", "discountprice", "discounttotal", "hantaxprice", "taxrate", "hantaxtotal", "inprice", "intotal", "adtotal");
                    }
                    else
                    {
                        ClientBillUtils.SetBillFieldLimit(Form.Grid, "price", "total", "discountprice", "discounttotal", "hantaxprice", "taxrate", "hantaxtotal", "inprice", "intotal");
                        // This repeats the second half of the outer condition, so "taxtotal" is
                        // hidden only for the sales-total restriction; a cost-only restriction
                        // leaves it visible.
                        if (VchTypeHelper.SaleTotalDisplayVchtypes(VchModel.VchType) && !LimitUtils.Limit(CLimitConst.LessSaleTotalColumn, OperatorLimit.Look))
                        {
                            ClientBillUtils.SetBillFieldLimit(Form.Grid, "taxtotal");
                        }
                    }

                    // The second grid is handled only for double-grid voucher types.
                    // PrchsAgwhDouble also hides "stufftotal", and the fallback branch repeats the
                    // "taxtotal" rule used for the main grid.
                    if (VchTypeHelper.BillDoubleGrid(VchModel.VchType))
                    {
                        if (VchModel.VchType == VchType.GoodsOrder)
                        {
                            ClientBillUtils.SetBillFieldLimit(Form.Grid2, "price", "total", "discountprice", "discounttotal", "hantaxprice", "taxrate", "hantaxtotal", "inprice", "intotal");
                        }
                        else if (VchModel.VchType == VchType.PrchsAgwhDouble)
                        {
                            ClientBillUtils.SetBillFieldLimit(Form.Grid2, "price", "total", "discountprice", "discounttotal", "hantaxprice", "taxrate", "hantaxtotal", "inprice", "intotal","stufftotal");
                        }
                        else
                        {
                            ClientBillUtils.SetBillFieldLimit(Form.Grid2, "price", "total", "discountprice", "discounttotal", "hantaxprice", "taxrate", "hantaxtotal", "inprice", "intotal");
                            if (VchTypeHelper.SaleTotalDisplayVchtypes(VchModel.VchType) && !LimitUtils.Limit(CLimitConst.LessSaleTotalColumn, OperatorLimit.Look))
                            {
                                ClientBillUtils.SetBillFieldLimit(Form.Grid2, "taxtotal");
                            }
                        }
                    }

                    // Item bills also restrict the expense grid, including its tax columns.
                    if (VchTypeHelper.IsItemBill(VchModel.VchType))
                    {
                        ClientBillUtils.SetBillFieldLimit(Form.ExpenseGrid, "price", "total", "discountprice", "discounttotal", "hantaxprice", "taxrate", "hantaxtotal", "inprice", "intotal", "taxtotal", "taxprice", "tax_total");
                    }
                }
                else if (GoodsBill.BillType == BillType.Blue)
                {
                    // Blue bills apply the same two-column restriction to the second grid when
                    // there is one.
                    ClientBillUtils.SetBillFieldLimit(Form.Grid, "price", "total");
                    if (VchTypeHelper.BillDoubleGrid(VchModel.VchType))
                    {
                        ClientBillUtils.SetBillFieldLimit(Form.Grid2, "price", "total");
                    }
                }
                else
                {
                    ClientBillUtils.SetBillFieldLimit(Form.Grid, "price", "total", "hantaxprice", "taxrate", "hantaxtotal");
                    if (VchTypeHelper.BillDoubleGrid(VchModel.VchType))
                    {
                        ClientBillUtils.SetBillFieldLimit(Form.Grid2, "price", "total", "hantaxprice", "taxrate", "hantaxtotal");
                    }
                }

                // Restore vouchers hide discount columns on the main grid whatever the bill type,
                // on top of the branch above.
                if (VchModel.VchType == VchType.Restore)
                {
                    ClientBillUtils.SetBillFieldLimit(Form.Grid, "price", "total", "discountprice", "discounttotal");
                }
            }
        }

        /// <summary>
        /// 设置页面往来客户、经手人、部门等数据
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="list"></param>
        private void SetBtypEtypeDtype(GraspXWSelectorEdit edit, IHashObjectList list, bool isFlag = false)
        {
            // Only the first record is used, so the list must hold at least one entry. The
            // counterparty selector is set first, and its events are rebound afterwards.
            var data = list[0];
            SetSelectorEdit(edit, data.GetValue<string>("btypeid"), data.GetValue<string>("bfullname"));

            CustomHelper.BindEventsForDepencyObject(Form, Form.Btype);

            // The gather counterparty only stores its id on the model and stops here. No handler
            // or department follow-up happens for it.
            if (edit.Name == "GatherBtype")
            {
                VchModel.GatherBtypeID = data.GetValue<string>("btypeid");
            }
            else
            {
                // Invoice voucher types stop after the counterparty is shown, so the handler and
                // department stay untouched.
                if (VchTypeHelper.InvoiceBillVchtypes(VchModel.VchType)) return;
                // The model's counterparty id and name are written only when the caller passes the
                // flag.
                if (isFlag)
                {
                    VchModel.BtypeID = data.GetValue<string>("btypeid");
                    VchModel.BfullName = data.GetValue<string>("bfullname");
                }
                // An empty counterparty id or a counterparty missing from the base-info cache ends
                // the method.
                var btypeid = data.GetValue("btypeid", string.Empty);
                if (btypeid == string.Empty) return;
                var btypeData = AppUtilsClient.GetbaseInfoCach("btype", btypeid);
                if (null == btypeData) return;
                // "definput" is the counterparty's default handler id. Its cached etype record
                // supplies "isstop", and status defaults to 0 when that record is missing.
                var definput = btypeData.GetValue("definput", string.Empty);

                var eData = AppUtilsClient.GetbaseInfoCach("etype", definput);
                var status = null != eData ? eData.GetValue("isstop", 0) : 0;

                //如果是销售订单和销售发货单时，需要把往来客户的联系人和手机带出来，如果经手人为空或者已经停用，则用当前admin经手人替换，否则，直接还是用往来客户上的经手人
                if (VchModel.VchType == VchType.SaleOrder || VchModel.VchType == VchType.SaleDelivery)
                {
                    // For sale orders and deliveries, a missing or stopped default handler is
                    // replaced by the current user, unless the user is super admin. A super admin
                    // keeps the empty or stopped handler, which then stops the method at the
                    // checks below.
                    if (Galbenia.Windows.Common.CustomString.Empty(definput) || status != 0)
                    {
                        if (!UserInfo.IsSuperAdmin)//非管理员
                        {
                            definput = UserInfo.UserID;
                            eData = AppUtilsClient.GetbaseInfoCach("etype", definput);
                            status = null != eData ? eData.GetValue("isstop", 0) : 0;
                        }
                    }
                    // The counterparty's contact person and mobile number are copied into the
                    // header for these two voucher types.
                    Form.LinkMan.Text = btypeData.GetValue<string>("person", string.Empty);
                    Form.LinkPhone.Text = btypeData.GetValue<string>("mophone", string.Empty);
                }
                if (VchModel.VchType == VchType.SaleReturn)
                {
                    // For sale returns the gather date is today plus the counterparty's "skqx"
                    // days. For example, skqx 30 gives today plus 30 days, written with the full
                    // date-time ToString. Zero or less gives today's short date.
                    int skqx = btypeData.GetValue<int>("skqx", 0);
                    if (skqx > 0)
                    {
                        Form.GatherDate.Text = (DateTime.Now.AddDays(skqx)).ToString();
                    }
                    else
                    {
                        Form.GatherDate.Text = DateTime.Now.ToShortDateString();
                    }
                }

                // The handler is applied only when its record exists, its id is non-empty and
                // status is not 1.
                if (eData == null) return;
                if (Galbenia.Windows.Common.CustomString.Empty(definput)) return;
                if (status == 1)
                {
                    return;
                }
                SetSelectorEdit(Form.Etype, definput, eData.GetValue("efullname", string.Empty));

                CustomHelper.BindEventsForDepencyObject(Form, Form.Etype);

                // The department is fetched asynchronously for the user and handler pair. An empty
                // id clears the department selector. A non-empty id is looked up in the cache, and
                // nothing is set if the cache has no entry.
                BillService.GetAuthorisedDtypeID(UserInfo.UserID, definput,
                                        dtypeId =>
                                        {
                                            if (Galbenia.Windows.Common.CustomString.Empty(dtypeId))
                                            {
                                                SetSelectorEdit(Form.Dtype, dtypeId, "");
                                            }
                                            else
                                            {
                                                var dData = AppUtilsClient.GetbaseInfoCach("dtype", dtypeId);
                                                if (null == dData) return;
                                                SetSelectorEdit(Form.Dtype, dtypeId, dData.GetValue("dfullname", string.Empty));
                                                CustomHelper.BindEventsForDepencyObject(Form, Form.Dtype);
                                            }
                                        });
            }
        }

        /// <summary>
        /// 设置下拉框的值。如果上下文相等，则略过，否则会引发案件2012032915249：审核的时候会根据跟踪价更新表头信息后，会显示已经复核。
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="value"></param>
        /// <param name="text"></param>
        public void SetSelectorEdit(GraspXWSelectorEdit edit, object value, string text)
        {
            // A null edit is ignored. Value and text are compared as strings, so a boxed 5 and "5"
            // count as equal, and the text must match exactly.
            if (null == edit) return;
            if (Convert.ToString(edit.Value) == Convert.ToString(value) && edit.Text == text)
            {
                return;
            }
            edit.Value = value;
            edit.Text = text;
            // Display and data fields are pushed into the form's data controller only when the
            // edit is bound to them.
            if (null != edit.DisplayField) edit.Form.DataController.SetValue(edit.DisplayField, text);
            if (null != edit.DataField) edit.Form.DataController.SetValue(edit.DataField, value);
        }

        /// <summary>
        /// Switches the bill type from the dropdown. The selected index is cast straight to
        /// BillType, so the dropdown items must follow the enum order. FormData is cleared first
        /// and restored to Data only after the grid config is saved.
        /// </summary>
        internal void DoBillTypeChange(object sender, EventArgs e)
        {
            GoodsBill.FormData = null;
            BillType curType = (BillType)(sender as DropDownEdit).SelectedIndex;
            GoodsBill.BillType = GoodsBill.BillType = curType;
            Form.HidBillType.Value = (int)curType;
            // For discount voucher types, any non-Green bill clears the default discount in both
            // the control and Data and hides it, while Green shows it again.
            if (VchTypeHelper.DisCountVchtypes(VchModel.VchType))
            {
                if (curType != BillType.Green)
                {
                    Form.DefDiscount.Value = string.Empty;
                    Data["defdiscount"] = string.Empty;
                    Form.DefDiscount.IsVisible = false;
                }
                else
                {
                    Form.DefDiscount.IsVisible = true;
                }
            }
            // The selection flag and the "isInitialized" page parameter are set before the
            // refresh, so the rebuilt form can read them.
            GoodsBill.IsSelectBillType = true;
            Form.Grid.SaveGridConfig();
            GoodsBill.FormData = Data;
            PageParams["isInitialized"] = true;
            Form.Refresh();
        }

        /// <summary>
        /// Prepares each grid passed in and skips null entries. It sets decimal number formatting
        /// and attaches the code, name and counterparty-code handlers.
        /// </summary>
        internal void InitGrid(params DataGrid[] grids)
        {
            foreach (DataGrid grid in grids)
            {
                if (null == grid) continue;
                grid.UseDefaultNumberFormat = true;
                grid.DefaultNumberFormat = XWNumberFormat.DecimalXWNumber;
                // SheBei and ShopAppro use the "isusercode" and "isfullname" columns. Every other
                // voucher type uses "pusercode" and "pfullname".
                var columnField = VchModel.VchType == VchType.SheBei || VchModel.VchType == VchType.ShopAppro ? "isusercode" : "pusercode";
                var columnName = VchModel.VchType == VchType.SheBei || VchModel.VchType == VchType.ShopAppro ? "isfullname" : "pfullname";
                var pusercode = grid.Columns[columnField] as GraspXWSelectorColumn;
                var pfullname = grid.Columns[columnName] as GraspXWSelectorColumn;
                GraspXWSelectorColumn bcode = null;

                // The counterparty goods-code column is wired and renamed only for voucher types
                // outside this list.
                if (!VchTypeHelper.CheckExists(VchModel.VchType,
                                              VchType.ReplishApply,
                                              VchType.DirectAlloc,
                                              VchType.PlanReplish,
                                              VchType.LossReport,
                                              VchType.ProductOrder,
                                              VchType.SaleOrder,
                                              VchType.SaleDelivery,
                                              VchType.Allocate,
                                              VchType.DirectAllocII,
                                              VchType.PrepareOrder,
                                              VchType.OutDepotDemore,
                                              VchType.InDepotRemove,
                                              VchType.ProductInner,
                                              VchType.Restore,
                                              VchType.SheBei,
                                              VchType.ShopAppro,
                                              VchType.ShopOrder,
                                              VchType.PositionAdjustment,
                                              VchType.ProductReceiveApplyFor,
                                              VchType.AssessmentSheets,
                                              VchType.ChangesType,
                                              VchType.Drying))
                {
                    bcode = grid.Columns["bcode"] as GraspXWSelectorColumn;
                    bcode.EnterPress += BCodeEnterPress;
                    bcode.Change += BCodeChange;
                    bcode.SelectorSelected += TcSelectorSelected;
                    bcode.Caption = "对方商品编号";
                }

                // Both the code and name columns get TcSearch on Enter, TcSelectorSelected on
                // pick, and TcSnSelectorSelected for serial-number binding. A column missing from
                // the grid is skipped.
                GraspXWSelectorColumn[] columns = { pusercode, pfullname };
                foreach (var column in columns)
                {
                    if (null == column) continue;
                    ((GraspSelector)(column.Selector)).AfterEnterPress = TcSearch;
                    column.SelectorSelected += TcSelectorSelected;
                    ((GraspSelector)(column.Selector)).bindSnSelf = TcSnSelectorSelected;
                }
                
            }
        }

        /// <summary>
        /// Builds a full row from a serial-number selector pick. It enriches the record with
        /// request parameters, asks the service for a stock check, converts the record to row data,
        /// recomputes prices and quantity, and writes the result into the selected grid row.
        /// </summary>
        internal void TcSnSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            var grid = edit.Grid;
            GoodsBillRunner.CheckTcSelectPtype(list);
            var data = list[0];
            // The store passed as "ndxktypeid" is the second store for produce voucher types and
            // the first store for all others.
            data["mutilktype"] = CheckMutiKtype();
            data["vchtype"] = (int)VchModel.VchType;
            data["ndxktypeid"] = VchTypeHelper.ProduceVchtype(VchModel.VchType) ? Form.Ktype2.Value : Form.Ktype.Value; 
            // For AssessmentSheets, the record's own store moves to "ktypeid2" and "ktypeid"
            // becomes the header store.
            if (VchModel.VchType == VchType.AssessmentSheets)
            {
                data["ktypeid2"] = data.GetValue("ktypeid", string.Empty);
                data["ktypeid"] = Form.Ktype.Value;
            }
            if (VchTypeHelper.RationVchtype(VchModel.VchType))
            {
                data["ndxktypeid2"] = Form.Ktype2.Value;
            }
            //俊成单据
            if (VchTypeHelper.BillChanges(VchModel.VchType))
            {
                data["ndxktypeid2"] = Form.Ktype2.Value;
                data["ndxktypeid"] = Form.Ktype.Value;
            }

            data["btypeid"] = Form.Btype.Value;

            // When the edit has no grid, the name falls back to GoodsBillState.SelectGridName.
            data["gridName"] = grid == null ? GoodsBillState.SelectGridName : grid.Name;
            var bcodeColumn = grid.FindColumn("bcode");
            // "codeswith" is true only when the code switch is visible, the grid has a visible
            // "bcode" column and the model has a counterparty id.
            data["codeswith"] = Form.PtypeCodeSwith.IsVisible && (bcodeColumn != null && bcodeColumn.IsVisible) && !string.IsNullOrEmpty(VchModel.BtypeID);
            data["billtype"] = (int)GoodsBill.BillType;
            data["get_lastunit_flag"] = data.GetValue("get_lastunit_flag", 0);
            var newRow = grid.SelectedRowData;
            // A non-empty store on the currently selected row overrides the header store chosen
            // above.
            if (newRow != null)
            {
                if (!CustomString.Empty(newRow.GetValue("ktypeid", string.Empty)))
                {
                    data["ndxktypeid"] = newRow.GetValue<string>("ktypeid");
                }
            }
            // The order matters here. Goods values and track-price parameters are added before the
            // synchronous stock check, whose result travels with the record as "resultData".
            ClientBillUtils.SetPtypeValue(data, data, grid.Name);
            GetOneTrackPriceParams(ref data);
            var check = BillService.CheckPtypeStock(data);
            data["resultData"] = check;
            data["tcsnselected"] = true;
            var rowData = ToRowData(data, false, false);
            // Fields from the pick are copied under row names: "outfactorydate" becomes "prodate",
            // "jobnumber" becomes "blockno" and "goodsorder" becomes "goodsno".
            rowData["costmode"] = data.GetValue<int>("costmode",0);
            rowData["prodate"] = data.GetValue("outfactorydate", string.Empty);
            rowData["usefulenddate"] = data.GetValue("usefulenddate", string.Empty);
            rowData["blockno"] = data.GetValue("jobnumber", string.Empty);
            rowData["goodsno"] = data.GetValue("goodsorder", 0);
            ClientBillUtils.SetSysDefaultQty(rowData);
            ClientBillUtils.SetMixQty(rowData, "", 0);
            // The picked price seeds the cost price before GetBillCostPrice, and the row is then
            // recomputed from quantity.
            rowData["costprice"] = data.GetValue("price", 0M);


            GetBillCostPrice(rowData);

            ClientBillUtils.RowComput(rowData, "qty");

            // PlanReplish, LossReport and ProductOrder keep the raw picked price as
            // "oldcostprice". ProductOrder also scales cost price by the unit rate, so price 2.5
            // with urate 12 gives a formatted 30, which is then recomputed from cost price.
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.PlanReplish, VchType.LossReport, VchType.ProductOrder))
            {
                if (VchModel.VchType == VchType.ProductOrder)
                {
                    rowData["costprice"] = FormatData.FormatPrice(data.GetValue("price", 0M) * rowData.GetValue("urate", 0M));
                    ClientBillUtils.RowComput(rowData, "costprice");
                }
                rowData["oldcostprice"] = data.GetValue("price", 0M);
            }

            // These voucher types set the row price to the picked price times the unit rate before
            // the row is recomputed from price.
            if (VchTypeHelper.CheckExists(VchModel.VchType,
                VchType.LossReport,
                VchType.PrchsRtnitemWH,
                VchType.PrchsRtnitemSp,
                VchType.PrchsAgwhBrokerage,
                VchType.PrchsAgw,
                VchType.ReplishApply,
                VchType.DirectAlloc,
                VchType.Allocate,
                VchType.GoodsOrder))
            {
                rowData["price"] = FormatData.FormatPrice(data.GetValue("price", 0M) * rowData.GetValue("urate", 0M));
            }
            ClientBillUtils.RowComput(rowData, "price");
            // The serial-number details are stored on the row, and quantity is derived from them
            // through GetSnEditAction.GetQty.
            rowData["sndetails"] = data.GetValue<IList>("sndetails",null);
            rowData["qty"] = GetSnEditAction.GetQty(data.GetValue<IList>("sndetails", null));

            ClientBillUtils.SetPtypeValue(rowData);
            GetSnEditAction.SetKAndSltype(VchModel.VchType, rowData, data, false);

            // The selected row is replaced and the change-cell flag is set. The bill-type dropdown
            // stays enabled only while the main grid has no saved rows and the VIP card id is
            // empty or "0".
            edit.Grid.ModifySelectedRowData(rowData);
            GoodsBill.isTcChangeCell = true;
            SetGridRowFocus(edit.Grid);
            Form.BillType.IsEnabled = Form.Grid.SaveData().Count == 0 &&
                                      (CustomString.Empty(Convert.ToString(Form.lblVipCardID.Value)) || Convert.ToString(Form.lblVipCardID.Value) == "0");
        }

        /// <summary>
        /// Enter-press search on the code and name columns. It wraps the single found record in a
        /// list so it follows the same focus-then-fill path as a selector pick.
        /// </summary>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            IList list=new List<IHashObject>();
            list.Add(data);
            AfterPtypeSetFocus(edit.Grid);
            AfterPtypeSelectorToRowData(edit.Grid, list);
            Form.BillType.IsEnabled = Form.Grid.SaveData().Count == 0 && (CustomString.Empty(Convert.ToString(Form.lblVipCardID.Value)) || Convert.ToString(Form.lblVipCardID.Value) == "0");
        }

        /// <summary>
        /// A cleared "bcode" cell is reverted to its old value, so the counterparty code can be
        /// changed but not emptied.
        /// </summary>
        internal void BCodeChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Column.DataField == "bcode" && string.IsNullOrEmpty(Convert.ToString(e.Value)))
            {
                e.Value = e.OldValue;
            }
        }

        /// <summary>
        /// Looks up goods by the counterparty's own code on Enter. Empty text returns before the
        /// event is cancelled.
        /// </summary>
        private void BCodeEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            var data = new HashObject();
            var bcodetext = e.Edit.Text;
            if (bcodetext == string.Empty) return;
            data["btypeid"] = VchModel.BtypeID;
            data["code"] = bcodetext;
            data["vchtype"] = VchModel.VchType;
            var sqlString = "";
            // When MenType is 1 and the voucher type is buy-in-stock, a ptypeid prefix filter is
            // sent as "sqlstr"; otherwise an empty filter is sent.
            if (SysData.MenType == 1 && VchTypeHelper.BuyInStockVchtypes(VchModel.VchType))
            {
                sqlString = " and left(p.ptypeid,5) <> '99999' ";
            }
            data["sqlstr"] = sqlString;
            // The lookup is asynchronous. A null result, or one flagged "canptypetype", only
            // returns focus to the "bcode" cell. Otherwise the typed code is added to the result,
            // and it is filled into the owning grid like a normal pick.
            BillService.GetPtypeUsercode(data, (result) =>
                                                    {
                                                        if (result == null || result.GetValue<bool>("canptypetype", false))
                                                        {
                                                            ((XWSelectorColumn)sender).OwningGrid.FocusSelectedRowColumn("bcode");
                                                            return;
                                                        }
                                                        result.Add("bcode", bcodetext);
                                                        var resultList=new HashObjectList();
                                                        resultList.Add(result);
                                                        AfterPtypeSelectorToRowData(((XWSelectorColumn) sender).OwningGrid, resultList);
                                                    }
                );

            // The default Enter handling is cancelled at once, before the asynchronous lookup
            // returns.
            e.Cancel = true;
        }
        /// <summary>
        /// 跟踪中存货选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            
            // The sender must be a selector column and the selector form's action a
            // TcBasePageAction. Its returned row list is checked, and then goes through the same
            // focus-then-fill path as TcSearch.
            var grid = ((GraspXWSelectorColumn)(sender)).OwningGrid;
            var list = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            GoodsBillRunner.CheckTcSelectPtype(list);
            AfterPtypeSetFocus(grid);
            AfterPtypeSelectorToRowData(grid, list);
        }
        #endregion 保护方法
    }
}

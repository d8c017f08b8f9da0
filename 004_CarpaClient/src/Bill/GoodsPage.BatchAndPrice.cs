/*
 * Handles double-clicks on goods grids of a bill page: one opens a batch-setting popup for a row's
 * product, another opens a price-setting popup for the row, and a third supplies display text for
 * the base and secondary quantity columns. The two double-click handlers first return when the
 * bill is empty, copied or retail. They then read the selected row from a grid found by name, fill
 * the popup's PageParams with warehouse and mode values chosen by voucher type, and open it with
 * ExecuteModal. On Ok the popup's result is written back into the row dictionary and pushed to the
 * grid with ModifySelectedRowData. After the batch popup, GetBathData may go on to a serial-number
 * or batch-number popup, depending on SysData.TraDevVersion and the row's management codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Other;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 带有商品列表的单据页【批量】界面
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {



        public partial class BillColumns : IDisposable
        {
            /// <summary>
            /// 表头--批设置
            /// </summary>
            public void DoubleClickBlocknoColumn(object sender, EventArgs e)
            {
                // Every later check reads bill state and voucher data through GoodsPageAction, so
                // a page action must be attached before this handler fires.
                GoodsBasePageAction goodsAction = GoodsPageAction.Action;

                // Empty and Copy bill states and retail vouchers never open batch settings; the
                // handler returns before touching the grid.
                if (goodsAction.GoodsBillState.BillCurrentState == BillCurrentState.Empty ||
                    goodsAction.GoodsBillState.BillCurrentState == BillCurrentState.Copy ||
                    GoodsPageAction.VchModel.IsRetail)
                {
                    return;
                }

                // The grid is found by the name in GoodsBillState.SelectGridName, so the handler
                // acts on whichever goods grid is marked as selected, not on the sender.
                var grid =
                    (Galbenia.Windows.Controls.XWGrid)
                    ((Form)GoodsPageAction.Form).FindControl<Galbenia.Windows.Controls.XWGrid>(GoodsPageAction.GoodsBillState.SelectGridName);

                IHashObject rowData = grid.SelectedRowData;
                // With no selected row there is nothing to edit, so the double-click does nothing.
                if (rowData == null) return;

                // Starting from Empty means a row with no ptypeid is treated as having no cost
                // model and fails the check below.
                CostModel ptypeCostModel = CostModel.Empty;
                var vchType = GoodsPageAction.VchModel.VchType;

                // PHYSTKCK_DIY returns before any cost-model lookup.
                if (vchType == VchType.PHYSTKCK_DIY)
                {
                    return;
                }

                var ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
                // The cost model is looked up per product id, and an empty id skips the lookup
                // altogether.
                ptypeCostModel = !ptypeid.Empty()
                                     ? (CostModel)AppUtilsClient.GetCostModel(ptypeid)
                                     : CostModel.Empty;
                // Batch-costed goods pass, and PDALOCKPTYPE passes whatever its cost model is; the
                // next check still needs a non-empty id and a cost model other than Empty.
                if (ptypeCostModel == CostModel.BATCH || vchType == VchType.PDALOCKPTYPE)
                {
                    if (!ptypeid.Empty() && ptypeCostModel != CostModel.Empty)
                    {
                        // Past this point only the job voucher types listed by SelectJobVchtypes,
                        // plus PHYSTKCK, can open the popup.
                        if (VchTypeHelper.SelectJobVchtypes(vchType) ||
                            VchType.PHYSTKCK == vchType)
                        {
                            // For these production voucher types one grid is left out: loading
                            // returns for "Grid", while unloading and MFVCH return for "Grid2".
                            if (vchType == VchType.PRODUCELOADINGVCH && ((XWGrid)grid).Name == "Grid")
                            {
                                return;
                            }
                            if (vchType == VchType.PRODUCEUNLOADINGVCH && ((XWGrid)grid).Name == "Grid2")
                            {
                                return;
                            }
                            if (vchType == VchType.MFVCH && ((XWGrid)grid).Name == "Grid2")
                            {
                                return;
                            }

                            // When TraDevVersion is 4, a product for which IsKwManCode is true, on
                            // a voucher type not listed by NoKwTypeVchtypes, needs a kwtypeid on
                            // the row first. Otherwise the user is asked to choose the
                            // SysData.KwTypeName field and no popup opens.
                            if (SysData.TraDevVersion == 4 &&
                                !VchTypeHelper.NoKwTypeVchtypes(vchType) &&
                                ClientBillUtils.IsKwManCode(ptypeid) &&
                                rowData.GetValue<string>("kwtypeid", string.Empty).Empty())
                            {
                                GraspMessageBox.Show(string.Format("请先选择{0}！", SysData.KwTypeName));
                                return;
                            }

                            // A new popup action is made on each double-click; after the dialog
                            // its GoodsTemp is what GetBathData copies into the row.
                            var goodsBathAction = new PtypeGoodsBacthAction();

                            //组织参数传给批设置页面
                            IHashObject parentRowData = new HashObject();
                            // parentRowData gathers header values only so that the two
                            // ClientBillUtils helpers below can choose a warehouse and an sltype;
                            // it is not put into PageParams.
                            parentRowData["vchtype"] = GoodsPageAction.VchModel.VchType;
                            parentRowData["ktypeid"] = GoodsPageAction.VchModel.KtypeID;
                            parentRowData["ktypeid2"] = GoodsPageAction.VchModel.KtypeID2;
                            parentRowData["billtype"] = GoodsPageAction.VchModel.BillType;

                            //获取仓库
                            goodsBathAction.PageParams["ptypeid"] = ptypeid;
                            // The helpers get the clicked grid's name together with header and row
                            // data, so the warehouse and sltype passed on can differ between the
                            // two grids of one bill.
                            goodsBathAction.PageParams["ktypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetKtype(((XWGrid)grid).Name, parentRowData, rowData, false);
                            goodsBathAction.PageParams["sltypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetSLtype(((XWGrid)grid).Name, parentRowData, rowData, false);
                            // btypeid comes from the Btype selector control on the form, not from
                            // the row.
                            goodsBathAction.PageParams["btypeid"] = (GoodsPageAction.Form.FindControl<GraspXWSelectorEdit>("Btype")).Value;
                            goodsBathAction.PageParams["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
                            if (vchType == VchType.PDALOCKPTYPE)
                            {
                                // For PDALOCKPTYPE, pubmode is "D", and the warehouse from the
                                // helper above is replaced by the form's Ztype value.
                                goodsBathAction.PageParams["pubmode"] = "D";
                                goodsBathAction.PageParams["ktypeid"] = GoodsPageAction.Form.Ztype.Value;
                            }
                            else
                            {
                                // Other voucher types get "G"; the physical-stock group then
                                // changes it to "I" for PHYSTKCK and to "P" for the rest of that
                                // group.
                                goodsBathAction.PageParams["pubmode"] = vchType == VchType.PDALOCKPTYPE ? string.Empty : "G";
                                if (VchTypeHelper.PhysicalStocksVchtypes(vchType))
                                {
                                    goodsBathAction.PageParams["pubmode"] = vchType == VchType.PHYSTKCK ? "I" : "P";
                                }
                            }
                            //调拨子业务带进、调出
                            if (vchType == VchType.ALLCADJUST)
                            {
                                // For ALLCADJUST the second header warehouse, KtypeID2, becomes
                                // ktypeid and ktypeid2 is cleared, so the popup works against one
                                // warehouse.
                                goodsBathAction.PageParams["ktypeid"] = GoodsPageAction.VchModel.KtypeID2;
                                goodsBathAction.PageParams["ktypeid2"] = string.Empty;
                            }

                            // The popup gets the voucher type as an int, together with the onclick
                            // flag.
                            goodsBathAction.PageParams["onclick"] = true;
                            goodsBathAction.PageParams["vchtype"] = (Int32)vchType;
                            goodsBathAction.ExecuteModal();
                            // On Ok the row is filled through GetBathData, and focus is then put
                            // back on the grid through the owning page's TargetPageAction.
                            goodsBathAction.Form.Ok += (sender1, e1) =>
                            {
                                //处理批养
                                //点击确定
                                GetBathData(grid, rowData, vchType, goodsBathAction, true);
                                //批设后回焦点
                                ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.SetGridRowFocus(grid);
                            };
                            // Cancel also runs GetBathData, but with isOkClick false, so the row
                            // is still refreshed while neither the serial-number popup nor the
                            // batch-number popup opens.
                            goodsBathAction.Form.Cancel += (sender2, e2) =>
                            {
                                //处理批养
                                //点击取消关闭窗口，不传值
                                GetBathData(grid, rowData, vchType, goodsBathAction, false);
                            };
                        }
                    }
                }
            }

            /// <summary>
            /// 处理批养
            /// </summary>
            /// <param name="grid"></param>
            /// <param name="rowData"></param>
            /// <param name="vchType"></param>
            /// <param name="goodsBathAction"></param>
            /// <param name="isOkClick"></param>
            private void GetBathData(XWGrid grid, IHashObject rowData, VchType vchType, PtypeGoodsBacthAction goodsBathAction, bool isOkClick)
            {
                // Whatever the batch popup left in GoodsTemp is merged into the row by
                // DealSelectPtypeInfo before the grid row is refreshed; this happens on both Ok
                // and Cancel.
                GoodsPageAction.DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
                grid.ModifySelectedRowData(rowData);

                #region 请求序列号管理
                // The serial-number step runs only when TraDevVersion is 3, the row's snmancode is
                // non-zero and the user pressed Ok.
                if (SysData.TraDevVersion == 3)
                {
                    //序列号管理的商品:snmancode为非0
                    if (rowData.GetValue<int>("snmancode", 0) != 0)
                    {
                        if (isOkClick)
                        {
                            // PROCHECK and PDALOCKPTYPE return here, which ends the method with no
                            // serial popup.
                            if (vchType == VchType.PROCHECK || vchType == VchType.PDALOCKPTYPE)//成品领料单不可序列号
                            {
                                return;
                            }
                            // The serial popup's parameters are written into the dictionary
                            // returned by goodsBathAction.GoodsTemp, alongside the values the
                            // batch popup left there.
                            var showSnTemp = goodsBathAction.GoodsTemp;
                            showSnTemp["vchtype"] = (int)vchType;
                            // The type key picks the serial mode: 2 for PROCHECK or PDALOCKPTYPE,
                            // 0 for PHYSTKCK, and 1 for every other voucher type.
                            if (VchTypeHelper.CheckExists(this.GoodsPageAction.VchModel.VchType, VchType.PROCHECK, VchType.PDALOCKPTYPE))
                            {
                                showSnTemp["type"] = 2; //成品领料序列号
                            }
                            else if (this.GoodsPageAction.VchModel.VchType == VchType.PHYSTKCK)
                            {
                                showSnTemp["type"] = 0; //盘点序列号
                                // Only the stock-count mode also passes the row's quantity, read
                                // as a decimal with 0 as default.
                                showSnTemp["qty"] = rowData.GetValue<decimal>("qty", (decimal)0);
                            }
                            else
                            {
                                showSnTemp["type"] = 1;  //1-出库序列号
                            }
                            // The row's existing sndetails list is passed in, and the warehouse
                            // and sltype come from TradeversionManager, based on voucher type,
                            // grid and row.
                            showSnTemp["sndetails"] = rowData.GetValue<IList>("sndetails", null);
                            showSnTemp["ktypeid"] = TradeversionManager.GetSNKtypeid(vchType, grid, rowData);
                            showSnTemp["sltypeid"] = TradeversionManager.GetSNSLtypeid(vchType, grid, rowData);

                            // The popup mode comes from the row's own vchtype field, with the grid
                            // name fixed to "Grid", and from the page's current cmode.
                            TradeversionManager.PopupSnCodeWindow(showSnTemp, grid, TradeversionManager.GetCModeByVchtype((VchType)rowData.GetValue<int>("vchtype"),
                                                                                                "Grid",
                                                                                                GoodsPageAction.Action.cmode));//传入当前窗体状态
                        }
                    }
                }
                #endregion
                #region 请求批号管理
                // The batch-number step runs only when TraDevVersion is 2, the row's pgmancode is
                // non-zero and the user pressed Ok.
                if (SysData.TraDevVersion == 2)
                {
                    //批号管理的商品:pgmancode为非0
                    if (rowData.GetValue<int>("pgmancode", 0) != 0)
                    {
                        if (isOkClick)
                        {
                            // The same two voucher types return here, so they get no batch-number
                            // popup.
                            if (vchType == VchType.PROCHECK || vchType == VchType.PDALOCKPTYPE)//成品领料单不可使用批号
                            {
                                return;
                            }

                            // Batch-number parameters are written into the same GoodsTemp
                            // dictionary that the batch popup filled.
                            var showPgTemp = goodsBathAction.GoodsTemp;
                            showPgTemp["vchtype"] = (int)vchType;
                            //调整单该功能暂定调入调出都可用，若出库用时需调整，暂时出库不用考虑
                            showPgTemp["type"] = 1;  //1-出库序列号

                            showPgTemp["sndetails"] = rowData.GetValue<IList>("sndetails", null);
                            showPgTemp["pgdetail"] = rowData.GetValue<string>("pgdetail", string.Empty);
                            // Here qty is passed as a string with an empty default, while the
                            // serial branch reads it as a decimal.
                            showPgTemp["qty"] = rowData.GetValue<string>("qty", string.Empty);
                            // The row's pgholqty and acceptpgholqty are passed under the shorter
                            // keys holqty and accholqty.
                            showPgTemp["pgholinqty"] = rowData.GetValue<int>("pgholinqty", 0);
                            showPgTemp["holqty"] = rowData.GetValue<int>("pgholqty", 0);
                            showPgTemp["accholqty"] = rowData.GetValue<int>("acceptpgholqty", 0);
                            showPgTemp["unit"] = rowData.GetValue<string>("unit", string.Empty);
                            // The multi-warehouse flag from CheckMutiKtype is sent, and the
                            // warehouse comes from TradeversionManager based on voucher type, grid
                            // and row.
                            showPgTemp["ismultktype"] = GoodsPageAction.CheckMutiKtype();
                            showPgTemp["ktypeid"] = TradeversionManager.GetPGKtypeid(this.GoodsPageAction.VchModel.VchType, grid, rowData);

                            //显示物料批号
                            showPgTemp["pgmancode"] = rowData.GetValue<string>("pgmancode", string.Empty);
                            // Retail vouchers force view "V"; other vouchers get a view derived
                            // from the current bill state.
                            showPgTemp["view"] = this.GoodsPageAction.VchModel.IsRetail ? "V" : TradeversionManager.GetPgView(GoodsPageAction.GoodsBillState.BillCurrentState);
                            // Unlike the serial branch, the mode here is computed from the actual
                            // grid name.
                            showPgTemp["mode"] = TradeversionManager.GetPgCMode(this.GoodsPageAction.VchModel.VchType, grid.Name, this.GoodsPageAction.Action.cmode);
                            showPgTemp["pgdetailstr"] = rowData.GetValue<string>("pgdetailstr", string.Empty);

                            TradeversionManager.PopupMxmMangeWindow(showPgTemp, grid);
                        }
                    }
                }
                #endregion
            }

            /// <summary>
            /// cmode stays 0 unless a warehouse-bearing voucher type below sets it to 1, which the
            /// existing comments mark as warehouse editable.
            /// </summary>
            public void DoPriceDoubleClick(object sender, EventArgs e)
            {
                var cmode = 0;
                GoodsBasePageAction action = GoodsPageAction.Action;
                // Empty, Copy and retail bills never open the price popup.
                if (action.GoodsBillState.BillCurrentState == BillCurrentState.Empty
                    || action.GoodsBillState.BillCurrentState == BillCurrentState.Copy
                    || GoodsPageAction.VchModel.IsRetail)
                {
                    return;
                }
                VchType vchType = GoodsPageAction.VchModel.VchType;
                // When the handler is raised by a context MenuItem, that item's Tag names the
                // target grid; otherwise the grid named in SelectGridName is used.
                var grid =
                    ((Form)action.Form).FindControl<Galbenia.Windows.Controls.DataGrid>((sender is MenuItem)
                                                                                             ? ((MenuItem)sender).Tag.ToString()
                                                                                             : action.GoodsBillState.SelectGridName);

                IHashObject selectRowData = grid.SelectedRowData;

                // A null or empty row returns at once, so the price popup never opens without a
                // product.
                if (selectRowData == null || selectRowData.Count == 0) return;

                //组合，不让修改价格
                if (VchTypeHelper.IsItemBill(vchType) && selectRowData.GetValue<int>("typestate", 0) == 1)
                {
                    // For item bills, a row with typestate 1 keeps its price; per the comment
                    // above, that marks a combination.
                    return;
                }
                if (ClientBillUtils.BillStateToInt(selectRowData) != 0)
                {
                    // A row for which BillStateToInt returns non-zero is left alone.
                    return;
                }
                // Only listed voucher families continue: apply, buy, change, PRODUCEVCH, order,
                // ration, sale, switch, ask-quote, item bills, and the three PDA types. Any other
                // type returns here.
                if (!VchTypeHelper.BillApplys(vchType) && !VchTypeHelper.BillBuys(vchType))
                {
                    if (!VchTypeHelper.BillChanges(vchType) && vchType != VchType.PRODUCEVCH)
                    {
                        if (!VchTypeHelper.BillOrders(vchType) && !VchTypeHelper.BillRations(vchType) && !VchTypeHelper.BillSales(vchType) && !VchTypeHelper.BillSwitchs(vchType) && !VchTypeHelper.AskQuoteVchtypes(vchType)
                            && !VchTypeHelper.IsItemBill(vchType)
                            && !VchTypeHelper.CheckExists(vchType, VchType.PDAINVCH, VchType.PDAOUTVCH, VchType.PDAPTYPE))
                        {
                            return;
                        }
                    }
                }

                //门店或总部限价判断
                if (VchTypeHelper.SaleTotalDisplayVchtypes(vchType) && !LimitUtils.Limit(846))
                {
                    // Voucher types listed by SaleTotalDisplayVchtypes also need
                    // LimitUtils.Limit(846).
                    return;
                }
                // Limit(403) is read once and reused by most of the family checks that follow.
                bool edLimit = LimitUtils.Limit(403);
                if (VchTypeHelper.BillBuys(vchType) && !edLimit)
                {
                    return;
                }
                if (VchTypeHelper.BillChanges(vchType) && !edLimit)
                {
                    return;
                }
                // Among orders, BUYORDER needs Limit(403), while SALEORDER passes with either
                // Limit(795) or SysCon.SysConUserPrice.
                if (VchTypeHelper.BillOrders(vchType))
                {
                    if (vchType == VchType.BUYORDER && !edLimit)
                    {
                        return;
                    }
                    if (vchType == VchType.SALEORDER && (!LimitUtils.Limit(795) && !SysCon.SysConUserPrice))
                    {
                        return;
                    }
                }
                if (vchType == VchType.ALLCADJUST && !edLimit)
                {
                    return;
                }
                // BUYDEVOLVE needs Limit(750) in place of the general check.
                if (vchType == VchType.BUYDEVOLVE && !LimitUtils.Limit(750))
                {
                    return;
                }
                if (VchTypeHelper.BillSales(vchType))
                {
                    // Only the listed sale types need Limit(403); other sale types go on to the
                    // warehouse step.
                    if (VchTypeHelper.CheckExists(vchType, VchType.EXSALEVCH, VchType.ORDERSALEVCH2, VchType.SALEVCH, VchType.RETAILVCH, VchType.EXSALEVCH2, VchType.SALEDEVOLVE, VchType.ORDERSALEVCH2, VchType.ASKQUOTEVCH)
                    && !edLimit)
                    {
                        return;
                    }
                }
                // Among switch and ask-quote vouchers, only PRODUCEUNLOADINGVCH and ASKQUOTEVCH
                // need Limit(403).
                if (VchTypeHelper.BillSwitchs(vchType))
                {
                    if (vchType == VchType.PRODUCEUNLOADINGVCH && !edLimit)
                    {
                        return;
                    }
                }
                if (VchTypeHelper.AskQuoteVchtypes(vchType))
                {
                    if (vchType == VchType.ASKQUOTEVCH && !edLimit)
                    {
                        return;
                    }
                }


                // The warehouse is chosen by voucher family, and a later matching block overwrites
                // an earlier one. A type that matches none keeps an empty ktypeid.
                var ktypeid = String.Empty;
                if (vchType == VchType.BUYDEVOLVE || vchType == VchType.BUYDEVOLVE_DIY || vchType == VchType.PDAINVCH || vchType == VchType.PDAOUTVCH)
                {
                    // In multi-warehouse mode a non-blank row ktypeid wins; otherwise the header
                    // Ktype control's value is used. Warehouse editing is then allowed.
                    ktypeid = GoodsPageAction.CheckMutiKtype() && !selectRowData.GetValue<string>("ktypeid", string.Empty).Trim().Empty()
                                  ? selectRowData.GetValue<string>("ktypeid")
                                  : GoodsPageAction.Form.Ktype.Value.ToString();

                    cmode = 1; //仓库可修改
                }
                if (vchType == VchType.ALLCADJUST)
                {
                    // ALLCADJUST takes the second header warehouse control, Ktype2, and also
                    // allows warehouse editing.
                    ktypeid = GoodsPageAction.Form.Ktype2.Value.ToString();
                    cmode = 1; //仓库可修改
                }
                if (VchTypeHelper.BillApplys(vchType) || VchTypeHelper.BillOrders(vchType))
                {
                    // Apply and order vouchers always use the header KtypeID, even in
                    // multi-warehouse mode.
                    ktypeid = GoodsPageAction.VchModel.KtypeID;
                }
                if (VchTypeHelper.BillBuys(vchType))
                {
                    // Buy vouchers prefer the row's ktypeid in multi-warehouse mode and otherwise
                    // fall back to the header KtypeID.
                    ktypeid = GoodsPageAction.CheckMutiKtype() && !selectRowData.GetValue<string>("ktypeid").Empty() ? selectRowData.GetValue<string>("ktypeid") : GoodsPageAction.VchModel.KtypeID;
                }
                if (VchTypeHelper.BillChanges(vchType))
                {
                    // Change vouchers read the second warehouse: the row's ktypeid2 column, or
                    // else the header KtypeID2.
                    ktypeid = GoodsPageAction.CheckMutiKtype() && !selectRowData.GetValue<string>("ktypeid2").Empty() ? selectRowData.GetValue<string>("ktypeid2") : GoodsPageAction.VchModel.KtypeID2;
                }
                if (VchTypeHelper.BillSales(vchType))
                {
                    if (vchType == VchType.ORDERSALEVCH ||
                        vchType == VchType.OUTSALEVCH)
                    {
                        // ORDERSALEVCH and OUTSALEVCH need Limit(405) or SysConUserPrice, on top
                        // of the gates above.
                        if (!LimitUtils.Limit(405) && !SysCon.SysConUserPrice)
                        {
                            return;
                        }
                    }
                    if (VchTypeHelper.CheckExists(vchType, VchType.ORDERSALEVCH, VchType.OUTSALEVCH, VchType.RETAILOUTVCH, VchType.SALEVCH, VchType.SALEDAILY, VchType.RETAILVCH))
                    {
                        // For the listed sale types, warehouse selection follows the same
                        // row-first rule as buy vouchers.
                        ktypeid = GoodsPageAction.CheckMutiKtype() && !selectRowData.GetValue<string>("ktypeid").Empty() ? selectRowData.GetValue<string>("ktypeid") : GoodsPageAction.VchModel.KtypeID;
                    }
                }
                if (VchTypeHelper.BillSwitchs(vchType))
                {
                    // PRODUCEUNLOADINGVCH needs Limit(405) as well as the Limit(403) checked
                    // earlier.
                    if (vchType == VchType.PRODUCEUNLOADINGVCH && !LimitUtils.Limit(405))
                    {
                        return;
                    }
                    // For switch vouchers without a row warehouse, "Grid" falls back to the header
                    // KtypeID and any other grid falls back to KtypeID2.
                    ktypeid = GoodsPageAction.CheckMutiKtype() && !selectRowData.GetValue<string>("ktypeid").Empty() ? selectRowData.GetValue<string>("ktypeid") : ((grid.Name == "Grid") ? GoodsPageAction.VchModel.KtypeID : GoodsPageAction.VchModel.KtypeID2);
                }
                if (VchTypeHelper.AskQuoteVchtypes(vchType))
                {
                    // Ask-quote vouchers always send a blank warehouse.
                    ktypeid = "";
                }

                // The price popup gets the row's product type, unit and unit rate as they stand,
                // together with the chosen warehouse and cmode.
                var billPriceSetAction = new BillPtypePriceAction();
                billPriceSetAction.PageParams["ptypetype"] = selectRowData.GetValue<int>("ptypetype", 0);
                billPriceSetAction.PageParams["cmode"] = cmode;
                billPriceSetAction.PageParams["ktypeid"] = ktypeid;
                billPriceSetAction.PageParams["ptypeid"] = selectRowData.GetValue<string>("ptypeid");
                billPriceSetAction.PageParams["unit"] = selectRowData["unit"];
                billPriceSetAction.PageParams["urate"] = selectRowData["urate"];
                billPriceSetAction.ExecuteModal();
                billPriceSetAction.Form.Ok += (sender1, e1) =>
                {
                    // Before the new price is kept, the row's qty times ReturnPrice is checked.
                    // For example, qty 2000 at price 600000 gives 1200000000, which is more than
                    // 1000000000, so a message is shown and the row is left unchanged.
                    if (Math.Abs(selectRowData.GetValue<decimal>("qty") * billPriceSetAction.ReturnPrice) >
                        1000000000m)
                    {
                        GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值。");
                        return;
                    }
                    selectRowData["price"] = billPriceSetAction.ReturnPrice;
                    // RowComput is told that price was the changed field, so the columns derived
                    // from it are recalculated in the row dictionary.
                    ClientBillUtils.RowComput(selectRowData, "price");

                    // The ask-quote totals are recalculated before ModifySelectedRowData, so the
                    // grid shows the fully computed row.
                    CalcASKQUOCkTotal(selectRowData);
                    grid.ModifySelectedRowData(selectRowData);

                    if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType))
                    {
                        // Item bills also recalculate the row's detail lines through
                        // CalPtypeDetail after the price change.
                        GoodsPageAction.CalPtypeDetail(selectRowData, null);
                    }
                };
            }

            /// <summary>
            /// Supplies the cell text for the baseqty, secqty1 and secqty2 columns. The level
            /// number mag, 0 to 2, selects which unit name GetUnitBaseInfo appends to the stored
            /// text.
            /// </summary>
            internal void ColumnSecQtyGetDispalyText(object sender, ColumnGetDisplayTextEventArgs e)
            {
                var rowData = e.RowData as IHashObject;
                // Rows that are not an IHashObject, or are empty, leave e.Text as it was.
                if (rowData == null || rowData.Count == 0) return;
                var ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
                rowData.GetValue<decimal>("qty", 0);
                var mag = 0;
                var text = string.Empty;
                // A column other than the three handled ones keeps mag 0 and empty text, so it
                // ends up with empty text.
                switch (e.Column.DataField)
                {
                    case "baseqty":
                        mag = 0;
                        text = rowData.GetValue<string>("baseqty", string.Empty);
                        break;
                    case "secqty1":
                        mag = 1;
                        text = rowData.GetValue<string>("secqty1", string.Empty);
                        break;
                    case "secqty2":
                        mag = 2;
                        text = rowData.GetValue<string>("secqty2", string.Empty);
                        break;
                }

                // The product's level-0 urate is read first; a blank or zero rate blanks all three
                // quantity columns.
                var urate = ClientBillUtils.GetUnitBaseInfo("urate", ptypeid, 0);
                var decimalUrate = urate.Empty() ? 0 : Convert.ToDecimal(urate);
                if (decimalUrate == 0)
                {
                    e.Text = string.Empty;
                    return;
                }
                // Blank or "0" text shows nothing; otherwise the number is followed by the unit
                // name for that level, so a secqty1 of "3" shows "3" with the level-1 unit name
                // appended.
                e.Text = (text.Empty() || text == "0") ? string.Empty : text + ClientBillUtils.GetUnitBaseInfo("name", ptypeid, mag);
            }
        }
    }
}

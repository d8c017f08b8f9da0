/*
 * Handles row-level actions on a goods bill's detail grids: marking or unmarking the selected row
 * as a gift, showing virtual stock or receivables briefly in the `Form.DisArApAndGoods` label, and
 * switching a row to another unit with repricing. Each handler first checks the bill type
 * (`VchModel.VchType`), the bill state and an operator limit, and returns quietly if any check
 * fails. The grid being worked on is always the one named by `GoodsBillState.SelectGridName`.
 * Changed row data is recomputed with `ClientBillUtils.RowComput` before it is written back to the
 * grid. `_timer` hides the info label again after two seconds via `TimerCall`.
 */
#region 命名空间

using System;
using Carpa.Net;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;

using CarpaServer.Bill.Proxy;
using CarpaClient.Bill;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using GraspControls;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

#endregion
namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {
        #region 方法/赠品

        /// <summary>
        /// 赠品
        /// </summary>
        internal void DoPtypeGift(object sender, EventArgs e)
        {
            // The focused column is captured before `Focus()` so that focus can be put back on the
            // same column after the row is rewritten.
            XWGrid tmpgrid = Form.FindControl<XWGrid>(GoodsBillState.SelectGridName);
            Column focusCol = tmpgrid.FocusedColumn;
            tmpgrid.Focus();

            // The bill-type checks run in order and each one ends the method. Any type caught here
            // leaves the row untouched, with no message.
            if (VchTypeHelper.CheckExists(VchModel.VchType,
                    VchType.KTTZD_17, VchType.XSCKHT_57, VchType.XSTH_182)) return; //客退通知单、销售出库回退单、红字销售出库
            // Bills in the `BillChanges` group get no further only if they are `LSLB_21`.
            if (VchTypeHelper.BillChanges(VchModel.VchType) && VchModel.VchType != VchType.LSLB_21) return;  //零售类=>除零售类不能修改价格
            // The nested `if` has no braces, so the inner check only applies to lend-type bills.
            // Among them, only `DB_14` and `JHGHD_126` continue.
            if(VchTypeHelper.BillLends(VchModel.VchType))                           //调拨类    =>除调拨单 借货归还单 可修改价格
                if(!VchTypeHelper.CheckExists(VchModel.VchType,
                    VchType.DB_14/*调拨*/,VchType.JHGHD_126/*借货归还*/)) return;
            // Among sales bills, only 销售单 (also XSDD_89) and 销售批发 (XSPF_73) may be marked as gifts.
            if (VchTypeHelper.BillSales(VchModel.VchType))
                if (!VchTypeHelper.CheckExists(VchModel.VchType, VchType.销售单, VchType.XSDD_89, VchType.XSPF_73)) return; //销售类  =>除销售单、销售批发不可修改价格

            if (VchTypeHelper.ProduceVchtype(VchModel.VchType)) return;             //生产类    =>不可录入同行折
            if (VchTypeHelper.BillComFins(VchModel.VchType)) return;                //财务类    =>
            if (VchTypeHelper.BillComOths(VchModel.VchType)) return;                //其他类    =>
            if (VchTypeHelper.InvoiceBillVchtypes(VchModel.VchType)) return;        //发票类    =>
            if (VchModel.VchType == VchType.CWYFJ_162) return;  //财务应付单 不允许录入同行折
            if (VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType)) return; //盘点单、盘点预开单 不允许录入同行折
            if (VchModel.VchType == VchType.ZDHBD_187) return;  //自动换货 不允许录入同行折
            // Rows of audited or completed bills, and retail bills, are never changed here.
            if (GoodsBillState.BillCurrentState == BillCurrentState.Audit || GoodsBillState.BillCurrentState == BillCurrentState.Complete || VchModel.IsRetail) return;  //已审核或已完成不允许录入同行折
            // `DBD_16` is blocked only in the standard grid named "Grid". The same bill type may
            // still mark gifts in other grids.
            if (GoodsBillState.SelectGridName.Equals("Grid"))   //标准主体
            {
                if (VchModel.VchType == VchType.DBD_16) return;  //调拨单 标准明细区 不允许录入同行折
            }
            // The row data comes from the same named grid, looked up as a `GraspGrid`.
            IHashObject _data = Form.FindControl<GraspGrid>(GoodsBillState.SelectGridName).SelectedRowData;
            if (_data == null) return;
            // The operator must pass this limit check; otherwise nothing changes.
            if(!LimitUtils.Limit(427, OperatorLimit.C, 1 /*批发拆单*/)) return;
            // Only bills in the Temporary or Draft state can be edited from here.
            if (GoodsBillState.BillCurrentState != BillCurrentState.Temporary && GoodsBillState.BillCurrentState != BillCurrentState.Draft) return;   //未单据

            // 配赠单不执行此代码
            if (CustomString.Empty(_data.GetValue("ptypeid", string.Empty))) return;
            if (tmpgrid == null) return;

            if (VchTypeHelper.BillComFins(VchModel.VchType)) return;
            if (VchTypeHelper.BillComOths(VchModel.VchType)) return;

            //当模块为生产时,仅允许赠单添加表体行
            if (VchTypeHelper.BillProdFins(VchModel.VchType) || VchTypeHelper.BillProduces(VchModel.VchType))
                if (tmpgrid.Name == Form.Grid.Name) return;

            // The row's edit state decides the direction. States 0, 2 and 4 turn the row into a
            // gift. Any other value clears the gift mark and reprices the row.
            var billState = ClientBillUtils.BillStateToInt(_data);
            int row = tmpgrid.SelectedRowIndex;
            switch (billState)
            {
                case 0://原始状态
                case 2://修改状态
                case 4://添加状态
                    // The memo is cleared only for a newly added row (state 4). Existing rows keep
                    // their memo.
                    if (billState == 4) _data["vchmemo"] = string.Empty;//新增行 清空备注
                    _data["pstutas"] = "赠品";
                    // A gift row carries no value: discount is set to 1, and tax rate, price,
                    // total and the promotion code are set to 0.
                    _data["discount"] = 1;
                    _data["taxrate"] = 0;
                    _data["price"] = 0;
                    _data["total"] = 0;
                    if (VchTypeHelper.InvTotalVchtypes(VchModel.VchType)) _data["invocetotal"] = 0;
                    // `VchColConGetFeild` maps the logical discount columns to this bill's field
                    // names, so those fields are zeroed too.
                    _data[VchColConGetFeild("discountprice")] = 0;
                    _data[VchColConGetFeild("discounttotal")] = 0;
                    _data["promovchcode"] = 0;
                    // Derived columns are recomputed from qty after the zeroing and before the
                    // grid write, so the grid receives consistent values.
                    ClientBillUtils.RowComput(_data, "qty");
                    // The row index was read before the switch, so the write goes back to the row
                    // that was selected when the action began.
                    tmpgrid.ModifyRowData(row, _data, true);
                    if(VchTypeHelper.IsItemBill(VchModel.VchType))
                        CalPtypeDetail(_data);

                    GoodsBill.isGridClickCell = true;
                    // `BeginInvoke` delays the refocus until the dispatcher has handled the row
                    // update, then puts focus back on the column captured at the start.
                    tmpgrid.Dispatcher.BeginInvoke((Action)delegate { tmpgrid.FocusSelectedRowColumn(focusCol.DataField); });
                    break;
                default:
                    _data["pstutas"] = "";
                    // For `BillChanges` types the price is reset to 0 before a cost price is
                    // fetched for the row.
                    if (VchTypeHelper.BillChanges(VchModel.VchType)) _data["price"] = 0;
                    if (VchTypeHelper.BillChanges(VchModel.VchType) || VchTypeHelper.BillComFins(VchModel.VchType) || VchTypeHelper.BillLends(VchModel.VchType) || VchTypeHelper.BillProdDraws(VchModel.VchType) || VchTypeHelper.BillProdFins(VchModel.VchType) || VchTypeHelper.BillProduces(VchModel.VchType))
                        GetBillCostPrice(_data);
                    if (VchTypeHelper.BillSales(VchModel.VchType)
                        || VchTypeHelper.BillBuys(VchModel.VchType)
                        || VchTypeHelper.BillOrders(VchModel.VchType)
                        || VchTypeHelper.BillMones(VchModel.VchType)
                        || VchTypeHelper.BillSwitchs(VchModel.VchType)
                        || VchTypeHelper.IsItemBill(VchModel.VchType)
                        || VchTypeHelper.AskQuoteVchtypes(VchModel.VchType)
                        )
                    {
                        // The `RCal` flag is set before `GetOneTrackPrice` so the row's price is
                        // looked up again. Item bills also set `RecalDetail`.
                        _data["RCal"] = true;
                        if(VchTypeHelper.IsItemBill(VchModel.VchType))
                            _data["RecalDetail"] = true;
                        GetOneTrackPrice(_data);
                    }
                    // Qty and price are rounded with the app's formats before they are multiplied.
                    // For example, qty 2000 × price 600000 = 1.2e9, which is over the 1e9 limit
                    // and leads to the message below.
                    decimal qty = CarpaClient.FormatData.FormatQty(_data.GetValue<decimal>("qty", 0));
                    decimal price = CarpaClient.FormatData.FormatPrice(_data.GetValue<decimal>("price", 0));
                    decimal total = qty * price;
                    if (Math.Abs(total) > 1000000000)//超出9位数计算溢出
                    {
                        string txt = "运算结果金额列超过允许的值，系统将自动还原为修改前的值!";
                        // The callback runs once the message is closed. Only then is the price set
                        // to 0, written to the row, and focus restored. The method returns at
                        // once, so the `RowComput` below is skipped.
                        GraspMessageBox.Show(txt, delegate
                        {
                            _data["price"] = 0;
                            tmpgrid.ModifyRowData(row, _data, true);
                            GoodsBill.isGridClickCell = true;
                            tmpgrid.Dispatcher.BeginInvoke((Action)delegate { tmpgrid.FocusSelectedRowColumn(focusCol.DataField); });
                        });
                        return;
                    }
                    ClientBillUtils.RowComput(_data, "qty");
                    tmpgrid.ModifyRowData(row, _data, true);
                    if (VchTypeHelper.IsItemBill(VchModel.VchType))
                        CalPtypeDetail(_data);
                    GoodsBill.isGridClickCell = true;
                    tmpgrid.Dispatcher.BeginInvoke((Action)delegate { tmpgrid.FocusSelectedRowColumn(focusCol.DataField); });
                    break;
            }
        }
        #endregion
        #region 事件/查库存

        /// <summary>
        /// 查库存
        /// </summary>
        private void DoDisGoosExecute(object sender, EventArgs e)
        {
            // Stock lookup is not offered for these listed bill types or for physical-count bills.
            if (VchTypeHelper.CheckExists(VchModel.VchType,
                    VchType.DDXSFH_100, VchType.DDXSTH_101, VchType.JHXS_901, VchType.JHTH_902, VchType.XSDD_89,
                    VchType.XSPF_73, VchType.LSHH_154, VchType.XSKD_996, VchType.XSTD_997, VchType.CWYFJ_162,
                    VchType.XSTH_182, VchType.XSTHLSTK_184) || VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType)) return;

            // These hold the warehouse id sent to the service and the warehouse name shown in the
            // label. Each branch below fills them from either the row or a header warehouse
            // control.
            string outBillValue = string.Empty, outBillName = string.Empty;
            var outBillGrid = Form.FindControl<XWGrid>(GoodsBillState.SelectGridName);
            var _data = outBillGrid.SelectedRowData; if (_data == null) return;
            // On item bills, rows with `typestate` 1 are skipped.
            if (VchTypeHelper.IsItemBill(VchModel.VchType) && _data.GetValue<int>("typestate", 0) == 1) return;

            // 配赠单不执行此代码
            if (_data.GetValue<string>("ptypeid", string.Empty) == string.Empty) return;
            if(!LimitUtils.Limit(247, OperatorLimit.C, 1 /*批发拆单*/)) return;
            //不查库存类型
            if ((int)AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", _data.GetValue<string>("ptypeid"), "ptypetype") == 1) return;

            if (VchModel.VchType == VchType.LSTH_151)
            {
                outBillValue = Form.Ktype2.Value.ToString();
                outBillName = Form.Ktype2.Text;
            }
            else if (VchTypeHelper.BillApplys(VchModel.VchType) || VchTypeHelper.BillOrders(VchModel.VchType))
            {
                outBillValue = Form.Ktype.Value.ToString();
                outBillName = Form.Ktype.Text;
            }
            else if (VchTypeHelper.BillBuys(VchModel.VchType) || VchTypeHelper.BillComOths(VchModel.VchType)
                || VchTypeHelper.BillLends(VchModel.VchType) || VchTypeHelper.BillRations(VchModel.VchType) || VchTypeHelper.BillSales(VchModel.VchType))
            {
                // With multiple warehouses enabled, a row that has its own `ktypeid` is checked in
                // that warehouse. Otherwise the header `Ktype` is used.
                if (CheckMutiKtype() && !CustomString.Empty(_data.GetValue<string>("ktypeid", string.Empty)))//启用多仓 明细仓库有不为空
                {
                    outBillValue = _data.GetValue<string>("ktypeid", string.Empty);
                    outBillName = _data.GetValue<string>("kfullname", string.Empty);
                }
                else
                {
                    outBillValue = Form.Ktype.Value.ToString();
                    outBillName = Form.Ktype.Text;
                }
            }
            else if (VchTypeHelper.BillChanges(VchModel.VchType))
            {
                // `XSCKHT_57` uses the header `Ktype`. Other `BillChanges` types use the row's
                // `ktypeid2` when allowed, and otherwise fall back to `Ktype2`.
                if (VchModel.VchType == VchType.XSCKHT_57)
                {
                    outBillValue = Form.Ktype.Value.ToString();
                    outBillName = Form.Ktype.Text;
                }
                else if (CheckMutiKtype() && !CustomString.Empty(_data.GetValue<string>("ktypeid2", string.Empty)))//启用多仓
                {
                    outBillValue = _data.GetValue<string>("ktypeid2", string.Empty);
                    outBillName = _data.GetValue<string>("ktypeid2name", string.Empty);
                }
                else
                {
                    outBillValue = Form.Ktype2.Value.ToString();
                    outBillName = Form.Ktype2.Text;
                }
            }
            else
            {
                // Finance bills end here without any lookup.
                if (VchTypeHelper.BillComFins(VchModel.VchType)) return;
                else if (VchTypeHelper.BillProduces(VchModel.VchType))
                {
                    if (CheckMutiKtype() && !CustomString.Empty(_data.GetValue<string>("ktypeid", string.Empty)))//启用多仓
                    {
                        outBillValue = _data.GetValue<string>("ktypeid", string.Empty);
                        outBillName = _data.GetValue<string>("kfullname", string.Empty);
                    }
                    else if (outBillGrid.Name == "Grid2")
                    {
                        outBillValue = Form.Ktype2.Value.ToString();
                        outBillName = Form.Ktype2.Text;
                    }
                    else
                    {
                        outBillValue = Form.Ktype.Value.ToString();
                        outBillName = Form.Ktype.Text;
                    }
                }
                else if (VchTypeHelper.ProduceVchtype(VchModel.VchType))
                {
                    if (CheckMutiKtype() && !CustomString.Empty(_data.GetValue<string>("ktypeid", string.Empty)))//启用多仓
                    {
                        outBillValue = _data.GetValue<string>("ktypeid", string.Empty);
                        outBillName = _data.GetValue<string>("kfullname", string.Empty);
                    }
                    else
                    {
                        outBillValue = Form.Ktype2.Value.ToString();
                        outBillName = Form.Ktype2.Text;
                    }
                }
                else if (outBillGrid.Name == "Grid2")
                {
                    outBillValue = Form.Ktype2.Value.ToString();
                    outBillName = Form.Ktype2.Text;
                }
                else
                {
                    outBillValue = Form.Ktype.Value.ToString();
                    outBillName = Form.Ktype.Text;
                }
            }
            // The lookup is asynchronous. The label is filled from the returned `@sumqty` inside
            // the callback, and the two-second timer is started there too.
            Service.GetDisGoos(outBillValue, _data.GetValue<string>("ptypeid"), returnObj =>
            {
                Form.DisArApAndGoods.Text = outBillName + "    虚拟库存:" + FormatData.FormatQty(returnObj.GetValue<decimal>("@sumqty"));
                Form.DisArApAndGoods.IsVisible = true;
                _timer.Interval = new TimeSpan(0, 0, 0, 2);
                _timer.Tick += TimerCall;
                _timer.Start();
            });
        }
        /// <summary>
        /// Handles the timer tick: it clears and hides the info label and stops the
        /// `DispatcherTimer` that raised the tick.
        /// </summary>
        private void TimerCall(object sender, EventArgs e)
        {
            Form.DisArApAndGoods.Text = string.Empty;
            Form.DisArApAndGoods.IsVisible = false;
            (sender as System.Windows.Threading.DispatcherTimer).Stop();
        }
        internal void DoDisArAp(object sender, EventArgs e)
        {
            // Receivable display is only offered for the listed finance and ration bill types, and
            // only when the `Btype` control is visible.
            if (!VchTypeHelper.CheckExists(VchModel.VchType, VchType.CWYSD_11, VchType.CWSKD_34, VchType.RATION_4, VchType.CWBXD_66
                    ,VchType.CWYFJ_142,VchType.CWSFJ_161,VchType.CWXJKT_180,VchType.CWYJTX_181)) return;
            if (!Form.Btype.IsVisible) return;
            // In edit mode the key-press flag is reset first, and then `UIUtils.CheckError` is
            // called with this same condition.
            if (GoodsBillState.BillOpenState == BillOpenState.Editing)
            {
                Form.IsKeyPressed.Value = false;
                UIUtils.CheckError(GoodsBillState.BillOpenState == BillOpenState.Editing, "对不起，修改单据不能使用该功能！");
            }
            // With no `Btype` chosen, focus moves to the `Btype` control and nothing is shown.
            if (CustomString.Empty(VchModel.BtypeID)) { Form.Btype.Focus(); return; }
            if (!LimitUtils.Limit(267, OperatorLimit.C, 0/*应收款查看*/)) return;
            // `DisArAp` fills the label in derived pages. The timer then hides the label two
            // seconds later.
            DisArAp();
            _timer.Interval = new TimeSpan(0, 0, 0, 2);
            _timer.Tick += TimerCall;
            _timer.Start();
        }
        /// <summary>
        /// Hook for derived pages to show receivables. In this class it does nothing.
        /// </summary>
        protected virtual void DisArAp() { }
        #endregion

        #region 方法/查询多单位
        /// <summary>
        /// Switches the row to the unit found by `ClientBillUtils.SwitchMultiUnit`, then hands the
        /// row to `UnitPriceChange` to reprice it. It stops early for rows without an item or unit
        /// name, for audited, completed or retail bills, and for items whose `ptypetype` is 1.
        /// </summary>
        public void GetUnitInfo(IHashObject _data, string type)
        {
            string ptypeid = _data.GetValue<string>("ptypeid", string.Empty);
            if (string.IsNullOrEmpty(ptypeid)) return;

            if (string.IsNullOrEmpty(_data.GetValue<string>("uname", string.Empty))) return;
            if (GoodsBillState.BillCurrentState == BillCurrentState.Audit ||
                GoodsBillState.BillCurrentState == BillCurrentState.Complete || VchModel.IsRetail) return;
            if (_data.GetValue<int>("ptypetype") == 1) return;

            var hasBtype = false;
            var ucode = 0;
            decimal urate = 0;
            decimal retailPrice = 0;

            // This start value only matters if the lookup succeeds, which replaces it. A failed
            // lookup returns before `ucode` is used.
            ucode = _data.GetValue<int>("unit", 0);

            #region ===>排除双单位结构改变的双录情况.根据主单位和辅助单位先查询多单位信息表
            
            // The lookup is given the row's item, unit, barcode, rate and prices. It returns a
            // `result` flag together with the new `ucode`, `urate` and `retailprice`.
            var inputData = new HashObject();
            inputData["ptypeid"] = _data.GetValue<string>("ptypeid", string.Empty);
            inputData["ucode"] = _data.GetValue<int>("unit", 0);
            inputData["uname"] = _data.GetValue<string>("uname", string.Empty);
            inputData["barcode"] = ClientBillUtils.GetUnitBaseInfo("barcode", ptypeid, _data.GetValue<int>("unit", 0));
            inputData["urate"] = _data.GetValue<decimal>("urate", 0);
            inputData["retailprice"] = _data.GetValue<decimal>("retailprice", 0);
            inputData["preprice1"] = _data.GetValue<decimal>("preprice1", 0);
            var valueData = ClientBillUtils.SwitchMultiUnit(inputData);
            hasBtype = valueData.GetValue<bool>("result", false);
            if (hasBtype)
            {
                ucode = valueData.GetValue<int>("ucode", 0);
                urate = valueData.GetValue<decimal>("urate", 0);

                // Only retail bill types take the returned retail price. For other types
                // `retailPrice` stays 0 and is written to the row as 0.
                if (VchTypeHelper.RetailVchtypes(VchModel.VchType))//零售类单据
                    retailPrice = valueData.GetValue<decimal>("retailprice", 0);
            }
            if(!hasBtype)
                return;                            
            #endregion
            
            // A unit rate of zero or less means no usable unit relation. The row is left
            // unchanged.
            if (urate <= 0)
            {
                GraspMessageBox.Show("所选的商品辅助单位不存在或单位关系为0,请重新选择！", () => { });
                return;
            }
            // Order matters: the retail price is set first, then the unit code, then a barcode for
            // that unit and location. The mixed-quantity fields are reset last, and only then does
            // repricing run.
            ClientBillUtils.SetRowComput(_data, "retailprice", retailPrice);
            ClientBillUtils.SetUcodeValue(_data, ucode, true);
            _data["ubarcode"] = BillService.GetBarcodeUnitOne(_data.GetValue<string>("ptypeid", string.Empty),
                                                              ucode,
                                                              _data.GetValue<string>("kwtypeid", string.Empty));

            ClientBillUtils.SetMixQty(_data, "", 0, 0, 0);
            UnitPriceChange(_data, valueData);
        }

        /// <summary>
        /// Reprices a row after a unit change and writes it to the selected row of the current
        /// grid. If the result is too large, the old price is restored and the method returns
        /// before the grid write.
        /// </summary>
        public virtual void UnitPriceChange(IHashObject _data, IHashObject unitData)
        {
            // A deep copy is taken before any change so the previous price can be restored if the
            // new amount is too large.
            var dataBack = _data.Clone(true);
            // Rows in state 1 or 3 keep their price. All other rows get a new track price and cost
            // price.
            if (ClientBillUtils.BillStateToInt(_data) != 1 && ClientBillUtils.BillStateToInt(_data) != 3)
            {
                _data["RCal"] = true;
                GetOneTrackPrice(_data);
                GetBillCostPrice(_data);
            }
            SetCellState(_data);

            // The result counts as too large if an earlier step left a `金额数据超大！`-style message in
            // `maxerrorvalue`, or if |qty × price| exceeds 1e9.
            if (_data.GetValue<string>("maxerrorvalue", "").Contains("金额数据超大！") || Math.Abs(_data.GetValue<decimal>("qty", 0) * _data.GetValue<decimal>("price", 0)) > 1000000000)
            {
                string custnum = _data.GetValue<string>("maxerrorvalue", "");
                // The column name is the text before `数据超大！`. For example, `金额数据超大！` gives `金额`.
                // An empty message defaults to `金额`.
                custnum = CustomString.Empty(custnum) ? "金额" : custnum.Substring(0, custnum.IndexOf("数据超大！"));
                _data["price"] = dataBack.GetValue<decimal>("price");
                GraspMessageBox.Show("运算结果" + custnum + "列超过允许的值，系统将自动还原为修改前的值！");
                return;
            }
            // The qty-based recompute is skipped only for `DCBSD_146` and `DCFSD_145` in the
            // "Grid" grid, which keeps their amounts as they are.
            if (!(VchModel.VchType == VchType.DCBSD_146 || VchModel.VchType == VchType.DCFSD_145) || GoodsBillState.SelectGridName != "Grid")
            {//标准 调拨不清空金额类数值
                _data = ClientBillUtils.RowComput(_data, "qty");
            }
            // For `LSHH_154`, an edit in "Grid2" sets the `noCalcFlag` page parameter to false.
            if (VchModel.VchType == VchType.LSHH_154 && GoodsBillState.SelectGridName == "Grid2")
                PageParams["noCalcFlag"] = false;

            Form.FindControl<XWGrid>(GoodsBillState.SelectGridName).ModifySelectedRowData(_data);
        }
        #endregion

        /// <summary>
        /// Rows in state 1 or 3 set the grid-click flag. All other states leave it unchanged.
        /// </summary>
        public override void SetCellState(IHashObject data)
        {
            var billState = ClientBillUtils.BillStateToInt(data);
            switch (billState)
            {
                case 1: //对于已审核或已完成状态下的单据，不允许默认单元格自动设置为可编辑
                case 3: //智能处理状态下的单据，不允许默认单元格自动设置为可编辑                            
                    GoodsBill.isGridClickCell = true;
                    break;
            }
        }
    }
}

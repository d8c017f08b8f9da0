/*
 * Handles a goods bill page's grid interactions: unit changes on double-click, detail-code and
 * serial-number views, member-card entry, barcode entry, merging of scanned items, barcode
 * printing and setup, and merging of duplicate goods rows. Most handlers first check the bill's
 * VchType, its open or current state and SysData.TraDevVersion. They then hand the row or grid to
 * BillColumn, TradeversionManager, ClientBillUtils or a modal action. A scanned record flows from
 * BarCodeCombine either into AfterPtypeSelectorToRowData as a new row or, for a duplicate, into
 * BarCodeCombinQty, which caps and recomputes the row. DoPtypeMerger picks an "S" or "I" mode per
 * grid, and PtypeMergerGrid queues the merge on the grid's dispatcher.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using System;
using System.Collections;
using Simplejson = Newtonsoft.Json;
using System.Windows;
using System.Collections.Generic;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 货品类票据，使用winterPanel方式展现的票据基类。
    /// </summary>
    /// <typeparam name="S"></typeparam>
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {
        /// <summary>
        /// 表格双击转换单位时触发业务处理逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChangeUnit(object sender, EventArgs e)
        {
            // Bill types in this list never allow a unit change from the grid; CheckExists makes
            // the handler return before any focus is moved.
            VchType[] noUnitChangeVchTypes = { VchType.DISPATCH, VchType.DISPATCH_UNUSUAL, VchType.FHRETURNPAPER, VchType.ADJSWITCH, VchType.GATHERING, VchType.PAYMENT, VchType.ADJPAPER };

            if (VchTypeHelper.CheckExists(this.VchModel.VchType, noUnitChangeVchTypes))
            {
                return;
            }

            // The grid is looked up by the name in GoodsBillState.SelectGridName, so the handler
            // acts on the grid last selected, not on the sender. The double-clicked column is kept
            // so focus can be given back to it on early exits.
            var grid = Form.FindControl<XWGrid>(GoodsBillState.SelectGridName);
            var DoubleClickColum = grid.FocusedColumn;
            //转换单位后默认焦点在单位栏.
            var unameColumn = grid.FindColumn("uname");
            // Focus moves before the row is read; the early returns below that call
            // DoubleClickColum.Focus put it back.
            unameColumn.Focus();
            //重新获取当前行的数据.
            var rowData = grid.SelectedRowData;
            //翻页时还没有焦点. 
            if (rowData == null)
            {
                // With no selected row, focus is handed back from uname to the double-clicked
                // column before leaving.
                DoubleClickColum.Focus();
                return;
            }

            // For item bills a row whose typestate is 1 keeps its unit; this return leaves focus
            // on the unit column.
            if (VchTypeHelper.IsItemBill(this.VchModel.VchType) && rowData.GetValue<int>("typestate") == 1)
            {
                return;
            }

            //是否是不能修改出入单位单据类型 ,出库通知单修改了需要对应在行的单据号也要清空，在程序上控制不让修改
            bool bCanModify = true;
            // bCanModify is false only for the grid named Grid on an EXPORTPAPER bill. It is read
            // only by the serial-number check below.
            if (grid.Name == "Grid" && this.VchModel.VchType == VchType.EXPORTPAPER)
            {
                bCanModify = false;
            }

            //修改出入单位要选单号的单据类型,不能够更改单位
            if (SysData.TraDevVersion == 3 && rowData.GetValue<string>("snmancode") == "1" && !VchTypeHelper.SnNoUnitChangeVchTypes(this.VchModel.VchType))
            {
                // Under TraDevVersion 3, a row with snmancode "1" on a bill type outside
                // SnNoUnitChangeVchTypes is refused only while bCanModify is true. For example,
                // the Grid of an EXPORTPAPER bill skips this refusal and goes on to the clothing
                // check.
                if (bCanModify)
                {
                    DoubleClickColum.Focus();
                    return;
                }

            }

            // TradeversionManager decides from the grid, the bill type and the row's pgmancode
            // whether the unit may change; a refusal returns focus to the double-clicked column.
            if (!TradeversionManager.IsCanUseUnitForCloth(GoodsBillState.SelectGridName, this.VchModel.VchType
                , rowData.GetValue<int>("pgmancode")))
            {
                DoubleClickColum.Focus();
                return;
            }

            //复制一行用于弹出菜单时的比较.
            var cloneObj = rowData.Clone(noClone: true);

            // GetUnitInfo works on the clone with mode "C", leaving the grid row untouched as the
            // reference value.
            GetUnitInfo(cloneObj, "C");

            //生产入库,明细行双击设置单位后用户修改计量类型后要重新计量.
            if (this.VchModel.VchType == VchType.FINREC && grid.Name == "Grid")
            {
                // The FINREC detail grid stores the row's current qty and unit on the clone as
                // oldqty and oldunit before ComBomQty runs, so the previous values stay available
                // next to the new unit.
                cloneObj["oldqty"] = rowData.GetValue<decimal>("qty");
                cloneObj["oldunit"] = rowData.GetValue<int>("unit");
                this.ComBomQty(cloneObj);
            }

            if (VchTypeHelper.IsItemBill(this.VchModel.VchType))
            {
                // Item bills then recalculate the goods detail from the clone, passing null as the
                // second argument.
                this.CalPtypeDetail(cloneObj,null);
            }
        
            // Focus ends on the double-clicked column even though uname was focused earlier.
            DoubleClickColum.Focus();


        }

        /// <summary>
        ///  关闭自动换单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoNutilUnit(object sender, EventArgs e)
        {
            //发票不能双击
            if(VchTypeHelper.InvoiceBillVchtypes(this.VchModel.VchType))
            {
                return;
            }

            // The second grid of a FINREC bill takes no qty double-click action.
            if (this.VchModel.VchType == VchType.FINREC && GoodsBillState.SelectGridName == "Grid2")
            {
                return;
            }

            // Form.Grid is always passed to BillColumn, whatever control raised the event.
            BillColumn.DoQtyDoubleClick(this.Form.Grid, e);

        }

        //查看明细码.
        internal void DoViewMxm(object sender, EventArgs e)
        {
            // The view is chosen from the bill type, the sender grid's name and the action's
            // cmode: "I" opens the plain detail-code view, and any other mode opens the managed
            // view.
            string cmode = TradeversionManager.GetPgCMode(this.VchModel.VchType, (sender as GraspControls.GraspGrid).Name, Action.cmode);
            if (cmode == "I")
            {
                BillColumn.DoDetailCodeDoubleClick(sender, e);
            }
            else
            {
                BillColumn.DoDetailCodeMangeDoubleClick(sender, e);
            }
        }

        //查看序列号
        internal void DoViewSn(object sender, EventArgs e)
        {
            // As with the qty handler, the serial-number view always uses Form.Grid rather than
            // the sender.
            BillColumn.DoSNCodeDoubleClick(this.Form.Grid, e);
            return;
        }

        //增加会员卡的处理
        internal void DoVipCard(object sender, EventArgs e)
        {
            // No card can be swiped on a bill opened in the Modify or AddFromJHAndModify state.
            if (this.GoodsBillState.BillOpenState == BillOpenState.Modify
                || this.GoodsBillState.BillOpenState == BillOpenState.AddFromJHAndModify)
            {
                return;
            }

            if (this.GoodsBill.BillType != BillType.Normal)
            {
                // IsKeyPressed is reset to false before the error is raised for bills that are not
                // of the Normal type.
                this.Form.IsKeyPressed.Value = false;
                UIUtils.CheckError(true, "您当前的票据类型为收据或税票，不能使用会员卡！");

            }

            bool hasGridData;
            bool hasGridIdInGrid;
            bool bConfigDiscount;

            // The grid conditions are captured now, before the prompt opens, and the callback
            // below passes this snapshot on to the selection action.
            GetVipCondition(out hasGridData, out hasGridIdInGrid, out bConfigDiscount);

            // The stored-value check runs only when a card ID is already shown on the form, that
            // is, when a card is swiped again.
            if (!CustomString.Empty(CarpaClient.FormatData.ObjToString(Form.lblVipCardID.Value)))
            {
                //如果会员储值账户已设置非零结算金额，则会员卡号不能进行修改
                decimal iValue = 0;
                // With the multi-account setting, the first MultAccount entry with the fixed
                // account id supplies the amount. Otherwise GatherTotal is used when the single
                // Atype value is that same id. Any other account leaves iValue at 0, and the swipe
                // is allowed.
                if (this.Form.Atype.Text == "现金银行多账户")
                {
                    foreach (IHashObject item in (Form.MultAccount.Value as IList))
                    {
                        if (item.GetValue<string>("atypeid", String.Empty) == "0000200006")
                        {
                            iValue = CarpaClient.FormatData.GetHashObject<decimal>(item, "total", 0);
                            break;
                        }
                    }
                }
                else if (Convert.ToString(Form.Atype.Value) == "0000200006")
                {
                    iValue = CarpaClient.FormatData.ObjToDecimal(Form.GatherTotal.Value);
                }

                // Any non-zero amount, positive or negative, blocks the new swipe.
                if (iValue != 0)
                {

                    UIUtils.CheckError(true, "“会员储值”科目上有结算金额，不能重新刷卡！");

                }
            }
            // The prompt works through a callback: everything after the user answers runs there,
            // with either the typed text or a marker string.
            GraspMessageBox.Prompt("会员卡录入",
                                    "请输入会员卡号，持卡人名称或电话",
                                     string.Empty,
                                    (szCard) =>
                                    {
                                        // The text "false" ends the callback with no lookup.
                                        if (szCard == "false")
                                        {
                                            return;
                                        }


                                        // These three flags reach VipCardSelectAction through
                                        // FormParams, so the action sees the conditions as they
                                        // were when the prompt opened.
                                        IHashObject parameter = new HashObject();
                                        parameter["hasGridData"] = hasGridData;
                                        parameter["hasGridIdInGrid"] = hasGridIdInGrid;
                                        parameter["bConfigDiscount"] = bConfigDiscount;

                                        VipCardSelectAction action = new VipCardSelectAction();
                                        action.TargetForm = this.Form;
                                        action.FormParams = parameter;
                                        action.PageParams["vchtype"] = this.VchModel.VchType;
                                        action.PageParams["btypeid"] = this.VchModel.BtypeID;
                                        // The marker "ok_null" becomes an empty search text, both
                                        // here and in the GetVipCard call.
                                        action.PageParams["vipcardselect"] = (szCard == "ok_null" ? string.Empty : szCard);

                                        BillService.GetVipCard(szCard == "ok_null" ? string.Empty : szCard,
                                                               false,
                                                                (list) =>
                                                                {
                                                                    // Exactly one matching card is applied directly
                                                                    // without a dialog; zero or several matches open the
                                                                    // selection dialog modally.
                                                                    if (list.Count == 1)
                                                                    {
                                                                        action.SetVipData(list[0] as IHashObject, false);
                                                                    }
                                                                    else
                                                                    {
                                                                        action.ExecuteModal();
                                                                    }

                                                                });
                                    },
                                    true,
                                    default(CharsKind));
           
        }

        /// <summary>
        /// 获取卡的使用条件，用于回调函数时做验证
        /// </summary>
        private void GetVipCondition(out bool hasGridData, out bool hasGridIdInGrid, out bool bConfigDiscount)
        {
            hasGridData = false;
            hasGridIdInGrid = false;
            // SaveData is read once; hasGridData is true whenever it returns at least one row.
            IList data = Form.Grid.SaveData();
            hasGridData = data.Count > 0;
            string  sgVipCardID ;
            foreach (IHashObject item in data)
            {
                sgVipCardID = item.GetValue<string>("vipcardid", String.Empty);
                // A row counts as carrying a card only when vipcardid is neither empty nor "0";
                // the first such row ends the scan.
                if (!CustomString.Empty(sgVipCardID) && sgVipCardID != "0")
                {
                    hasGridIdInGrid = true;
                    break;
                }
            }
            // bConfigDiscount reflects whether the discount column of Form.Grid is visible.
            bConfigDiscount = ClientBillUtils.GirdColumnIsVisible(Form.Grid, "discount");

        }

        //条码录入.
        public override void DoBarCodeEntry()
        {
            // The parameterless override goes through the event handler, with the form's
            // BarCodeEntry control as sender.
            this.DoBarCodeEntry(Form.BarCodeEntry, new EventArgs());
        }

        //条码录入.
        internal void DoBarCodeEntry(object sender, EventArgs e)
        {
            // Bills being viewed or locked take no barcode input.
            if (GoodsBillState.BillCurrentState == BillCurrentState.View ||
                GoodsBillState.BillCurrentState == BillCurrentState.BillLock)
            {
                return;
            }

            //判断有订单执行首先,不让录入条码.
            if (CarpaClient.SysCon.SysBuyDDOrder && VchTypeHelper.BuyDDOrderVchtypes(this.VchModel.VchType)
                || CarpaClient.SysCon.SysSaleDDOrder && VchTypeHelper.SaleDDOrderVchtypes(this.VchModel.VchType))
            {
                // Scanning is refused when purchase or sale order execution is configured for this
                // bill type; only the message is shown.
                GraspMessageBox.Show("只能调订单执行");
                return;
            }

            // For FINREC, barcode entry is refused on the grid named Grid. It returns silently
            // when Form.Grid has no selected row or the selected row is empty.
            if (this.VchModel.VchType == VchType.FINREC)
            {
                if (GoodsBillState.SelectGridName == "Grid")
                {
                    GraspMessageBox.Show("该表格不支持条码录入！");
                    return;
                }

                if (Form.Grid.SelectedRowData == null || Form.Grid.SelectedRowData.Count == 0)
                {
                    return;
                }
            }

            BarCodeEntryAction action = new BarCodeEntryAction();

            action.baseAction = this.Action;
            // Warehouse ids are passed only when the warehouse box shows text; an empty Text gives
            // an empty string even if Value is set.
            action.PageParams["ktypeid"] = CustomString.Empty(Form.Ktype.Text) ? string.Empty
                                                                : Convert.ToString(this.Form.Ktype.Value);
            action.PageParams["ktypeid2"] = CustomString.Empty(Form.Ktype2.Text) ? string.Empty
                                                                 : Convert.ToString(this.Form.Ktype2.Value);

            // Mdtype.Value is passed as is, without the empty-text check used for the warehouses.
            action.PageParams["mdtypeid"] = this.Form.Mdtype.Value;

            action.PageParams["billtype"] = this.VchModel.BillType;
            action.PageParams["vchtype"] = this.VchModel.VchType;

            action.ExecuteModal();

        }

        /// <summary>
        /// Merges one scanned goods record into the grid: a new row when no duplicate exists, or
        /// otherwise an increase in the duplicate's qty.
        /// </summary>
        public override void BarCodeCombine(IHashObject obj, DataGrid grid)
        {
            //商品单据添加条码
            IList saveData = grid.SaveData();

            // The scanned qty is captured before obj is passed on, and this captured value is what
            // the merge path adds to the existing row.
            var barCodeQty = obj.GetValue<decimal>("qty");
            ClientBillUtils.CheckVchtypeBarCodeCombine(obj, GoodsBill.BillType, this.VchModel.VchType,
                                                    this.VchModel.KtypeID, this.VchModel.KtypeID2
                                                    , GoodsBillState.SelectGridName);

            // Records with bi 0 look for a duplicate with GetDupRow, which also receives the bill
            // type and VchType; other bi values use zhangwaiGetDupRow with only obj and the saved
            // rows.
            IHashObject newRowData = obj.GetValue<int>("bi") == 0 ?
                                    ClientBillUtils.GetDupRow(obj, saveData, GoodsBill.BillType, this.VchModel.VchType)
                                    : ClientBillUtils.zhangwaiGetDupRow(obj, saveData);
            // An empty result means no matching row, so obj becomes a new row.
            if (newRowData.Count == 0)//行数据为空 则添加一行
            {
                var checkList = new HashObjectList();

                //保存时再检查业务数据,如果不是修改数量的,则需要把数量置空处理
                switch (SysData.TraDevVersion)
                {
                    // TraDevVersion 2: with cmode "S", any non-zero pgmancode clears qty; with any
                    // other mode only pgmancode 1 does. For example, pgmancode 2 under cmode "I"
                    // keeps the scanned qty.
                    case 2:
                        string cmode = TradeversionManager.GetPgCMode(this.VchModel.VchType, grid.Name, Action.cmode);
                        if (cmode == "S")
                        {
                            if (obj.GetValue<int>("pgmancode", 0) != 0)
                            {
                                obj["qty"] = 0;
                            }
                        }
                        else
                        {
                            if (obj.GetValue<int>("pgmancode", 0) == 1)
                            {
                                obj["qty"] = 0;
                            }
                        }

                        break;
                    case 3:
                        //保存时判断为单序列号管理时,不许修改序列号明细行.
                        if (obj.GetValue<int>("snmancode", 0) != 0)
                        {
                            // TraDevVersion 3: any row with a non-zero snmancode starts with qty
                            // 0.
                            obj["qty"] = 0;
                        }

                        break;
                }

                // newtmp is set to true on every new row added through this path.
                obj["newtmp"] = true;

                if (SysData.TraDevVersion == 3)
                {
                    //做一个标识,不走序列号逻辑.

                    obj["BarCodeCombine"] = true;
                }
                // The single record goes through the same handling as goods picked from the
                // selector, wrapped in a one-item list.
                checkList.Add(obj);

                AfterPtypeSelectorToRowData(grid, checkList);
            }
            else
            {
                // The merge is queued on the form's dispatcher, so it runs after this method
                // returns. rowIndex comes from the __rowIndex value of the duplicate found above.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    var rowIndex = newRowData.GetValue<int>("__rowIndex");
                    grid.SetSelectedRowIndex(rowIndex, false);

                    // The live grid row is read again by index instead of using the duplicate
                    // record, and iscombin is set on it.
                    IHashObject selectRowData = grid.GetRowData(rowIndex);
                    //已经包含该行数据,此处需要刷新表格,由于重复它不能修改数据
                    selectRowData["iscombin"] = true;    //是合并数据

                    BillLoopRunner billRunner = new BillLoopRunner();
                    //增加条码录入物资也可以录入多序列号
                    if (selectRowData.GetValue<int>("snmancode") != 0 && SysData.TraDevVersion == 3 && VchTypeHelper.SNInPutVchtypes(this.VchModel.VchType))
                    {
                        // Serial-managed rows under TraDevVersion 3 on SN input bill types open
                        // the serial-number window instead of adding qty. The exception is the
                        // Grid of an EXPORTPAPER bill, which falls through to the checks below.
                        if (!(grid.Name == "Grid" && this.VchModel.VchType == VchType.EXPORTPAPER))
                        {
                            billRunner.PopUpSnCodeWindow(grid, selectRowData, this.VchModel.VchType, rowIndex, null, true);
                            return;
                        }

                    }

                    //修改商品行的数量以及单据的计算结果
                    if (selectRowData.GetValue<int>("pgmancode") != 0 && SysData.TraDevVersion == 2
                        && TradeversionManager.PGShowMxmByBarCode(this.VchModel.VchType, grid.Name,
                                                selectRowData, this.Action.cmode))
                    {
                        // Under TraDevVersion 2, a row with non-zero pgmancode opens the
                        // detail-code window when PGShowMxmByBarCode allows it for this bill,
                        // grid, row and cmode; qty is not changed here.
                        billRunner.PopUpMxmWindow(grid, selectRowData, this.VchModel.VchType, rowIndex, null, true);
                        return;
                    }
                    else
                    {
                        // Otherwise the scanned qty is added through BarCodeCombinQty before the
                        // row is written back.
                        BarCodeCombinQty(selectRowData, barCodeQty, this.VchModel.VchType, grid);
                        //生产入库,当添加相同数据的时候,表格会修改数量,所以会触发数量修改触发用量计算,但是此时条码
                        //热点还没有赋值,所以无法计算成功
                        if (this.VchModel.VchType == VchType.FINREC)
                        {
                            // The flag is reset before the row is written back, not after.
                            this.PageParams["noCalcFlag"] = false;
                        }

                        // If BarCodeCombinQty rejected the amount, the row is written back with
                        // its old qty and only the iscombin flag changed.
                        grid.ModifySelectedRowData(selectRowData);
                    }

                });
            }

        }

        /// <summary>
        /// 合并条码
        /// </summary>
        public override void BarCodeCombinQty(IHashObject selectRowData, decimal barCodeQty, VchType vchType, DataGrid grid)
        {
            // The new qty is the old qty plus the scanned qty, capped at 1,000,000,000; for
            // example, 999,999,999.5 plus 1 becomes 1,000,000,000.
            var tmpQty = selectRowData.GetValue<decimal>("qty") + barCodeQty > 1000000000m
                                     ? 1000000000m : selectRowData.GetValue<decimal>("qty") + barCodeQty; //不管原来数量为多少都是加一.

            // The amount check uses the capped qty: with price 20 and qty 60,000,000, the product
            // 1,200,000,000 exceeds the limit, so the row keeps its qty.
            if (Math.Abs(selectRowData.GetValue<decimal>("price") * tmpQty) > 1000000000m)
            {
                grid.Focus();

                // An open barcode-entry popup is closed before the message, and the callback
                // reopens barcode entry once the message box closes.
                Form oWindow = PageManager.FindPopupForm("Other/BarCodeEntry.gaml");
                if (oWindow != null)
                {
                    oWindow.Close();
                }

                var fun = new MessageBoxShowClosedHandler(() =>
                {
                    this.DoBarCodeEntry(Form.BarCodeEntry, new System.EventArgs());
                });

                GraspMessageBox.Show("运算结果金额列超出允许的值，系统将自动还原为修改前的值!", fun);

                return;
            }

            // qty is written only after both limits pass; RowComput then recalculates the row's
            // dependent columns from qty.
            selectRowData["qty"] = tmpQty;
            ClientBillUtils.RowComput(selectRowData, "qty");
            //仓储类调拨/借出/生产投料
            if (VchTypeHelper.BillChanges(vchType)
                    || VchTypeHelper.BillLends(vchType)
                    || VchTypeHelper.BillProduces(vchType))
            {
                //取物资成本价　qty发生改变时需要重新获取物资的单位成本价
                //qty发生改变时需要重新获取物资的单位成本价
                selectRowData["databind_ptyecons"] = 1;
                // For change, lend and produce bills, databind_ptyecons is 1 only while
                // GetBillCostPrice runs and is reset to 0 afterwards. The row is then computed
                // again with the new cost price.
                this.GetBillCostPrice(selectRowData);
                selectRowData["databind_ptyecons"] = 0;
                ClientBillUtils.RowComput(selectRowData, "qty");
            }


        }

        //预览打印.
        public override void ShowBatchPostBill(IHashObject data, BillOpenState billOpenState)
        {
            // The billOpenState argument is not used; the bill is always shown in ReadState with
            // the action's BathPageAction.
            ShowBillHelper.ShowBill(data, BillOpenState.ReadState, Action.BathPageAction);
        }

        //条码打印.
        internal void DoBarCodePrint(object sender, EventArgs e)
        {
            // ADJSWITCH bills always print from the second grid.
            if (this.VchModel.VchType == VchType.ADJSWITCH)
            {
                GoodsBillRunner.BarCodePrint(this.Form.Grid2);
                return;
            }
            // When the second grid is visible, the user picks a grid in GridSelectAction. Index 0
            // means Form.Grid and any other index means Form.Grid2, and the action is passed on to
            // the runner.
            if (Form.Grid2.IsVisible)
            {
                GridSelectAction action = new GridSelectAction();
                action.baseAction = Action;
                action.ExecuteModal();

                action.Form.Ok += ((sender1, e1) =>
                {
                    int index = action.Form.gridSelect.SelectedIndex;
                    XWGrid grid = index == 0 ? this.Form.Grid : this.Form.Grid2;
                    GoodsBillRunner.BarCodePrint(grid, action);
                });
            }
            else
            {
                // With only one grid visible, Form.Grid is used without a dialog.
                GoodsBillRunner.BarCodePrint(Form.Grid);
            }

        }

        //条码设置.
        internal void DoBarCodeSetting(object sender, EventArgs e)
        {
            // Grid choice follows barcode printing: ADJSWITCH uses Form.Grid2, a visible second
            // grid lets the user choose, and otherwise Form.Grid is used.
            if (this.VchModel.VchType == VchType.ADJSWITCH)
            {
                GoodsBillRunner.BarCodeSetting(this.Form.Grid2);
                return;
            }
            if (Form.Grid2.IsVisible)
            {
                GridSelectAction action = new GridSelectAction();
                action.baseAction = Action;
                action.ExecuteModal();

                action.Form.Ok += ((sender1, e1) =>
                {
                    int index = action.Form.gridSelect.SelectedIndex;
                    XWGrid grid = index == 0 ? this.Form.Grid : this.Form.Grid2;
                    GoodsBillRunner.BarCodeSetting(grid, action);
                });
            }
            else
            {
                GoodsBillRunner.BarCodeSetting(Form.Grid);
            }
        }

        /// <summary>
        /// Picks a merge mode per grid from the bill type and calls PtypeMergerGrid; each call only
        /// queues work on the grid's dispatcher.
        /// </summary>
        internal void DoPtypeMerger(object sender, EventArgs e)
        {
            // Bills being viewed or locked are left unmerged.
            if (GoodsBillState.BillCurrentState == BillCurrentState.View ||
                GoodsBillState.BillCurrentState == BillCurrentState.BillLock)
            {
                return;
            }

            //判断有订单执行首先,不让合并.
            if (CarpaClient.SysCon.SysBuyDDOrder && VchTypeHelper.BuyDDOrderVchtypes(this.VchModel.VchType)
             || CarpaClient.SysCon.SysSaleDDOrder && VchTypeHelper.SaleDDOrderVchtypes(this.VchModel.VchType))
            {
                // Merging is refused through CheckError when order execution is configured for
                // this bill type.
                UIUtils.CheckError(true, "配置了【单据调取订单执行】，不能合并！");

            }

            // indef starts as "S", and each check below may overwrite it, so a later matching
            // category wins over an earlier one.
            string indef = "S";
            //行政管理类
            if (VchTypeHelper.BillApplys(this.VchModel.VchType)
                || VchTypeHelper.BillBuys(this.VchModel.VchType)
                || VchTypeHelper.BillComFins(this.VchModel.VchType)
                    || VchTypeHelper.BillProdFins(this.VchModel.VchType))
            {
                indef = "I";
            }

            if (VchTypeHelper.BillChanges(this.VchModel.VchType))
            {
                // Among change bills, only INSTOCK, INSTOCK_UNUSUAL and ADJENTRY switch to "I".
                if (VchTypeHelper.CheckExists(this.VchModel.VchType, new VchType[] { VchType.INSTOCK, VchType.INSTOCK_UNUSUAL, VchType.ADJENTRY }))
                {
                    indef = "I";
                }
            }

            //行政管理类
            if (VchTypeHelper.BillComOths(this.VchModel.VchType)
                && this.VchModel.VchType == VchType.DEPTFEECOLLECTION)
            {
                // Among the other administration types, only DEPTFEECOLLECTION switches to "I".
                indef = "I";
            }

            //借出类
            if (VchTypeHelper.BillLends(this.VchModel.VchType))
            {
                // Lend bills with job selection, and ADJPL, keep "S"; other lend bills use "I".
                // Form.Grid is merged right away with this value. The general block below also
                // runs for lend bills that are neither produce nor switch bills.
                if (VchTypeHelper.SelectJobVchtypes(this.VchModel.VchType)
                        || this.VchModel.VchType == VchType.ADJPL)
                {
                    indef = "S";
                }
                else
                {
                    indef = "I";
                }

                PtypeMergerGrid(Form.Grid, indef);
            }

            //订货类
            if (VchTypeHelper.BillOrders(this.VchModel.VchType)
                && !VchTypeHelper.SelectJobVchtypes(this.VchModel.VchType))
            {
                // Order bills without job selection use "I", and so do ADJBOM, ration bills and
                // sales bills without job selection.
                indef = "I";
            }

            //生产抽料
            if (VchTypeHelper.BillProdDraws(this.VchModel.VchType)
                && this.VchModel.VchType == VchType.ADJBOM)
            {
                indef = "I";
            }

            //供应类
            if (VchTypeHelper.BillRations(this.VchModel.VchType)
                && !VchTypeHelper.SelectJobVchtypes(this.VchModel.VchType))
            {
                indef = "I";
            }

            //销售类.
            if (VchTypeHelper.BillSales(this.VchModel.VchType)
                && !VchTypeHelper.SelectJobVchtypes(this.VchModel.VchType))
            {
                indef = "I";
            }

            // Bills that are neither produce nor switch bills merge Form.Grid with the final
            // indef; EXPORTPAPER also merges Form.Grid2 with the same mode.
            if (!VchTypeHelper.BillProduces(this.VchModel.VchType)
                && !VchTypeHelper.BillSwitchs(this.VchModel.VchType))
            {
                PtypeMergerGrid(Form.Grid, indef);

                if (this.VchModel.VchType == VchType.EXPORTPAPER)
                {
                    PtypeMergerGrid(Form.Grid2, indef);
                }
            }

            // Produce bills use fixed modes: "S" for Form.Grid and "I" for Form.Grid2.
            if (VchTypeHelper.BillProduces(this.VchModel.VchType))
            {
                PtypeMergerGrid(Form.Grid, "S");
                PtypeMergerGrid(Form.Grid2, "I");
            }

            //转库库存转库
            if (VchTypeHelper.BillSwitchs(this.VchModel.VchType))
            {
                // Switch bills: PRESWITCH merges Form.Grid with "I" and the others with "S";
                // SWITCH merges Form.Grid2 with "I" and the others with "S".
                if (this.VchModel.VchType == VchType.PRESWITCH)
                {
                    indef = "I";
                }
                else
                {
                    indef = "S";
                }

                PtypeMergerGrid(Form.Grid, indef);

                if (this.VchModel.VchType == VchType.SWITCH)
                {
                    indef = "I";
                }
                else
                {
                    indef = "S";
                }

                PtypeMergerGrid(Form.Grid2, indef);
            }
        }
        /// <summary>
        /// Indef = 'S' 相同货品,相同批号进项数量累加，不相同则添加到下一行
        ///Indef = 'I' 按货品汇总至相同货品并生成赠品行、相同货品不同批次的进项数量累加、不同的货品程序自动生成。
        ///存在库存的物资应只显示其具备的批次，已经库存表为基础，生成批次。
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="Indef"></param>
        public override void PtypeMergerGrid(XWGrid grid, string Indef)
        {
            // All work is queued on the grid's dispatcher and runs later, so callers see the grid
            // unchanged when this returns. Successive calls run in the order they were queued.
            grid.Dispatcher.BeginInvoke(() =>
            {
                // Rows are scanned from the end so that a deletion does not shift rows still to be
                // checked. For four rows with qty 0 at indexes 1 and 3, index 3 is removed first,
                // and index 1 still points at the right row.
                for (int i = grid.Count - 1; i >= 0; i--) //数量为0的行删除
                {
                    if (grid.GetValue<decimal>(i, "qty") == 0)
                    {
                        grid.DeleteRow(i);
                        
                    }
                }
                // data is read after the deletions, so zero-qty rows never reach grouping.
                IList data = grid.Data;
                if (Indef == "S")
                {
                    // With zero or one row left, "S" mode leaves the grid as it is after the
                    // deletions.
                    if (data.Count > 1)
                    {
                        HashObjectList ptypeData = new HashObjectList();

                        foreach (IHashObject item in data)
                        {
                            // Grouping runs over clones, so the sum callback changes copies rather
                            // than the objects in grid.Data.
                            ptypeData.Add((IHashObject)item.Clone(null));
                        }

                        // The "S" key includes batchno and valdate, so rows of the same item with
                        // different batches or expiry dates stay separate; qty, total and
                        // taxtotal are all summed.
                        IHashObjectList data1 = Divisors.Common.GroupCalcOne(ptypeData,
                                                                              item => item.GetValue<string>("ptypeid") + item.GetValue<string>("batchno") + item.GetValue<string>("valdate") + item.GetValue<string>("mixcode") + item.GetValue<string>("fileno") + item.GetValue<string>("fileno2") + item.GetValue<string>("remark") + item.GetValue<string>("price") + item.GetValue<int>("warehouse")
                                                                              + item.GetValue<int>("unit") + item.GetValue<int>("taxmode") + item.GetValue<string>("zfj2") + item.GetValue<string>("zfj3") + item.GetValue<string>("zfj4") + item.GetValue<string>("zfj5") + item.GetValue<string>("zfj6") + item.GetValue<string>("zfj7") + item.GetValue<string>("zfj8") + item.GetValue<string>("zfj9")
                                                                              + item.GetValue<string>("zfj10") + item.GetValue<string>("zfj11") + item.GetValue<string>("zfj12") + item.GetValue<string>("zfj13") + item.GetValue<string>("zfj14") + item.GetValue<string>("zfj15") + item.GetValue<string>("zfj16") + item.GetValue<string>("zfj17") + item.GetValue<string>("zfj18") + item.GetValue<string>("zfj19") + item.GetValue<string>("zfj20"),
                                                                              hash => hash.GetValue<string>("ptypeid"),
                                                                              (tag, DataParent) =>
                                                                              {
                                                                                  // Example: two rows with equal keys, with qty 2 and
                                                                                  // 3 and total 20 and 30, give a combined row with
                                                                                  // qty 5 and total 50.
                                                                                  tag.SetValue("qty", tag.GetValue<decimal>("qty") + DataParent.GetValue<decimal>("qty"));
                                                                                  tag.SetValue("total", tag.GetValue<decimal>("total") + DataParent.GetValue<decimal>("total"));
                                                                                  tag.SetValue("taxtotal", tag.GetValue<decimal>("taxtotal") + DataParent.GetValue<decimal>("taxtotal"));
                                                                              });

                        // The grouped list replaces the grid's data in one assignment.
                        grid.Data = data1;

                    }
                }
                else
                {
                    // The "I" key is the "S" key without batchno and valdate, so rows of one item
                    // in different batches share a key. This branch groups grid.Data directly,
                    // without cloning and without a row-count check.
                    IHashObjectList data2 = Divisors.Common.GroupCalcOne(data,
                                                  item =>  item.GetValue<string>("ptypeid")  + item.GetValue<string>("mixcode") + item.GetValue<string>("fileno") + item.GetValue<string>("fileno2") + item.GetValue<string>("remark") + item.GetValue<string>("price") + item.GetValue<int>("warehouse")
                                                                              + item.GetValue<int>("unit") + item.GetValue<int>("taxmode") + item.GetValue<string>("zfj2") + item.GetValue<string>("zfj3") + item.GetValue<string>("zfj4") + item.GetValue<string>("zfj5") + item.GetValue<string>("zfj6") + item.GetValue<string>("zfj7") + item.GetValue<string>("zfj8") + item.GetValue<string>("zfj9")
                                                                              + item.GetValue<string>("zfj10") + item.GetValue<string>("zfj11") + item.GetValue<string>("zfj12") + item.GetValue<string>("zfj13") + item.GetValue<string>("zfj14") + item.GetValue<string>("zfj15") + item.GetValue<string>("zfj16") + item.GetValue<string>("zfj17") + item.GetValue<string>("zfj18") + item.GetValue<string>("zfj19") + item.GetValue<string>("zfj20"),
                                                 hash => hash.GetValue<string>("ptypeid"),
                                                  (tag, DataParent) => 
                                                  {
                                                      tag.SetValue("qty", tag.GetValue<decimal>("qty") + DataParent.GetValue<decimal>("qty"));
                                                      tag.SetValue("total", tag.GetValue<decimal>("total") + DataParent.GetValue<decimal>("total"));
                                                      tag.SetValue("taxtotal", tag.GetValue<decimal>("taxtotal") + DataParent.GetValue<decimal>("taxtotal"));
                                                  });

                    // grid.Data is replaced with the grouped result.
                    grid.Data = data2;
                }

            });

        }
    }
}

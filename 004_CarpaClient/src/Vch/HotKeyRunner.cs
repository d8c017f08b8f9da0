/*
 * Handles keyboard shortcuts and related grid commands for a goods bill page, acting on whichever
 * grid of the wrapped GoodsBillUI form has focus. Ctrl+G opens a modeless goods finder for that
 * grid. Ctrl+Shift+F2 and doMultInputSerial open a modal serial entry page, and its Ok handler
 * goes through DoCtrlShiftF2_FormOk to append serials, recount quantity and recalculate totals.
 * doSelectGoodsNumber decides whether quantities should be filled, then hands the row to
 * GoodsNumberRunner with AfterGoodsNumberSelected as the callback that writes bill-type prices and
 * turns several selections into several rows. doF8 chooses between direct printing and the print
 * button.
 */
using System;
using System.Collections;
using System.IO;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    public class HotKeyRunner
    {
        #region 属性
        /// <summary>
        /// Bill page whose form, bill type, flags and print controls every shortcut reads; set once
        /// by the constructor.
        /// </summary>
        GoodsBillUI pack;
        #endregion
        #region 构造函数
        public HotKeyRunner(GoodsBillUI pack) {
            this.pack = pack;
        }
        #endregion
        #region Ctrl+G
        public void doCtrlG() {
            // With no focused grid, or a focused grid whose XWGrid AllowXiWa flag is set, Ctrl+G
            // does nothing.
            DataGrid grid = DataGrid.FindFocusedGrid(pack.Form);
            if (grid == null) {
            }
            else if (((XWGrid)grid).AllowXiWa){ }
            else {
                // Closes a finder already open from an earlier Ctrl+G so that only one is attached
                // to a grid at a time.
                Form form = PageManager.FindPopupForm("Vch/BillGridFindPtype.gaml");
                if (form != null) {
                    form.Close();
                }
                // Commits pending cell edits before the finder gets the grid reference.
                grid.SaveData();
                BillGridFindPtypeAction action = ObjectFactory.Create<BillGridFindPtypeAction>(typeof(BillGridFindPtypeAction));
                action._grid = grid;
                action._title = pack.Form.Title;
                action.ExecuteModaless();
            }
        }
        #endregion
        #region Ctrl+Shift+F2
        public void doCtrlShiftF2(object sender, EventArgs e) {
            DataGrid grid = DataGrid.FindFocusedGrid(pack.Form);
            if (grid == null) return;
            if (grid.IsReadOnly) return;
            Column col = grid.FocusedColumn;
            // The shortcut only works while the focus is on the serialsel column of an editable
            // grid.
            if (col == null || col.DataField != "serialsel") return;
            IHashObject data = grid.SelectedRowData;
            if (data == null) {
                // An empty HashObject stands in for a missing row so that the typeid check below
                // reports it instead of failing on null.
                data = new HashObject();
            }

            // The three conditions reject a row with no goods, a non-serial goods when serial
            // management is on, and a row using the second unit.
            UIUtils.CheckError(!data.ContainsKey("typeid"), "请先填写商品！");
            UIUtils.CheckError(UserConfig.mngSerial && data.ContainsKey("ifserial") && data["ifserial"].ToString() != "1", "非序列号商品，不能输入序列号！");
            UIUtils.CheckError(data.ContainsKey("isunittwo") && data["isunittwo"].ToString() == "1", "该行商品使用的是大单位，不能录入序列号！");

            MultiInputSerialAction action = ObjectFactory.Create<MultiInputSerialAction>(typeof(MultiInputSerialAction));
            action.PageParams["billtype"] = pack.BillTypeEdit.Value.ToString();
            action.PageParams["ifserial"] = data["ifserial"];
            action.PageParams["serialcount"] = data["serialcount"];
            action.ExecuteModal();
            // On Ok the row is written back and refocused only if a serial was returned; Closed
            // refocuses the serialsel cell in every case.
            action.Form.Ok += delegate(object sender_, System.ComponentModel.CancelEventArgs e_) {
                if (!DoCtrlShiftF2_FormOk(data, action))
                    return;
                grid.ModifySelectedRowData(data);
                grid.FocusSelectedRowColumn("serialsel");
            };
            action.Form.Closed += delegate(object _sender, EventArgs _e) {
                grid.FocusSelectedRowColumn("serialsel");
            };
        }
        #endregion
        #region 批量录入序列号
        /// <summary>
        /// Same checks and serial page as Ctrl+Shift+F2, but for a grid given by the caller, with
        /// no focused-column requirement and no refocus on Closed.
        /// </summary>
        public void doMultInputSerial(DataGrid grid)
        {
            if (grid == null) return;
            if (grid.IsReadOnly) return;
            IHashObject data = grid.SelectedRowData;
            if (data == null)
            {
                data = new HashObject();
            }

            UIUtils.CheckError(!data.ContainsKey("typeid"), "请先填写商品！");
            UIUtils.CheckError(UserConfig.mngSerial && data.ContainsKey("ifserial") && data["ifserial"].ToString() != "1", "非序列号商品，不能输入序列号！");
            UIUtils.CheckError(data.ContainsKey("isunittwo") && data["isunittwo"].ToString() == "1", "该行商品使用的是大单位，不能录入序列号！");

            MultiInputSerialAction action = ObjectFactory.Create<MultiInputSerialAction>(typeof(MultiInputSerialAction));
            action.PageParams["billtype"] = pack.BillTypeEdit.Value.ToString();
            action.PageParams["ifserial"] = data["ifserial"];
            action.PageParams["serialcount"] = data["serialcount"];
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender_, System.ComponentModel.CancelEventArgs e_)
            {
                if (!DoCtrlShiftF2_FormOk(data, action))
                    return;
                grid.ModifySelectedRowData(data);
                grid.FocusSelectedRowColumn("serialsel");
            };
        }
        #endregion

        bool DoCtrlShiftF2_FormOk(IHashObject data, MultiInputSerialAction action)
        {
            string serial = action.returnserial;
            // An empty return leaves the row untouched and tells the Ok handler to skip writing it
            // back.
            if (string.IsNullOrEmpty(serial)) return false;

            if (data.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(data["serial"])))
            {
                // Appends the new serials after the existing ones, separated by 'я'; for example
                // "A1" plus "B2" becomes "A1яB2".
                data["serial"] = string.Format("{0}я{1}", data["serial"], serial);
            }
            else
            {
                data["serial"] = serial;
            }

            string str = Convert.ToString(data["serial"]);

            // Unless the bill is flagged as in audit, quantity becomes the number of serials, e.g.
            // "A1яB2" gives qty 2, and totals are recalculated from it.
            if (!pack._auditFlag && !string.IsNullOrEmpty(Convert.ToString(str)))
            {
                //根据序列号个数计算数量
                data["qty"] = str.Split('я').Length;
                (new GridCalcRunner(pack)).calcAllTotal(data);
            }

            return true;
        }

        /// <summary>
        /// 批量商品码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectGoodsNumber(object sender, EventArgs e)
        {
            DataGrid grid = DataGrid.FindFocusedGrid(pack.Form);
            if (grid == null) return;
            if (grid.IsReadOnly) return;

            // True when the focused column is qty or mqty on a grid other than detailsin.
            bool isFillQty = GetGridDataField(grid);

            //非数量和数量3来源为明细时，＋分+也需要启动
            if (!isFillQty)
            {
                // Also fills quantity when the grid has a read-only qty column and is not
                // detailsin; if neither case holds, the shortcut does nothing.
                var fo_col = grid.FindColumn("qty");
                if (fo_col!=null && fo_col.IsReadOnly)
                {
                  if(grid.DataField!="detailsin")
                      isFillQty = true;
                }
            }
            if (isFillQty)
            {
                // Ends the cell edit so the row read next carries the value just typed, and a row
                // without typeid is skipped.
                grid.EndEdit();
                var _rowData = grid.SelectedRowData;
                if (_rowData == null || string.IsNullOrEmpty(_rowData.GetValue<string>("typeid")))
                    return;
                // isFillQty is always true here; GoodsNumberRunner calls AfterGoodsNumberSelected
                // with the chosen entries.
                GoodsNumberRunner.Run(grid,_rowData,isFillQty,pack, AfterGoodsNumberSelected);                
           }
        }

        /// <summary>
        /// 返回grid数据来源
        /// </summary>
        /// <param name="grid"></param>
        /// <returns>true为数量；false为数量3</returns>
        bool GetGridDataField(DataGrid grid) {
            // An empty Column replaces a missing focus so the name test runs without a null check
            // and returns false.
            var fo_col = grid.FocusedColumn ?? new Column();
            if (fo_col.DataField!= "qty" && fo_col.DataField!="mqty")    //列名不对的不处理
                return false;
            else if (grid.DataField == "detailsin") //不能通过+启动条码的
                return false;

            return true;
        }
        /// <summary>
        /// Processes the entries in order: the first one replaces the selected row and later ones
        /// are appended as new rows. The same _rowData object is reused, so a field set for one
        /// entry and not set again for the next carries over into the next copy.
        /// </summary>
        void AfterGoodsNumberSelected(DataGrid grid, IHashObject _rowData, IList GoodsNumberdataList, bool isFillQty)
        {
            if (GoodsNumberdataList != null && GoodsNumberdataList.Count > 0)
            {
                for (int i = 0; i < GoodsNumberdataList.Count; i++)
                {
                    IHashObject GoodsNumberdata = (IHashObject)GoodsNumberdataList[i];
                    if (isFillQty)
                    {
                        // Takes the entry's quantity, then QtyChange rederives the price-dependent
                        // fields so they are not left at zero.
                        _rowData["qty"] = GoodsNumberdata.GetValue<string>("qty");

                        (new GridCalcRunnerNew(pack)).QtyChange(_rowData);//需要单价计算表达式：解决&+多条码导致的，单价为0问题
                    }

                    //进货单,选择使用最近进价
                    if (pack.BillType == BillType.PurchaseBill 
                        && (bool)pack.Form.GetControl<HiddenField>("UseCostPrice").Value)
                    {
                        // Purchase bills use the entry price only when the hidden UseCostPrice
                        // field is true.
                        _rowData["price"] = GoodsNumberdata.GetValue<decimal>("goodsnumberprice");
                    }
                    //采购订单，选择条码时按进价填充
                    if (pack.BillType == BillType.PurchaseOrder
                      || pack.BillType == BillType.PurchaseIsoOrder)
                    {
                        _rowData["price"] = GoodsNumberdata.GetValue<decimal>("goodsnumberprice");
                    }
                    //低价招标方案，选择条码时填充单价
                    if (pack.BillType == BillType.LpinviteBidPlan)
                    {
                        _rowData["price"] = GoodsNumberdata.GetValue<decimal>("goodsnumberprice");
                        // Total is qty times the entry price; for example qty 3 at 2.5 gives 7.5.
                        _rowData["total"] = _rowData.GetValue<decimal>("qty") * (decimal)GoodsNumberdata.GetValue<decimal>("goodsnumberprice");
                    }
                    //进价请求，选择条码时填充进价
                    if (pack.BillType == BillType.BuyaskBill)
                    {
                        // Buy-ask bills store the entry price as cost price and leave price
                        // unchanged.
                        _rowData["costprice"] = GoodsNumberdata.GetValue<decimal>("goodsnumberprice");
                    }

                    //应收对账请求单，选择条码时填充
                    if (pack.BillType == BillType.SettleappAskBill)
                    {
                        _rowData["price"] = GoodsNumberdata.GetValue<decimal>("goodsnumberprice");
                        // Same qty-times-price total as the low-price bid plan.
                        _rowData["total"] = _rowData.GetValue<decimal>("qty") * (decimal)GoodsNumberdata.GetValue<decimal>("goodsnumberprice");
                    }

                    //价格请求，选择条码时填充进价
                    if (pack.BillType == BillType.PtypepriceaskBill)
                    {
                        // Price-ask bills keep the current price and treat the entry price as the
                        // previous price.
                        _rowData["beforeprice"] = GoodsNumberdata.GetValue<decimal>("goodsnumberprice");
                        // The adjustment rate is price over beforeprice as a percentage, rounded
                        // to 4 places. For example price 12 and before 10 give 120. A zero
                        // beforeprice leaves the rate empty.
                        if (!string.IsNullOrEmpty(_rowData.GetValue<string>("price")) && _rowData.GetValue<decimal>("beforeprice") != 0m)
                            _rowData["adrate"] = Math.roundTo(_rowData.GetValue<decimal>("price") / _rowData.GetValue<decimal>("beforeprice") * 100m, 4);
                        else
                            _rowData["adrate"] = null;
                    }

                    // Runs after the bill-type pricing and before the totals, so the inventory
                    // fields use the final row quantity.
                    InventoryDispose(_rowData, GoodsNumberdata);

                    (new GridCalcRunner(pack)).calcAllTotal(_rowData);

                    (new GridCalcRunner(pack))._CalcCostTotal(_rowData);//成本合计
                    // The row and the entry are merged into a new hash, which is what gets written
                    // to the grid.
                    IHashObject copy = StringHelper.CombineHash(_rowData, GoodsNumberdata);
                    if (i == 0)
                        grid.ModifySelectedRowData(copy);
                    else
                    {
                        // Each extra entry adds a row, so the append check runs before every row
                        // after the first.
                        grid.CheckCanAppend();
                        grid.AppendRowData(copy);
                    }
                }
            }
        }

        private void InventoryDispose(IHashObject _rowData,IHashObject GoodsNumberdata)
        {
            //盘点单特殊处理
            if (pack.BillType == BillType.InventoryBill)
            {
                // For an inventory bill the entry quantity is the book quantity, and countqty is
                // counted minus book; e.g. counted 8 against book 10 gives -2.
                _rowData["stockqty"] = GoodsNumberdata.GetValue<decimal>("qty");//盘点单账面数量
                _rowData["countqty"] = _rowData.GetValue<decimal>("qty") - _rowData.GetValue<decimal>("stockqty");//盈亏数量[盘点数-账面数]
            }

            // For every bill type the entry then carries the row's quantity in place of its own
            // before the two are merged.
            GoodsNumberdata["qty"] = _rowData["qty"];//数量
        }

        //快捷键设置
        public void doF8(object sender, EventArgs e)
        {
            // Prints directly only when the print button is enabled, its ReportAction allows
            // printing and the RetailbillDirectPrint setting is on; otherwise it clicks the print
            // button.
            if ((pack.btnPrint.IsEnabled && ((ReportAction)pack.btnPrint.Action).AllowPrint == true) && UserConfig.RetailbillDirectPrint)
            {
                pack.acReport.PrintDirectly();
            }
            else
            {
                pack.btnPrint.DoClick();
            }
        }
    }
}

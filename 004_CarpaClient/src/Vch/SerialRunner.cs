/*
 * Handles serial numbers on the goods rows of the bill grid owned by the GoodsBillUI given to the
 * constructor. It covers typing one serial per Enter, opening the serial selector page with
 * parameters built from the bill header and the selected row, writing the serials the selector
 * returns into rows, and showing check marks or a read-only list of a row's serials. A row keeps
 * its serials in one string joined by the 'я' character: in "serial" for ordinary entry and in
 * "stockcheckserial" for stocktake entry. Most paths count the parts of that string to set "qty"
 * before GridCalcRunnerNew recalculates the row. The selector flow runs in order:
 * doSerialSelectorInit sets the page and its parameters, doSerialSelectorSelected hands the chosen
 * rows to a callback, and the fill methods write them into the grid and raise one alert for all
 * rejected duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Collections;
using CarpaServer.Common;
using ObjectHashMapper = CarpaServer.Common.ObjectHashMapper;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{ //序列号
    /// <summary>
    /// Keeps no state besides the bill UI reference. Every method reaches the header controls, bill
    /// type, page parameters and row calculators through Pack, so a runner works only on the bill
    /// it was built with.
    /// </summary>
    public class SerialRunner
    {
        /// <summary>
        /// Bill screen whose flags (_auditFlag, BillType, costSaleCheck, Form.PageParams) decide
        /// whether a new serial changes quantity and price. doSerialSelectorInit returns at once
        /// when it is null.
        /// </summary>
        private GoodsBillUI Pack;

        public SerialRunner(GoodsBillUI pack)
        {
            Pack = pack;
        }

        #region 输入序列号

        /// <summary>
        /// 单行输入单个序列号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInputSerial(object sender, MockSelectorEnterPressEventArgs e)
        {
            // Cancel is set before any check, so every path out of this handler leaves the Enter
            // marked as handled here.
            e.Cancel = true;
            // The text is trimmed, so an entry of only spaces counts as empty and takes the
            // blank-Enter path below.
            string serial = (e.Edit as EditBase).Text.Trim();
            DataGrid grid = (sender as SelectorColumn).OwningGrid;
            IHashObject data = grid.SelectedRowData;
            // With no selected row an empty HashObject is used instead. It has no typeid, so the
            // blank-Enter branch is skipped, and a typed serial then meets the "fill in goods
            // first" guard in _doInputSerial.
            if (data == null) { data = new HashObject(); }
            // Because of && short-circuiting, CheckIfSerial and its alert are reached only when
            // the text is empty and the row already has goods. The block runs when CheckIfSerial
            // returns true.
            if (string.IsNullOrEmpty(serial) && !string.IsNullOrEmpty(data.GetValue<string>("typeid", string.Empty)) && CheckIfSerial(data))
            {
                e.FocusNext = false;
                // A new empty row is appended only when the last row is selected. For example,
                // with 3 rows the selected index must be 2. CheckCanAppend is called before
                // AppendRowData(null).
                if (grid.SelectedRowIndex == grid.RowCount - 1)
                {
                    grid.CheckCanAppend();
                    grid.AppendRowData(null);
                }
            }
            if (!string.IsNullOrEmpty(serial))
            {
                // The steps after this call run even when _doInputSerial stopped early on a failed
                // check. So the flag, total and panel refresh happen whether or not the serial was
                // added.
                _doInputSerial(grid, data, serial);
                // Marks the row's serial selection as changed by hand entry, alongside the merged
                // serial string that _doInputSerial wrote.
                data["ischangeserialsel"] = 1;
                // Total is recomputed straight from the row. For example, price 12.5 and qty 2
                // give 25; a missing price or qty reads as 0 through GetValue<decimal>, giving 0.
                data["total"] = data.GetValue<decimal>("price") * data.GetValue<decimal>("qty");
                grid.ModifySelectedRowData(data);
                // The panel is refreshed after ModifySelectedRowData, so it loads the row with the
                // new serial already merged in. The edit text is then cleared, ready for the next
                // scan.
                new SerialPanelRunner(Pack).doLoadSerial(grid);// 刷新序列号列表
                (e.Edit as EditBase).Text = string.Empty;

                e.FocusNext = false;
            }
        }

        /// <summary>
        /// Builds the condition for the forced-serial alert: serial management is on, the row is
        /// marked ifserial "1", and it holds no serial yet. The message tells the user that serial
        /// entry is mandatory for this goods.
        /// </summary>
        private static bool CheckIfSerial(IHashObject data)
        {
            return UIUtils.CheckAlert(UserConfig.mngSerial && data.ContainsKey("ifserial") &&
                data.GetValue<string>("ifserial", string.Empty) == "1" && string.IsNullOrEmpty(data.GetValue<string>("serial", string.Empty)),
                "该行的商品采用了序列号强制管理，必须输入序列号！");
        }

        /// <summary>
        /// 序列号输入
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="data"></param>
        /// <param name="serial"></param>
        private void _doInputSerial(DataGrid grid, IHashObject data, string serial)
        {
            //检测非序列号强制管理,非序列号商品，不能输入序列号
            //检测非序列号商品，不能输入序列号
            UIUtils.CheckError(!data.ContainsKey("typeid"), "请先填写商品！");// 未编辑商品
            // These guards run in order, each passing its condition and message to
            // UIUtils.CheckError. They cover no goods on the row, goods not marked for serials
            // while management is on, service goods, and rows using the larger unit (isunittwo
            // "1").
            UIUtils.CheckError(UserConfig.mngSerial && (data.ContainsKey("ifserial") && data["ifserial"].ToString() != "1"), "非序列号商品，不能输入序列号！");// 非序列号商品
            UIUtils.CheckError(data.GetValue<string>("isservice") == "1", "服务类商品，不能输入序列号！");
            UIUtils.CheckError(data.ContainsKey("isunittwo") && data["isunittwo"].ToString() == "1", "该行商品使用的是大单位，不能录入序列号！");
            // Each Serials check that returns true ends the input before DataAddQty, so the row's
            // serial string and qty stay as they were. The checks run in order: length, count,
            // duplicate within the row, then duplicate anywhere in the grid.
            if (Serials.SerialLengthCheck(data, serial))// 检测序列号长度不能为0
                return;
            if (Serials.SerialCountCheck(data))// 检测序列长度是否超长
                return;
            if (Serials.SerialSameCheck(data, serial)) //检测序列号重复
                return;
            if (Serials.SerialSameGridCheck(grid, serial))
                return;
            DataAddQty(data, serial);
        }

        /// <summary>
        /// Appends the serial to the row and may raise qty to the serial count. For example, serial
        /// "A" plus new "B" becomes "AяB", so len is 2: qty 0 or 1 becomes 2, while qty 5 is kept.
        /// NewQtyChange then recalculates the row in both branches.
        /// </summary>
        private void DataAddQty(IHashObject data, string serial)
        {
            int len;
            if (data.ContainsKey("serial") && !string.IsNullOrEmpty(data.GetValue<string>("serial", string.Empty)))
            {
                data["serial"] = string.Format("{0}я{1}", data["serial"], serial);
                // Quantity is touched only when the bill is not in audit mode, or when the page
                // was opened with isallchange 1. Otherwise only the serial string grows.
                if (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1)
                {
                    len = data["serial"].ToString().Split('я').Length;
                    // Qty only ever rises here. It is set to the count when missing, zero or below
                    // it, so a qty above the serial count survives.
                    if (!data.ContainsKey("qty") || Convert.ToDecimal(data["qty"]) == 0 || Convert.ToDecimal(data["qty"]) < len)
                        data["qty"] = len;
                }
            }
            else
            {
                // This is the first serial on the row. A single serial without the separator
                // splits into one part.
                data["serial"] = serial;
                //获取序列号个数
                len = data["serial"].ToString().Split('я').Length;
                if (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1)
                {
                    // A missing or non-positive qty becomes 1, and a positive qty is set to the
                    // count. For a single typed serial both branches end at qty 1.
                    if (!data.ContainsKey("qty") || (data.ContainsKey("qty") && (Convert.ToDecimal(data["qty"]) <= 0)))
                        data["qty"] = 1;
                    else
                    {
                        data["qty"] = len;
                    }
                }
            }
            // Runs even when qty was left alone under audit, so the row's derived values are
            // recalculated from whatever qty now holds.
            new GridCalcRunnerNew(Pack).NewQtyChange(data);
        }

        #endregion

        #region 选择序列号
        /// <summary>
        /// 往选择序列号面板传入数据
        /// </summary>
        /// <param name="sender"></param>
        public void doSelectedSerialInit(object sender)
        {//选择售出序列号之前加载数据
            // Takes the grid from the selector column and passes it to ShowSerialDeal.
            DataGrid grid = (sender as SelectorColumn).OwningGrid;
            ShowSerialDeal(grid);
        }

        /// <summary>
        /// 序列号详情处理表格数据获取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDealSelectedSerial(object sender, SelectorLoadedEventArgs e)
        {
        }

        /// <summary>
        /// 获取序列号处理详情表格数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInputDealedSerial(object sender, SelectorSelectedEventArgs e)
        {
        }


        public void doSerialSelectorInit(object sender, SelectorEdit edit)
        {//选择序列号
            // Every later step reads header controls through Pack, so nothing is prepared without
            // it.
            if (Pack == null) return;

            string fieldName = (sender as SelectorColumn).DataField;
            DataGrid grid = (sender as SelectorColumn).OwningGrid;
            IHashObject data = grid.SelectedRowData;
            // An empty HashObject replaces a missing row. The guards below test typeid first, so
            // they do not fire for it.
            if (data == null) { data = new HashObject(); }

            //采用非序列号强制管理,则非序列号商品，不能输入序列号
            UIUtils.CheckError(!string.IsNullOrEmpty(data.GetValue<string>("typeid", string.Empty)) &&
                UserConfig.mngSerial && (data.GetValue<string>("ifserial") == ""
                || data.GetValue<string>("ifserial") == "0"), "非序列号商品，不能输入序列号！");
            // Like the guard above, this one applies only once the row has a typeid. A row whose
            // isunittwo is "1" (larger unit) cannot pick serials.
            UIUtils.CheckError(!string.IsNullOrEmpty(data.GetValue<string>("typeid", string.Empty)) &&
                !string.IsNullOrEmpty(data.GetValue<string>("isunittwo", string.Empty)) && data.GetValue<string>("isunittwo") == "1",
                "该行商品使用的是大单位，不能录入序列号！");
            serialSelectorParam selparam = new serialSelectorParam();
            // Marks the parameters as coming from the serial selector. The value travels to the
            // page through ToHash at the end.
            selparam.fromserialselector = 1;
            // The grid's DataField, not the column's, decides below whether the picker works in
            // inbound/outbound detail mode or single-row mode.
            string fieldname = grid.DataField;

            string filterstr = string.Empty;
            //350371 序列号处理单中输入错订单号按回车下方出现所有商品序列号
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                // The edit text filters the picker only when Enter was pressed after the text
                // changed. Opening the selector any other way sends an empty filter.
                filterstr = (edit as ButtonEdit).Text;
            }
            else
            {
                filterstr = "";
            }

            // Preset from the row. When UserConfig.serialRelation is on, it is overwritten later
            // with either the row's goods number or an empty string.
            selparam.goodsnumber = data.GetValue<string>("goodsnumber", string.Empty);
            selparam.filterstr = filterstr;

            selparam.billtype = Convert.ToInt32(((EditControl)Pack.BillTypeEdit).Value);
            // Defaults to "0". FullDataErrInfo changes it to "1" or "2" for the detailsout and
            // detailsin fields, and OneGridFullData fills the warehouse only while it stays "0".
            selparam.inorout = "0";
            string ErrorKtypeMsg = "请先选择仓库！";
            //判断是进货序列号还是销售序列号
            if (fieldname == "detailsout" || fieldname == "detailsin") //入库
            {
                // For inbound/outbound detail fields, FullDataErrInfo sets the direction and the
                // warehouse, and returns the warehouse prompt that names that direction.
                ErrorKtypeMsg = (FullDataErrInfo(ref selparam, grid));
            }
            else
            {
                // Single-row mode keeps the generic "choose a warehouse" prompt, passed by ref so
                // OneGridFullData can reuse or change it.
                OneGridFullData(ref selparam, ref ErrorKtypeMsg, grid);
            }
            // A warehouse is required before picking, except on the serial edit voucher.
            UIUtils.CheckError(selparam.ktypeid.ToString() == "" && Pack.BillType != BillType.SERIALEDIVILL_VCHTYPE, ErrorKtypeMsg);

            // Partner and settlement fields start empty. When the bill has a partner edit, both
            // pairs take its value and text, so settlement defaults to the partner.
            selparam.btypename = "";
            selparam.btypeid = "";
            selparam.denominated = "";
            selparam.denominatedname = "";
            if (Pack.Btype != null)
            {
                selparam.btypename = (Pack.Btype as EditBase).Text;
                selparam.btypeid = ((EditControl)Pack.Btype).Value.ToString();

                selparam.denominated = ((EditControl)Pack.Btype).Value.ToString();
                selparam.denominatedname = (Pack.Btype as EditBase).Text;
            }

            // A non-empty settlement-unit edit overrides the partner defaults copied just above.
            if (Pack.Denominated != null && ((EditControl)Pack.Denominated).Value.ToString() != "")
            {
                selparam.denominatedname = (Pack.Denominated as EditBase).Text;
                selparam.denominated = ((EditControl)Pack.Denominated).Value.ToString();
            }

            // Each optional header control contributes its value or text. A missing control gives
            // "", except the bill date, whose edit is read without a null check.
            selparam.cid = Pack.Currency == null ? "" : ((EditControl)Pack.Currency).Value;
            selparam.stypeid = Pack.Subsite == null ? "" : ((EditControl)Pack.Subsite).Value;
            selparam.etypename = Pack.Employee == null ? "" : ((EditBase)Pack.Employee).Text;
            selparam.billdate = (Pack.BillDate as EditBase).Text;
            selparam.dtypename = Pack.Department == null ? "" : (Pack.Department as EditBase).Text;
            selparam.vipcardcode = "";
            // The VIP card code is sent only when the edit exists and its value converts to a
            // non-empty string.
            if (Pack.VipCardNo != null && !string.IsNullOrEmpty(Convert.ToString(((EditControl)Pack.VipCardNo).Value)))
                selparam.vipcardcode = ((EditControl)Pack.VipCardNo).Value.ToString();

            // Taken from the user config hash. The settlement-unit guard below also reads it to
            // decide whether price tracking needs a settlement unit.
            selparam.pricetrack = Pack.UserConfigHash == null ? "" : Pack.UserConfigHash.GetValue<string>("pricetrack");

            selparam.mode = "";
            // The row's usercode is sent as mode only when the row has both a usercode and a
            // fullname, meaning the goods were filled in.
            if (!string.IsNullOrEmpty(data.GetValue<string>("usercode")) && !string.IsNullOrEmpty(data.GetValue<string>("fullname")))
            {
                selparam.mode = data.GetValue<string>("usercode");
            }

            //选择序列号 修改价格有问题 bug=220218 Begin 
            selparam.pricetype = "0";
            // The price type is sent only from a visible price-type control with a value. A hidden
            // or empty one leaves "0".
            if (Pack.PriceType != null && Pack.PriceType.IsVisible && !string.IsNullOrEmpty(Convert.ToString(((EditControl)Pack.PriceType).Value)))
            {
                selparam.pricetype = ((EditControl)Pack.PriceType).Value.ToString();
            }
            //选择序列号 修改价格有问题 bug=220218 End

            UIUtils.CheckError(((BillType)selparam.billtype).IsCommissionGatherBill() && string.IsNullOrEmpty(Convert.ToString(selparam.btypeid)), "你还没有填写往来单位，填写商品或选择序列号之前请先填写往来单位！");

            // These checks use the bill type read from BillTypeEdit. Commission-gather bills need
            // a partner, price-track bills need a settlement unit while pricetrack is "1", and
            // bills flagged by CheckSerialNeedBtype need a partner.
            UIUtils.CheckError(((BillType)selparam.billtype).IsPriceTrackBill() && string.IsNullOrEmpty(Convert.ToString(selparam.denominated)) && Pack.UserConfigHash.GetValue<string>("pricetrack") == "1", "请先选择结算单位，以便进行价格跟踪！");

            UIUtils.CheckError(((BillType)selparam.billtype).CheckSerialNeedBtype() && string.IsNullOrEmpty(Convert.ToString(selparam.btypeid)), "请先选择往来单位！");

            // Starts at "1", and becomes "0" only when the row's wxproperty is exactly "0". A
            // missing wxproperty keeps "1".
            string _iswx = "1";
            if (data.ContainsKey("wxproperty") && data.GetValue<string>("wxproperty", "") == "0")
            {
                _iswx = data["wxproperty"].ToString();
            }
            // Bill types outside the listed check, cancel and into bills always send "0". Example:
            // a SaleBill with no IfWx checkbox sends "0"; an InCheck without wxproperty or
            // checkbox sends "1".
            if (Pack.BillType != BillType.InCheck && Pack.BillType != BillType.InCheckCancel && Pack.BillType != BillType.InCheckAllCancel
                && Pack.BillType != BillType.InCheckInto && Pack.BillType != BillType.SaleCheck && Pack.BillType != BillType.SaleCheckCancel
                && Pack.BillType != BillType.SaleCheckAllCancel && Pack.BillType != BillType.OutCheckInfo && Pack.BillType != BillType.OutCheckCancel
                && Pack.BillType != BillType.OutCheckAllCancel)
            {
                _iswx = "0";
            }
            // When an IfWx checkbox exists, its state wins over both rules above: unchecked gives
            // "0", checked gives "1".
            if (Pack.IfWx != null && Pack.IfWx.IsChecked == false)
            {
                _iswx = "0";
            }
            else if (Pack.IfWx != null && Pack.IfWx.IsChecked)
            {
                _iswx = "1";
            }
            selparam.wxproperty = _iswx;

            // Item, warehouse, dates, cost and goods number are sent only when serial relations
            // are enabled. Otherwise these fields keep their defaults from the constructor, apart
            // from goodsnumber, which was set above.
            if (UserConfig.serialRelation)
            {
                //311129 价格设-自由项 关联关系 优化自由项处理方式
                if (SysData.IsFreeItem == true)
                {
                    // Item and combined flags come from the row only when free items are enabled.
                    // Otherwise both go as empty strings.
                    selparam.itemid = data.GetValue<string>("itemid");
                    selparam.iscombined = data.GetValue<string>("iscombined");
                }
                else
                {
                    selparam.itemid = "";
                    selparam.iscombined = "";
                }


                //调拨、互刷序列号不需要传入仓位
                if (Pack.BillType == BillType.StockTransferBill || Pack.BillType == BillType.StockTransferah3Bill || Pack.BillType == BillType.SerialTransfer || Pack.BillType == BillType.SerialEdiVill_vchType)
                {
                    // For these transfer and serial-edit bill types the warehouse is cleared as
                    // well as the cargo position. This happens after the warehouse guard above has
                    // already run.
                    selparam.cargoid = "";
                    selparam.ktypeid = "";
                }
                else
                {
                    if (Pack.BillType == BillType.AssemsBill || Pack.BillType == BillType.DisassemsBill || Pack.BillType == BillType.OpenBalanceAssemble)
                    {
                        // Assembly, disassembly and opening-assembly bills take the outbound cargo
                        // position. All other bills use the row's cargoid.
                        selparam.cargoid = data.GetValue<string>("outcargoid");
                    }
                    else
                        selparam.cargoid = data.GetValue<string>("cargoid");


                }
                // Production and valid dates are sent only under costing modes 3 and 0. Any other
                // mode sends empty dates.
                if (SysData.Costing == 3 || SysData.Costing == 0)
                {
                    //序列号增加生产日期和有效日期
                    selparam.producedate = data.GetValue<string>("producedate");
                    selparam.validdate = data.GetValue<string>("validdate");

                    //序列号金额处理
                    if (SysData.Costing == 3)
                    {
                        // A cost price of -1 sends null; any other value goes as the row's string
                        // value. Cost price is set only under costing mode 3.
                        selparam.costprice = data.GetValue<decimal>("costprice") == -1 ? null : data.GetValue<string>("costprice");

                        //期初金额的费用没有移到后台重算，在这里进行特殊处理  485520
                        if (Pack.BillType == BillType.CostAdjustBill)
                        {
                            // Cost adjustment bills always send a null cost price, whatever the
                            // row holds.
                            selparam.costprice = null;
                        }
                    }
                }
                else
                {
                    selparam.producedate = "";
                    selparam.validdate = "";
                }
                //序列号增加商品货号，调拨单之类的不加。稍后修商品货号模式上线后(#358950),根据后台表用户全局设置是否开启商品货号来判断，是否读取商品货号信息
                if ((data.GetValue<string>("ifusegoodsnum") == "1" || data.GetValue<string>("ifusegoodsnum") == "True") && UserConfig.IfUseGoodsNumber)
                    selparam.goodsnumber = data.GetValue<string>("goodsnumber");
                else
                    selparam.goodsnumber = "";
            }

            // After the serialRelation block, these check bill types always clear the cargo
            // position, even if it was set above.
            if (Pack.BillType == BillType.InCheckInto || Pack.BillType == BillType.OutCheckInfo || Pack.BillType == BillType.InCheckCancel
                || Pack.BillType == BillType.SaleCheckAllCancel || Pack.BillType == BillType.OutCheckCancel || Pack.BillType == BillType.InCheck
                || Pack.BillType == BillType.InCheckAllCancel || Pack.BillType == BillType.SaleCheckCancel || Pack.BillType == BillType.SaleCheck)
            {
                selparam.cargoid = "";
            }
            else if (Pack.BillType == BillType.OpenInventory)//期初单
            {
                // Opening inventory takes the cargo position from the form's CargoId selector
                // rather than the row. The cast assumes that control is an XWSelectorEdit.
                XWSelectorEdit cargoIdEdit = (XWSelectorEdit)Pack.Form.FindControl("CargoId");

                selparam.cargoid = cargoIdEdit.Value;

            }
            // Only this bill type sends a stock cut-off time, and only when the form has a
            // StockQtyEndDate control.
            if (Pack.BillType == BillType.SnAffirmOrder)
            {
                DateEdit stockQtyEndDateTimeEdit = (DateEdit)Pack.Form.FindControl("StockQtyEndDate");
                if (stockQtyEndDateTimeEdit != null)
                {
                    selparam.stockendtime = (stockQtyEndDateTimeEdit as EditBase).Text;
                }
            }
            //价签打印单 序列号无快捷查询
            if (Pack.BillType == BillType.LabelPrint || Pack.BillType == BillType.ElectronicPriceLabel)
            {
                // Price-label bills send the source bill code and type only when the row has both.
                // The item id is sent for them either way.
                if (data.GetValue<string>("billcode", "") != "" && data.GetValue<string>("billtype", "") != "")
                {
                    selparam.billcode = data.GetValue<string>("billcode", "");
                    selparam.detailsbilltype = data.GetValue<string>("billtype", "");
                }
                selparam.itemid = data.GetValue<string>("itemid", string.Empty);
            }
            // Reads the bill's main grid (Pack.Grid) rather than the column's grid. With no
            // selected row there, the method returns before SelectorPageParams and SelectorPage
            // are assigned.
            if (Pack.BillType == BillType.EscortCodePrint)
            {
                IHashObject selectedwaxinginfo = Pack.Grid.SelectedRowData;

                if (selectedwaxinginfo == null)
                {
                    return;
                }
                if (selectedwaxinginfo.GetValue<string>("pickbillcode", "") != "")
                {
                    // The pick bill code, source id and source bill type are sent only when the
                    // row carries a pick bill code.
                    selparam.billcode = selectedwaxinginfo.GetValue<string>("pickbillcode", "");
                    selparam.billfromid = selectedwaxinginfo.GetValue<string>("frombillid", "");
                    selparam.detailsbilltype = selectedwaxinginfo.GetValue<string>("frombilltype", "");
                }
            }
            //校验到直销
            if (Pack.BillType == BillType.OutCheckInto)
            {
                // The lend-to-sale flag is 1 when the chkLendToSale checkbox is checked and 0
                // otherwise. The checkbox is read without a null check.
                CheckBox btoSaleCheck = Pack.Form.FindControl<CheckBox>("chkLendToSale");
                selparam.lendtosale = btoSaleCheck.IsChecked ? 1 : 0;
            }

            //添加序列号视图弹框界面的url
            var serailUiUrl = "~/Common/SerialSelector.gaml";
            // The finished parameter object is converted with ToHash into the selector page's
            // parameters, and the page path is then set, so the selector opens with everything
            // gathered above.
            edit.SelectorPageParams = selparam.ToHash();
            edit.SelectorPage = serailUiUrl;
        }

        // 实体对象，用于存储序列号选择界面参数
        public class serialSelectorParam : ObjectHashMapper
        {
            /// <summary>
            /// The filter text typed before Enter, or "" when the selector was opened without a
            /// changed text.
            /// </summary>
            public object filterstr;
            /// <summary>
            /// The numeric bill type read from BillTypeEdit. It is cast back to BillType for the
            /// partner and settlement checks.
            /// </summary>
            public int billtype;
            /// <summary>
            /// Direction code: "0" for single-row picking, "1" for the detailsout field, "2" for
            /// the detailsin field.
            /// </summary>
            public object inorout;
            /// <summary>
            /// Warehouse id and name. They come from _GetCurentKInfo (name at index 0, id at index
            /// 1), then from the stock-out edit or SetSpecial_Ktype.
            /// </summary>
            public object ktypeid;
            public object ktypename;
            public object btypeid;
            public object btypename;
            public object etypename;
            public object billdate;
            public object dtypename;
            public object vipcardcode;
            public object mode;
            public object pricetrack;
            public object pricetype;
            public object wxproperty;
            public object stypeid;
            public object goodsnumber;
            public object denominated;
            public object denominatedname;

            /// <summary>
            /// Set to 1 by doSerialSelectorInit, marking that the page was opened from the serial
            /// selector column.
            /// </summary>
            public object fromserialselector;

            public object cid;
            public object itemid;
            public object cargoid;
            public object iscombined;
            public object producedate;
            public object validdate;
            /// <summary>
            /// Null when the row's cost price is -1 or the bill is a cost adjustment bill.
            /// Otherwise it holds the row's cost price, set only under costing mode 3.
            /// </summary>
            public object costprice;
            public object stockendtime;

            public object billcode;
            public object billfromid;
            public object detailsbilltype;
            public object lendtosale;
        }

        //选择单行序列号
        private void OneGridFullData(ref serialSelectorParam param, ref string ErrorKtypeMsg, DataGrid grid)
        {
            // Fills the warehouse from the current row through _GetCurentKInfo. A null result
            // leaves both warehouse fields empty, ready for the fallbacks below.
            string[] info = GoodsBillUI._GetCurentKInfo(grid, Pack);
            if (info == null)
            {
                param.ktypeid = "";
                param.ktypename = "";
            }
            else
            {
                param.ktypeid = info[1];
                param.ktypename = info[0];
            }
            //out 开头的是出库序列号。
            if (Convert.ToString(param.inorout) == "0")
            {
                if (Pack.stockOutEdit != null)
                {
                    // Whether or not the bill is a SaleRetailBill, an empty warehouse name is
                    // replaced by the stock-out edit's value and text. A name already found on the
                    // row is kept.
                    if (BillType.SaleRetailBill != Pack.BillType && param.ktypename.ToString() == "")
                    {
                        param.ktypeid = Pack.stockOutEdit.Value;
                        param.ktypename = (Pack.stockOutEdit as EditBase).Text;
                    }
                    else if (BillType.SaleRetailBill == Pack.BillType && param.ktypename.ToString() == "")
                    {
                        param.ktypeid = Pack.stockOutEdit.Value;
                        param.ktypename = (Pack.stockOutEdit as EditBase).Text;
                    }
                }
                else
                {
                    // With no stock-out edit, the parameters go through a hash so SetSpecial_Ktype
                    // can write "ktypeid" and "ktypename". FromHash then copies them back into the
                    // object.
                    IHashObject p = param.ToHash();
                    Pack.SetSpecial_Ktype(p, "ktypeid", "ktypename");
                    param.FromHash(p);
                }
            }
        }

        /// <summary>
        /// Sets the warehouse and direction for the inbound/outbound detail fields, and builds the
        /// matching prompt. The direction word is empty for any other field name.
        /// </summary>
        private string FullDataErrInfo(ref serialSelectorParam _params, DataGrid grid)
        {
            string fieldName = grid.DataField;
            string tips = string.Empty;
            string[] info = GoodsBillUI._GetCurentKInfo(grid, Pack);
            if (info == null)
            {
                _params.ktypeid = "";
                _params.ktypename = "";
            }
            else
            {
                _params.ktypeid = info[1];
                _params.ktypename = info[0];
            }

            // detailsout sets direction "1" and detailsin sets "2", so the "0" branch below
            // applies only to other field names.
            if (fieldName == "detailsout")
            {
                tips = "出库";
                _params.inorout = "1";
            }
            else if (fieldName == "detailsin")
            {
                tips = "入库";
                _params.inorout = "2";
            }

            //out 开头的是出库序列号。
            if (Convert.ToString(_params.inorout) == "0")
            {
                if (Pack.stockOutEdit != null)
                {
                    _params.ktypeid = Pack.stockOutEdit.Value;
                    _params.ktypename = (Pack.stockOutEdit as EditBase).Text;
                }
                else
                {
                    IHashObject p = _params.ToHash();
                    Pack.SetSpecial_Ktype(p, "ktypeid", "ktypename");
                    _params.FromHash(p);
                }
            }

            // The prompt is returned even when a warehouse was found. The caller's CheckError
            // decides whether it is shown, based on an empty ktypeid.
            return string.Format("请先选择{0}仓库!", tips);
        }

        /// <summary>
        /// 单据序列号处理
        /// </summary>
        /// <param name="sender">选择序列号列</param>
        public void doSerialSelectorSelected(object sender, SelectorSelectedEventArgs e, AfterSerialRunner aftermulti)
        {
            // The selector action's multSelectedData, the owning grid and e are passed to the
            // callback. Which fill method runs is decided by whoever supplies aftermulti.
            aftermulti((e.Form.Action as SerialSelectorAction).multSelectedData, (sender as SelectorColumn).OwningGrid, e);
        }
        #endregion

        #region 查看序列号
        public void doViewOutSerial(object sender, SelectorShortcutPressEventArgs e)
        {//快捷键回车
            // A null e ends the shortcut handler at once; otherwise the key is cancelled and the
            // grid goes to ShowSerialDeal.
            if (e == null) { return; }
            e.Cancel = true;
            DataGrid grid = (sender as SelectorColumn).OwningGrid;
            ShowSerialDeal(grid);
        }

        public void doViewOutSerial(object sender, SelectorDoubleClickEventArgs e)
        {//双击事件
            // The double-click version follows the same steps as the shortcut handler: a null
            // check, Cancel, then ShowSerialDeal on the owning grid.
            if (e == null) { return; }
            e.Cancel = true;
            DataGrid grid = (sender as SelectorColumn).OwningGrid;
            ShowSerialDeal(grid);
        }

        /// <summary>
        /// Opens a modal list of the selected row's serials, but only when the grid is read-only
        /// and the row has a non-empty serial string. Any other case returns without showing
        /// anything.
        /// </summary>
        public void doDisplayRowSerial(object sender, EventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            IHashObject obj = grid.SelectedRowData;
            if (!grid.IsReadOnly) return;
            if (obj == null) return;
            if (!obj.ContainsKey("serial")) return;
            string ser = Convert.ToString(obj["serial"]);

            if (string.IsNullOrEmpty(ser)) return;
            // Empty parts are skipped, so only real serials are counted. For example, "AяяB"
            // splits into "A", "", "B" and gives serialcount 2.
            string[] array = ser.Split('я');//序列号分隔符
            HashObjectList lists = new HashObjectList();
            int rcount = 0;

            int start = 0, end = array.Length;

            for (; start < end; start++)
            {
                HashObject vo = new HashObject();
                if (array[start] != "")
                {
                    rcount++;
                    vo.Add("serial", array[start]);
                    lists.Add(vo);
                }
            }

            HashObject gridObj = new HashObject();
            gridObj.Add("details", lists);
            // The header pairs the bill code with "fullname(usercode)" of the row, for example
            // "Widget(W01)".
            gridObj.Add("billcode", (Pack.BillCode as EditControl).Value);
            gridObj.Add("pfullname", string.Format("{0}({1})", obj["fullname"], obj["usercode"]));
            gridObj.Add("serialcount", rcount);
            // The display action is created through ObjectFactory and run modally. The data source
            // is assigned from the form's Loaded event handler.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillSerialDisplayAction));
            action.ExecuteModal();
            action.Form.Loaded += (sender_, e_) =>
            {
                action.Form.DataSource = gridObj;
            };
        }

        public void ShowSerialDeal(DataGrid grid)
        {
        }

        #endregion

        #region 显示是否输入序列号及校验是否序列号强制管理
        /// <summary>
        /// Shows a check mark when the row has a non-empty serial string, and clears the text for
        /// any other row.
        /// </summary>
        public void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject rowdata = e.RowData.As<IHashObject>();
            if (rowdata != null
                && rowdata.ContainsKey("serial")
                && !string.IsNullOrEmpty(Convert.ToString(rowdata["serial"])))
            {
                e.Text = "√";
            }
            else
            { e.Text = ""; }
        }
        /// <summary>
        /// Unlike doGetSNDisplayText, this handler never clears e.Text. A row without serials, or
        /// any column other than the two named, keeps the text e already carries.
        /// </summary>
        public void doStockCheckGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject rowdata = e.RowData.As<IHashObject>();
            if (rowdata == null)
                return;
            //312923 增加盘点序列号

            if (e.Column.DataField == "serialsel" && rowdata != null
                && rowdata.ContainsKey("serial")
                && !string.IsNullOrEmpty(Convert.ToString(rowdata["serial"])))
            {
                // The serialsel column reflects "serial" and the stockcheckserial column reflects
                // "stockcheckserial". Each mark depends only on its own string.
                e.Text = "√";
            }
            if (e.Column.DataField == "stockcheckserialsel" && rowdata != null
                && rowdata.ContainsKey("stockcheckserial")
                && !string.IsNullOrEmpty(Convert.ToString(rowdata["stockcheckserial"])))
            {
                e.Text = "√";
            }
        }
        #endregion

        #region 检测数量与不同的序列号是否匹配
        /// <summary>
        /// 选择序列时,检测商品数量与序列号个数是否匹配
        /// </summary>
        /// <param name="grid">单据表格</param>
        /// <param name="multData">序列号数据集合</param>
        /// <returns>商品数量与序列号个数是否匹配</returns>
        public bool CheckQtyAndSerial(DataGrid grid, HashObjectList multData)
        {
            // Outside a promotion (see CheckIsPromo) the count is not checked and the result is
            // always true.
            if (!CheckIsPromo())
                return true;
            IHashObject data = grid.SelectedRowData;
            if (data == null) { data = new HashObject(); }
            // A row without goods (no usercode) fails the check outright.
            if (string.IsNullOrEmpty(data.GetValue<string>("usercode", string.Empty)))
                return false;

            int addCount = multData.Count;
            int existCount = 0;
            if (data.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(data["serial"])))
            {//若当前行已有序列号，则检测商品数量；否则不进行检测
                // Existing serials are counted only when the row already has a serial string;
                // otherwise existCount stays 0.
                existCount = Convert.ToString(data["serial"]).Split('я').Length;
            }
            int goodsQty = data.GetValue<int>("qty");

            // The quantity must cover old and new serials together. For example, qty 5 with "AяB"
            // already present and 3 selected gives 5 >= 5, which is true; selecting 4 gives false.
            return goodsQty >= (existCount + addCount);
        }
        #endregion

        #region 填充序列号
        /// <summary>
        /// 设置grid当前行选中序列号
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="multData"></param>
        /// <param name="e"></param>
        public void doFillGridSerial(DataGrid grid, HashObjectList multData, SelectorSelectedEventArgs e)
        {
            // Writes the selector's chosen serials into the grid. A row that already has goods
            // takes them all through GridSerialForeachModifyData. An empty row is filled item by
            // item, appending rows for other goods.
            IHashObject selectedData = grid.SelectedRowData;
            if (selectedData == null)
            {
                selectedData = new HashObject();
            }

            StringBuilder errorsRow = new StringBuilder();
            StringBuilder errorsGrid = new StringBuilder();

            // Returns at once when the row has no usercode, so exactly one of this call and the
            // loop below does the work.
            GridSerialForeachModifyData(grid, multData, e, selectedData, errorsRow, errorsGrid);

            int start;
            if (string.IsNullOrEmpty(selectedData.GetValue<string>("usercode", string.Empty)))
            {
                start = 1;
                foreach (HashObject item in multData)
                {
                    if (start == 1)
                    {
                        // The first item replaces the empty selected row, after grid-duplicate and
                        // same-goods checks in doFillGridSerialExtracted.
                        doFillGridSerialExtracted(grid, e, errorsGrid, item, () => grid.ModifySelectedRowData(item));
                    }
                    else
                    {
                        // Re-read on each pass, so later items are compared with the row the grid
                        // now has selected, not the original one.
                        selectedData = grid.SelectedRowData;
                        if (selectedData != null && !string.IsNullOrEmpty(selectedData.GetValue<string>("typeid", string.Empty)))
                        {
                            // An item for the same goods (same typeid) is merged into that row's
                            // serial string. Other goods get a new appended row.
                            if (item["typeid"].ToString() == selectedData["typeid"].ToString())
                            {
                                GridSerialQtyModifyData(grid, e, selectedData, errorsRow, errorsGrid, item);
                            }
                            else
                            {
                                doFillGridSerialExtracted(grid, e, errorsGrid, item, () =>
                                {
                                    grid.CheckCanAppend();
                                    grid.AppendRowData(item);
                                });
                            }
                        }
                        else
                        {
                            // When the current row has no goods yet, the item is written over it
                            // instead of appending.
                            doFillGridSerialExtracted(grid, e, errorsGrid, item, () => grid.ModifySelectedRowData(item));
                        }
                    }
                    // start counts every item, including rejected ones. If the first item is a
                    // duplicate, the next accepted item follows the non-first path.
                    start++;
                }
            }
            // Row-level and grid-level duplicates are gathered into one message and raised once
            // with CheckAlert, after every item has been tried.
            string error = string.Empty;
            if (errorsRow.Length > 0)
            {
                error = string.Format("{0}{1}{2}", "您录入的序列号【", errorsRow.ToString(), "】与本行商品已录入的序列号有重复！");
            }
            if (errorsGrid.Length > 0)
            {
                error += string.Format("{0}{1}{2}", "您录入的序列号", errorsGrid.ToString(), "商品已录入的序列号有重复！");
            }
            UIUtils.CheckAlert(errorsRow.Length > 0 || errorsGrid.Length > 0, error);
        }

        /// <summary>
        /// 盘点单填充序列号方法，添加商品盘点使用
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="multData"></param>
        /// <param name="e"></param>
        public void doFillStockCheckGridSerial(DataGrid grid, HashObjectList multData, SelectorSelectedEventArgs e)
        {
            // Works like doFillGridSerial but on stocktake serials. For goods-count mode it uses
            // the stocktake merge and stocktake row helpers.
            IHashObject selectedData = grid.SelectedRowData;
            if (selectedData == null)
            {
                selectedData = new HashObject();
            }

            StringBuilder errorsRow = new StringBuilder();
            StringBuilder errorsGrid = new StringBuilder();

            if (Pack.Form.FindControl("StockCheckWay") != null)
            {
                Button btnOpenWay = Pack.Form.FindControl("StockCheckWay") as Button;
                // Goods-count mode is recognised by the StockCheckWay button's caption. Any other
                // caption, or no such button, merges into the ordinary "serial" field.
                if (btnOpenWay != null && ((ButtonBase)btnOpenWay).Text == "商品盘点")
                {
                    GridStockCheckSerialForeachModifyData(grid, multData, e, selectedData, errorsRow, errorsGrid);
                }
                else
                {
                    GridSerialForeachModifyData(grid, multData, e, selectedData, errorsRow, errorsGrid);
                }
            }
            else
            {
                GridSerialForeachModifyData(grid, multData, e, selectedData, errorsRow, errorsGrid);
            }

            int start;
            if (string.IsNullOrEmpty(selectedData.GetValue<string>("usercode", string.Empty)))
            {
                start = 1;
                foreach (HashObject item in multData)
                {
                    if (start == 1)
                    {
                        doStockCheckFillGridSerialExtracted(grid, e, errorsGrid, item, () => grid.ModifySelectedRowData(item));    //处理一行
                    }
                    else
                    {
                        selectedData = grid.SelectedRowData;
                        if (selectedData != null && !string.IsNullOrEmpty(Convert.ToString(selectedData.GetValue<string>("typeid"))))
                        {
                            if (item["typeid"].ToString() == selectedData["typeid"].ToString())
                            {
                                // Same-goods items merge into "stockcheckserial" through
                                // StockCheckGridSerialQtyModifyData. Appending and overwriting go
                                // through doStockCheckFillGridSerialExtracted.
                                StockCheckGridSerialQtyModifyData(grid, e, selectedData, errorsRow, errorsGrid, item);
                            }
                            else
                            {
                                doStockCheckFillGridSerialExtracted(grid, e, errorsGrid, item, () =>
                                {
                                    grid.CheckCanAppend();
                                    grid.AppendRowData(item);
                                });
                            }
                        }
                        else
                        {
                            doStockCheckFillGridSerialExtracted(grid, e, errorsGrid, item, () => grid.ModifySelectedRowData(item));
                        }
                    }
                    start++;
                }
            }
            string error = string.Empty;
            if (errorsRow.Length > 0)
            {
                error = string.Format("{0}{1}{2}", "您录入的序列号【", errorsRow.ToString(), "】与本行商品已录入的序列号有重复！");
            }
            if (errorsGrid.Length > 0)
            {
                error += string.Format("{0}{1}{2}", "您录入的序列号", errorsGrid.ToString(), "商品已录入的序列号有重复！");
            }
            UIUtils.CheckAlert(errorsRow.Length > 0 || errorsGrid.Length > 0, error);
        }

        /// <summary>
        /// 单据输入序列号  回车添加模式
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="multData"></param>
        /// <param name="e"></param>
        public void doFillStockCheckGridSerial(DataGrid grid, HashObjectList multData, MockSelectorEnterPressEventArgs e, ref bool isneedFocusNextRow)
        {
            // Enter-key version of stocktake entry. It reports through isneedFocusNextRow whether
            // the caret should move to a new row; any duplicate forces that flag to false at the
            // end.
            IHashObject selectedData = grid.SelectedRowData;
            if (selectedData == null)
            {
                selectedData = new HashObject();
            }

            StringBuilder errorsRow = new StringBuilder();
            StringBuilder errorsGrid = new StringBuilder();

            // Several selected serials are always merged into an existing row. A single scanned
            // serial is merged only when it matches the row, as tested below.
            bool needPaste = true;  //是否需要粘贴

            #region  该情况就是商品盘点时，在表体扫入已存在商品明细的序列号，不进行粘贴而直接加数量
            if (multData.Count == 1)
            {
                needPaste = false;
                var msData = multData[0];
                // A single serial matches when serial relations are on and each of goods number,
                // production date, valid date and item is either empty on the row or equal. The
                // row's goodsnumberprice must be -1 or equal too.
                if (UserConfig.serialRelation
                    && (string.IsNullOrEmpty(selectedData.GetValue<string>("goodsnumber", string.Empty)) || msData.GetValue<string>("goodsnumber", "") == selectedData.GetValue<string>("goodsnumber", string.Empty))
                    && (string.IsNullOrEmpty(selectedData.GetValue<string>("producedate", string.Empty)) || msData.GetValue<string>("producedate", string.Empty) == selectedData.GetValue<string>("producedate", string.Empty))
                    && (string.IsNullOrEmpty(selectedData.GetValue<string>("validdate", string.Empty)) || msData.GetValue<string>("validdate", string.Empty) == selectedData.GetValue<string>("validdate", string.Empty))
                    && (string.IsNullOrEmpty(selectedData.GetValue<string>("itemid", string.Empty)) || msData.GetValue<string>("itemid", string.Empty) == selectedData.GetValue<string>("itemid", string.Empty))
                    && (selectedData.GetValue<decimal>("goodsnumberprice", 0m) == -1 || msData.GetValue<decimal>("goodsnumberprice", 0m) == selectedData.GetValue<decimal>("goodsnumberprice", 0m)))
                    needPaste = true;
            }

            #endregion
            if (!string.IsNullOrEmpty(selectedData.GetValue<string>("usercode", string.Empty)) && needPaste)
            {
                if (selectedData == null && Pack.Form.FindControl("StockCheckWay") != null)
                {
                    Button btnOpenWay = Pack.Form.FindControl("StockCheckWay") as Button;
                    if (btnOpenWay != null && ((ButtonBase)btnOpenWay).Text == "商品盘点")
                    {
                        GridStockCheckSerialForeachModifyData(grid, multData, selectedData, errorsRow, errorsGrid, ref isneedFocusNextRow);
                    }
                }
                else
                {
                    // Merges each item into the selected row's "stockcheckserial", and sets
                    // isneedFocusNextRow true after any accepted serial.
                    GridSerialForeachModifyData(grid, multData, selectedData, errorsRow, errorsGrid, ref isneedFocusNextRow);
                }
            }
            else
            {
                // Used for an empty row or a single non-matching scan. Items are placed one by
                // one, with SerialStockCheckExitPtype consulted first for each.
                int start = 1;
                foreach (HashObject item in multData)
                {
                    if (start == 1)
                    {
                        doFillGridSerialExtracted(grid, errorsGrid, item, () => grid.ModifySelectedRowData(item), ref isneedFocusNextRow);  //处理一行
                    }
                    else
                    {
                        selectedData = grid.SelectedRowData;
                        if (selectedData != null && !string.IsNullOrEmpty(Convert.ToString(selectedData.GetValue<string>("typeid"))))
                        {
                            if (item["typeid"].ToString() == selectedData["typeid"].ToString())
                            {
                                StockCheckGridSerialQtyModifyData(grid, e, selectedData, errorsRow, errorsGrid, item);
                            }
                            else
                            {
                                doFillGridSerialExtracted(grid, errorsGrid, item, () =>
                                {
                                    grid.CheckCanAppend();
                                    grid.AppendRowData(item);
                                }, ref isneedFocusNextRow);
                            }
                        }
                        else
                        {
                            doFillGridSerialExtracted(grid, errorsGrid, item, () => grid.ModifySelectedRowData(item), ref isneedFocusNextRow);
                        }
                    }
                    start++;
                }
                // The row-by-row path always keeps the caret in the current cell. Moving on is
                // left to isneedFocusNextRow.
                e.FocusNext = false;
            }
            string error = string.Empty;
            if (errorsRow.Length > 0)
            {
                error = string.Format("{0}{1}{2}", "您录入的序列号【", errorsRow.ToString(), "】与本行商品已录入的序列号有重复！");
            }
            if (errorsGrid.Length > 0)
            {
                error += string.Format("{0}{1}{2}", "您录入的序列号", errorsGrid.ToString(), "商品已录入的序列号有重复！");
            }
            // A duplicate anywhere means no new row is added, even if other items in the same
            // batch were accepted.
            if (errorsRow.Length > 0 || errorsGrid.Length > 0) { isneedFocusNextRow = false; }   //当序列号已经存在的时候，不需要增加下一行
            UIUtils.CheckAlert(errorsRow.Length > 0 || errorsGrid.Length > 0, error);
        }


        /// <summary>
        /// 序列号填充，一条商品对应一条序列号信息
        /// 增加序列号整单处理
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="multData"></param>
        /// <param name="e"></param>
        public void doFillGrideachRowSerial(DataGrid grid, HashObjectList multData, SelectorSelectedEventArgs e)
        {
            // Fills rows with one serial each, as on the serial edit bill. Every accepted serial
            // becomes its own row with qty 1, instead of joining one row's serial string.
            IHashObject selectedData = grid.SelectedRowData;
            if (selectedData == null)
            {
                selectedData = new HashObject();
            }

            StringBuilder errorsRow = new StringBuilder();
            StringBuilder errorsGrid = new StringBuilder();

            // Returns at once for a row without goods, so only one of this call and the loop below
            // places items.
            SerialEditBillFillMultSerial(grid, multData, e, selectedData, errorsRow, errorsGrid);//验证单据内是否有重复输入的序列号
            int start;
            if (string.IsNullOrEmpty(selectedData.GetValue<string>("usercode", string.Empty)))
            {
                start = 1;
                foreach (HashObject item in multData)
                {
                    if (start == 1)
                    {
                        // Only the grid-wide duplicate check applies here. The returned item
                        // replaces the selected row as it is.
                        if (!Serials.SerialSameGridCheck(grid, item["serial"].ToString(), errorsGrid))
                            grid.ModifySelectedRowData(item);
                    }
                    else
                    {
                        selectedData = grid.SelectedRowData;
                        if (selectedData != null && !string.IsNullOrEmpty(Convert.ToString(selectedData.GetValue<string>("typeid"))))
                        {
                            if (!Serials.SerialSameGridCheck(grid, item["serial"].ToString(), errorsGrid))
                            {
                                grid.CheckCanAppend();
                                grid.AppendRowData(item);
                                // Only the append path asks the selector to move focus on.
                                e.FocusNext = true;
                            }
                        }
                        else
                        {
                            if (!Serials.SerialSameGridCheck(grid, item["serial"].ToString(), errorsGrid))
                                grid.ModifySelectedRowData(item);
                        }
                    }
                    start++;
                }
            }
            string error = string.Empty;
            if (errorsRow.Length > 0)
            {
                error = string.Format("{0}{1}{2}", "您录入的序列号【", errorsRow.ToString(), "】与本行商品已录入的序列号有重复！");
            }
            if (errorsGrid.Length > 0)
            {
                error += string.Format("{0}{1}{2}", "您录入的序列号", errorsGrid.ToString(), "商品已录入的序列号有重复！");
            }
            UIUtils.CheckAlert(errorsRow.Length > 0 || errorsGrid.Length > 0, error);
        }

        /// <summary>
        /// 作为每行的一条商品输入每一条序列号
        /// 用于填充选择序列号
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="multData"></param>
        /// <param name="e"></param>
        private void SerialEditBillFillMultSerial(DataGrid grid, HashObjectList multData, SelectorSelectedEventArgs e, IHashObject selectedData, StringBuilder errorsRow, StringBuilder errorsGrid)
        {
            // Copies the selected goods row once per accepted serial, replacing its serial, state,
            // in/out partner and time fields, and warehouse with the serial's own.
            if (string.IsNullOrEmpty(selectedData.GetValue<string>("usercode", string.Empty)))
                return;


            int start = 1;

            foreach (HashObject item in multData)
            {
                if (!Serials.SerialSameCheck(selectedData, item["serial"].ToString(), errorsRow)
                    && !Serials.SerialSameGridCheck(grid, item["serial"].ToString(), errorsGrid))
                {
                    HashObject seltedData = new HashObject();

                    // Each copy starts from the selected row's current values, so later copies
                    // repeat the goods, price and other fields of the original row.
                    selectedData.CopyTo(seltedData);
                    seltedData["serial"] = item["serial"];
                    seltedData["serialsel"] = item["serial"];
                    seltedData["state"] = item["state"];
                    seltedData["nstate"] = item["nstate"];
                    seltedData["gfullname"] = item["gfullname"];
                    seltedData["btypeid1"] = item["btypeid1"];
                    seltedData["inktypetime"] = item["inktypetime"];
                    seltedData["xfullname"] = item["xfullname"];
                    seltedData["btypeid2"] = item["btypeid2"];
                    seltedData["outktypetime"] = item["outktypetime"];
                    // One serial per row, so qty is always 1 on these copies.
                    seltedData["qty"] = 1;
                    seltedData["ktypeid"] = item["ktypeid"];   //将这个序列号所在的仓库，设置到行仓库
                    seltedData["kfullname"] = item["kfullname"];
                    // The first item writes over the selected row. Because start also counts
                    // rejected items, a duplicate first serial makes the next accepted one append
                    // instead.
                    if (start == 1)
                        grid.ModifySelectedRowData(seltedData);
                    else
                    {
                        // Appended copies get an empty newserial, so they do not inherit it from
                        // the copied row.
                        seltedData["newserial"] = "";
                        grid.CheckCanAppend();
                        grid.AppendRowData(seltedData);
                    }
                    e.FocusNext = false;
                }
                e.FocusNext = false;

                start++;
            }
        }

        /// <summary>
        /// Merges a same-goods item into the selected row. It stops on a row or grid duplicate, and
        /// also when SerialCheckExitPtype returns true.
        /// </summary>
        private void GridSerialQtyModifyData(DataGrid grid, SelectorSelectedEventArgs e, IHashObject selectedData, StringBuilder errorsRow, StringBuilder errorsGrid, HashObject item)
        {
            if (Serials.SerialSameCheck(selectedData, item["serial"].ToString(), errorsRow) || Serials.SerialSameGridCheck(grid, item["serial"].ToString(), errorsGrid))
                return;
            if (!Serials.SerialCheckExitPtype(Pack, grid, item))
            {
                // The row's count follows the joined string. For example, "AяB" plus "C" gives qty
                // 3, which NewQtyChange then recalculates.
                selectedData["serial"] = string.Format("{0}я{1}", selectedData["serial"], item["serial"]);
                //初始化数量
                selectedData["qty"] = selectedData["serial"].ToString().Split('я').Length;
                new GridCalcRunnerNew(Pack).NewQtyChange(selectedData);
                // With cost-sale checked, price is zeroed and PriceChange runs after NewQtyChange,
                // so the price recalculation sees the new quantity.
                if (Pack.costSaleCheck.IsChecked)
                {
                    selectedData["price"] = 0;
                    new GridCalcRunnerNew(Pack).PriceChange(selectedData);
                }
                // The row takes the item's free-item, cargo, date, goods-number and cost fields,
                // so the last merged serial sets these row attributes.
                selectedData["itemid"] = item["itemid"];
                selectedData["itemname"] = item["itemname"];
                selectedData["iscombined"] = item["iscombined"];
                selectedData["cargoid"] = item["cargoid"];
                selectedData["producedate"] = item["producedate"];
                selectedData["validdate"] = item["validdate"];
                selectedData["cargofullname"] = item["cargofullname"];
                selectedData["goodsnumber"] = item["goodsnumber"];
                selectedData["costprice"] = item["costprice"];

                grid.ModifySelectedRowData(selectedData);
                e.FocusNext = false;
            }
            e.FocusNext = false;
        }

        private void StockCheckGridSerialQtyModifyData(DataGrid grid, SelectorSelectedEventArgs e, IHashObject selectedData, StringBuilder errorsRow, StringBuilder errorsGrid, HashObject item)
        {
            // Stocktake version of the merge, keyed on "stockcheckserial". boolother is filled by
            // SerialStockCheckExitPtype but not read afterwards.
            if (!Serials.StockCheckSerialSameCheck(selectedData, item["stockcheckserial"].ToString(), errorsRow) &&
                !Serials.StockCheckSerialSameGridCheck(grid, item["stockcheckserial"].ToString(), errorsGrid))
            {
                bool boolother = false;
                if (!Serials.SerialStockCheckExitPtype(Pack, grid, (IHashObject)item, ref boolother))
                {
                    selectedData["stockcheckserial"] = string.Format("{0}я{1}", selectedData["stockcheckserial"], item["stockcheckserial"]);
                    //初始化数量
                    selectedData["qty"] = selectedData["stockcheckserial"].ToString().Split('я').Length;
                    new GridCalcRunnerNew(Pack).NewQtyChange(selectedData);
                    if (Pack.costSaleCheck.IsChecked)
                    {
                        selectedData["price"] = 0;
                        new GridCalcRunnerNew(Pack).PriceChange(selectedData);
                    }
                    // Values are read with defaults, so a missing itemid or date becomes "" and a
                    // missing iscombined becomes 0 instead of null.
                    selectedData["itemid"] = item.GetValue<string>("itemid", "");
                    selectedData["itemname"] = item.GetValue<string>("itemname", "");
                    selectedData["iscombined"] = item.GetValue<int>("iscombined", 0);
                    selectedData["cargoid"] = item["cargoid"];
                    selectedData["producedate"] = item.GetValue<string>("producedate", "");
                    selectedData["validdate"] = item.GetValue<string>("validdate", "");
                    selectedData["cargofullname"] = item["cargofullname"];
                    selectedData["goodsnumber"] = item["goodsnumber"];
                    selectedData["costprice"] = item["costprice"];

                    grid.ModifySelectedRowData(selectedData);
                    e.FocusNext = false;
                }
            }
            e.FocusNext = false;
        }

        private void StockCheckGridSerialQtyModifyData(DataGrid grid, MockSelectorEnterPressEventArgs e, IHashObject selectedData, StringBuilder errorsRow, StringBuilder errorsGrid, HashObject item)
        {
            // Enter-key variant of the stocktake merge. Apart from the argument type, it differs
            // only in copying item values directly without defaults.
            if (!Serials.StockCheckSerialSameCheck(selectedData, item["stockcheckserial"].ToString(), errorsRow) &&
                !Serials.StockCheckSerialSameGridCheck(grid, item["stockcheckserial"].ToString(), errorsGrid))
            {
                bool boolother = false;
                if (!Serials.SerialStockCheckExitPtype(Pack, grid, (IHashObject)item, ref boolother))
                {
                    selectedData["stockcheckserial"] = string.Format("{0}я{1}", selectedData["stockcheckserial"], item["stockcheckserial"]);
                    //初始化数量
                    selectedData["qty"] = selectedData["stockcheckserial"].ToString().Split('я').Length;
                    new GridCalcRunnerNew(Pack).NewQtyChange(selectedData);
                    if (Pack.costSaleCheck.IsChecked)
                    {
                        selectedData["price"] = 0;
                        new GridCalcRunnerNew(Pack).PriceChange(selectedData);
                    }
                    selectedData["itemid"] = item["itemid"];
                    selectedData["itemname"] = item["itemname"];
                    selectedData["iscombined"] = item["iscombined"];
                    selectedData["cargoid"] = item["cargoid"];
                    selectedData["producedate"] = item["producedate"];
                    selectedData["validdate"] = item["validdate"];
                    selectedData["cargofullname"] = item["cargofullname"];
                    selectedData["goodsnumber"] = item["goodsnumber"];
                    selectedData["costprice"] = item["costprice"];

                    grid.ModifySelectedRowData(selectedData);
                    e.FocusNext = false;
                }
            }
            e.FocusNext = false;
        }

        /// <summary>
        /// Merges every non-duplicate selected serial into one goods row and may recount qty.
        /// Prices are recalculated only under the buy/sale calculation rules below.
        /// </summary>
        private void GridSerialForeachModifyData(DataGrid grid, HashObjectList multData, SelectorSelectedEventArgs e, IHashObject selectedData, StringBuilder errorsRow, StringBuilder errorsGrid)
        {
            if (string.IsNullOrEmpty(selectedData.GetValue<string>("usercode", string.Empty)))
                return;
            // Bill types in these lists recalc price when their buy or sale rule is 0. Types in
            // both lists, such as InBill and OutBill, recalc when either rule is 0.
            List<BillType> BuyBaseCalcuRuleModules = new List<BillType>() { BillType.InBill, BillType.BuyBill, BillType.BuyOutBill, BillType.ConsignmentOutInStockBill,
                                                                      BillType.OutBill, BillType.OutRetailBill, BillType.BuyReturnBill, BillType.BuyReturnOutBill, BillType.SaleReturnBill,
                                                                     BillType.BuySalePurchesBill,BillType.SaleBuyPurchesBill,BillType.StocketransferWayBillBill};
            List<BillType> SaleBaseCalcuRuleModules = new List<BillType>() { BillType.SaleBill, BillType.PosSaleBill, BillType.OutBill, BillType.OutRetailBill, BillType.ConsignmentOutInStockBill,
                                                                        BillType.OutStockBill, BillType.RefundBill, BillType.InBill, BillType.BuyBill, BillType.ConsignmentReturnsBill,
                                                                        BillType.BuySalePurchesBill,BillType.SaleBuyPurchesBill,BillType.StocketransferWayBillBill};
            int start = 1;
            foreach (HashObject item in multData)
            {
                if (!Serials.SerialSameCheck(selectedData, item["serial"].ToString(), errorsRow)
                    && !Serials.SerialSameGridCheck(grid, item["serial"].ToString(), errorsGrid))
                {
                    // Separators at either end of the old string are trimmed before joining. For
                    // example, "AяBя" plus "C" gives "AяBяC", so the count below is 3 rather than
                    // 4.
                    selectedData["serial"] = string.IsNullOrEmpty(selectedData.GetValue<string>("serial", "")) ? item["serial"] : string.Format("{0}я{1}", selectedData.GetValue<string>("serial").Trim('я'), item["serial"]);

                    // Qty is recounted when the bill is not under audit. Under audit it is
                    // recounted only for isallchange 1 outside a promotion.
                    if (!Pack._auditFlag || (Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1 && !CheckIsPromo()))
                    {
                        int serialcount = selectedData["serial"].ToString().Split('я').Length;
                        //677060 返利单不需要设置序列号数量
                        if (Pack.BillType != BillType.RebateBill && string.IsNullOrEmpty(selectedData.GetValue<string>("couponcode", string.Empty)))
                        {
                            // Rebate bills and rows with a coupon code keep their quantity, but
                            // the calculation steps below still run.
                            selectedData["qty"] = serialcount;
                        }

                        var calc = new GridCalcRunnerNew(Pack);
                        // Assembly bills update cost totals before the quantity recalculation.
                        if (Pack.BillType == BillType.AssemsBill)   //组装单的组装需要先更新成本
                        {
                            calc._CalcCostTotal(selectedData);
                        }
                        calc.NewQtyChange(selectedData);
                        if (Pack.costSaleCheck.IsChecked)
                        {
                            selectedData["price"] = 0;
                        }

                        //BaseCalcuRule 采购成本优先，销售售价优先，ID=677505
                        if ((BuyBaseCalcuRuleModules.Contains(Pack.BillType) && UserConfig.BuyBaseCalcuRule == 0)
                                    || (SaleBaseCalcuRuleModules.Contains(Pack.BillType) && UserConfig.SaleBaseCalcuRule == 0))
                        {
                            // Runs for the listed bill types when their rule is 0. Other bill
                            // types keep whatever price NewQtyChange and the cost-sale reset left.
                            calc.PriceChange(selectedData);
                        }
                    }

                    // The row always takes the warehouse of the serial just merged, even when
                    // quantity and price were not recalculated.
                    selectedData["ktypeid"] = item["ktypeid"];
                    selectedData["kfullname"] = item["kfullname"];
                    // The other row attributes follow the serial only when serial relations are
                    // enabled.
                    if (UserConfig.serialRelation)
                    {
                        selectedData["itemid"] = item["itemid"];
                        selectedData["itemname"] = item["itemname"];
                        selectedData["iscombined"] = item["iscombined"];
                        selectedData["cargoid"] = item["cargoid"];
                        selectedData["producedate"] = item["producedate"];
                        selectedData["validdate"] = item["validdate"];
                        selectedData["cargofullname"] = item["cargofullname"];
                        selectedData["goodsnumber"] = item["goodsnumber"];
                        selectedData["costprice"] = item["costprice"];
                    }
                    grid.ModifySelectedRowData(selectedData);
                    e.FocusNext = false;
                }
                e.FocusNext = false;
                start++;
            }
        }

        /// <summary>
        /// Enter-key merge for a goods row, working on "stockcheckserial". For a row without goods
        /// it only clears isneedFocusNextRow.
        /// </summary>
        private void GridSerialForeachModifyData(DataGrid grid, HashObjectList multData, IHashObject selectedData, StringBuilder errorsRow, StringBuilder errorsGrid, ref bool isneedFocusNextRow)
        {
            if (string.IsNullOrEmpty(selectedData.GetValue<string>("usercode", string.Empty)))
            {
                isneedFocusNextRow = false;
            }
            else
            {
                int start = 1;
                foreach (HashObject item in multData)
                {
                    if (!Serials.StockCheckSerialSameCheck(selectedData, item["stockcheckserial"].ToString(), errorsRow)
                        && !Serials.StockCheckSerialSameGridCheck(grid, item["stockcheckserial"].ToString(), errorsGrid))
                    {
                        selectedData["stockcheckserial"] = string.IsNullOrEmpty(selectedData.GetValue<string>("stockcheckserial", "")) ? item["stockcheckserial"] : string.Format("{0}я{1}", selectedData.GetValue<string>("stockcheckserial"), item["stockcheckserial"]);

                        if (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1)
                        {
                            // Under a promotion the serial string grows but qty and prices are
                            // left alone.
                            if (!CheckIsPromo())
                            {
                                //286845，促销单不需要处理

                                selectedData["qty"] = selectedData["stockcheckserial"].ToString().Split('я').Length;

                                var calc = new GridCalcRunnerNew(Pack);
                                if (Pack.BillType == BillType.AssemsBill)   //组装单的组装需要先更新成本
                                {
                                    calc._CalcCostTotal(selectedData);
                                }
                                calc.NewQtyChange(selectedData);
                                if (Pack.costSaleCheck.IsChecked)
                                {
                                    selectedData["price"] = 0;
                                }
                                calc.PriceChange(selectedData);
                            }
                        }

                        selectedData["ktypeid"] = item["ktypeid"];
                        selectedData["kfullname"] = item["kfullname"];
                        if (UserConfig.serialRelation)
                        {
                            selectedData["itemid"] = item.GetValue<int>("itemid", 0);
                            selectedData["itemname"] = item.GetValue<string>("itemname", string.Empty);
                            // The item's iscombined is read as a bool and stored as 1 or 0.
                            // Missing ids read as 0 and missing text as "".
                            if (item.GetValue<bool>("iscombined"))
                                selectedData["iscombined"] = 1;
                            else
                                selectedData["iscombined"] = 0;

                            selectedData["cargoid"] = item.GetValue<int>("cargoid", 0);
                            selectedData["producedate"] = item.GetValue<string>("producedate", string.Empty);
                            selectedData["validdate"] = item.GetValue<string>("validdate", string.Empty);
                            selectedData["cargofullname"] = item.GetValue<string>("cargofullname", string.Empty);
                            selectedData["goodsnumber"] = item.GetValue<string>("goodsnumber", string.Empty);
                            selectedData["costprice"] = item["costprice"];
                        }
                        grid.ModifySelectedRowData(selectedData);
                        // Set after any accepted serial and never reset to false here. One
                        // accepted item is enough to request the next row.
                        isneedFocusNextRow = true;
                    }
                    start++;
                }
            }
        }

        /// <summary>
        /// Stocktake merge for the selector path. It writes "stockcheckserial", recounts qty
        /// outside a promotion and recalculates price, then copies the serial's attributes.
        /// </summary>
        private void GridStockCheckSerialForeachModifyData(DataGrid grid, HashObjectList multData, SelectorSelectedEventArgs e, IHashObject selectedData, StringBuilder errorsRow, StringBuilder errorsGrid)
        {
            if (string.IsNullOrEmpty(selectedData.GetValue<string>("usercode", string.Empty)))
                return;

            int start = 1;
            foreach (HashObject item in multData)
            {
                if (!Serials.StockCheckSerialSameCheck(selectedData, item["stockcheckserial"].ToString(), errorsRow)
                    && !Serials.StockCheckSerialSameGridCheck(grid, item["stockcheckserial"].ToString(), errorsGrid))
                {
                    selectedData["stockcheckserial"] = string.IsNullOrEmpty(selectedData.GetValue<string>("stockcheckserial", "")) ? item["stockcheckserial"] : string.Format("{0}я{1}", selectedData.GetValue<string>("stockcheckserial"), item["stockcheckserial"]);

                    if (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1)
                    {
                        if (!CheckIsPromo())
                        {
                            //286845，促销单不需要处理

                            selectedData["qty"] = selectedData["stockcheckserial"].ToString().Split('я').Length;

                            var calc = new GridCalcRunnerNew(Pack);
                            if (Pack.BillType == BillType.AssemsBill)   //组装单的组装需要先更新成本
                            {
                                calc._CalcCostTotal(selectedData);
                            }
                            calc.NewQtyChange(selectedData);
                            if (Pack.costSaleCheck.IsChecked)
                            {
                                selectedData["price"] = 0;
                            }
                            calc.PriceChange(selectedData);
                        }
                    }

                    selectedData["ktypeid"] = item["ktypeid"];
                    selectedData["kfullname"] = item["kfullname"];
                    if (UserConfig.serialRelation)
                    {
                        selectedData["itemid"] = item.GetValue<int>("itemid", 0);
                        selectedData["itemname"] = item.GetValue<string>("itemname", string.Empty);
                        // Here iscombined is read as an int with default 0, while the Enter-key
                        // ordinary merge converts a bool.
                        selectedData["iscombined"] = item.GetValue<int>("iscombined", 0);
                        selectedData["cargoid"] = item.GetValue<int>("cargoid", 0);
                        selectedData["producedate"] = item.GetValue<string>("producedate", string.Empty);
                        selectedData["validdate"] = item.GetValue<string>("validdate", string.Empty);
                        selectedData["cargofullname"] = item.GetValue<string>("cargofullname", string.Empty);
                        selectedData["goodsnumber"] = item.GetValue<string>("goodsnumber", string.Empty);
                        selectedData["costprice"] = item["costprice"];
                    }
                    grid.ModifySelectedRowData(selectedData);
                    e.FocusNext = false;
                }
                e.FocusNext = false;
                start++;
            }
        }

        /// <summary>
        /// Enter-key stocktake merge used in goods-count mode. It reports success through
        /// isneedFocusNextRow in the same way as the Enter-key ordinary merge.
        /// </summary>
        private void GridStockCheckSerialForeachModifyData(DataGrid grid, HashObjectList multData, IHashObject selectedData, StringBuilder errorsRow, StringBuilder errorsGrid, ref bool isneedFocusNextRow)
        {
            if (string.IsNullOrEmpty(selectedData.GetValue<string>("usercode", string.Empty)))
            {
                isneedFocusNextRow = false;
            }
            else
            {
                int start = 1;
                foreach (HashObject item in multData)
                {
                    if (!Serials.StockCheckSerialSameCheck(selectedData, item["stockcheckserial"].ToString(), errorsRow)
                        && !Serials.StockCheckSerialSameGridCheck(grid, item["stockcheckserial"].ToString(), errorsGrid))
                    {
                        selectedData["stockcheckserial"] = string.IsNullOrEmpty(selectedData.GetValue<string>("stockcheckserial", "")) ? item["stockcheckserial"] : string.Format("{0}я{1}", selectedData.GetValue<string>("stockcheckserial"), item["stockcheckserial"]);

                        if (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1)
                        {
                            if (!CheckIsPromo())
                            {
                                //286845，促销单不需要处理

                                selectedData["qty"] = selectedData["stockcheckserial"].ToString().Split('я').Length;

                                var calc = new GridCalcRunnerNew(Pack);
                                if (Pack.BillType == BillType.AssemsBill)   //组装单的组装需要先更新成本
                                {
                                    calc._CalcCostTotal(selectedData);
                                }
                                calc.NewQtyChange(selectedData);
                                if (Pack.costSaleCheck.IsChecked)
                                {
                                    selectedData["price"] = 0;
                                }
                                calc.PriceChange(selectedData);
                            }
                        }

                        selectedData["ktypeid"] = item["ktypeid"];
                        selectedData["kfullname"] = item["kfullname"];
                        if (UserConfig.serialRelation)
                        {
                            selectedData["itemid"] = item.GetValue<int>("itemid", 0);
                            selectedData["itemname"] = item.GetValue<string>("itemname", string.Empty);
                            selectedData["iscombined"] = item.GetValue<int>("iscombined", 0);
                            selectedData["cargoid"] = item.GetValue<int>("cargoid", 0);
                            selectedData["producedate"] = item.GetValue<string>("producedate", string.Empty);
                            selectedData["validdate"] = item.GetValue<string>("validdate", string.Empty);
                            selectedData["cargofullname"] = item.GetValue<string>("cargofullname", string.Empty);
                            selectedData["goodsnumber"] = item.GetValue<string>("goodsnumber", string.Empty);
                            selectedData["costprice"] = item["costprice"];
                        }
                        grid.ModifySelectedRowData(selectedData);
                        isneedFocusNextRow = true;
                    }
                    start++;
                }
            }
        }

        /// <summary>
        /// 是否有促销
        /// </summary>
        /// <returns></returns>
        private bool CheckIsPromo()
        {
            // True only when the form's PromoRuleId hidden field holds a number above 0 and the
            // bill is an InBill or CheckCount. For example, "12" on an InBill gives true; "12" on
            // a SaleBill or "" gives false.
            HiddenField hid = Pack.Form.FindControl<HiddenField>("PromoRuleId");
            bool result = hid != null && hid.Value != null && !string.IsNullOrEmpty(hid.Value.ToString()) && Convert.ToInt32(hid.Value.ToString()) > 0 && (Pack.BillType == BillType.InBill || Pack.BillType == BillType.CheckCount);

            return result;
        }
        #region 提取重复代码
        /// <summary>
        /// Places one selected serial as a row with qty 1 through fun, which either replaces the
        /// selected row or appends. It is skipped on a grid duplicate or when SerialCheckExitPtype
        /// returns true.
        /// </summary>
        private void doFillGridSerialExtracted(DataGrid grid, SelectorSelectedEventArgs e,
            StringBuilder errorsGrid, HashObject item, GridAddOrModify fun)
        {
            if (!Serials.SerialSameGridCheck(grid, item["serial"].ToString(), errorsGrid))
            {
                if (!Serials.SerialCheckExitPtype(Pack, grid, item))// 相同商品、相同序列号
                {
                    item["qty"] = 1;
                    if (Pack.costSaleCheck.IsChecked)
                    {
                        item["price"] = 0;
                        new GridCalcRunnerNew(Pack).PriceChange(item);
                    }
                    // The snapshot is taken after any cost-sale price reset, so a zeroed price is
                    // what gets restored below.
                    IHashObject o = item.Clone(true);
                    new GridCalcRunnerNew(Pack).NewQtyChange(item);
                    // Qty is set back to 1 after NewQtyChange, so the placed row always holds a
                    // single serial.
                    item["qty"] = 1;
                    // Every key whose lower-cased name contains "price" (such as "price" or
                    // "costprice") is restored from the snapshot. Other keys changed by
                    // NewQtyChange are kept.
                    foreach (KeyValuePair<string, object> list in o)
                    {
                        if (list.Key.ToLower().Contains("price"))
                        {
                            item[list.Key] = list.Value;
                        }
                    }
                    // fun runs only after the item is fully prepared, so the grid receives the
                    // final qty and prices.
                    fun();
                    e.FocusNext = false;
                }
            }
            e.FocusNext = false;
        }

        /// <summary>
        /// A parameterless callback chosen by the caller: ModifySelectedRowData for the first or an
        /// empty row, or CheckCanAppend plus AppendRowData for other goods.
        /// </summary>
        private delegate void GridAddOrModify();

        /// <summary>
        /// Stocktake counterpart keyed on "stockcheckserial". Unlike doFillGridSerialExtracted, it
        /// keeps whatever prices NewQtyChange produced.
        /// </summary>
        private void doStockCheckFillGridSerialExtracted(DataGrid grid, SelectorSelectedEventArgs e,
            StringBuilder errorsGrid, HashObject item, GridAddOrModify fun)
        {
            if (!Serials.StockCheckSerialSameGridCheck(grid, item["stockcheckserial"].ToString(), errorsGrid))
            {
                if (!Serials.SerialStockCheckExitPtype(Pack, grid, (IHashObject)item))//相同商品、相同序列号
                {
                    item["qty"] = 1;
                    if (Pack.costSaleCheck.IsChecked)
                    {
                        item["price"] = 0;
                        new GridCalcRunnerNew(Pack).PriceChange(item);
                    }
                    new GridCalcRunnerNew(Pack).NewQtyChange(item);
                    fun();
                    e.FocusNext = false;
                }
            }
            e.FocusNext = false;
        }

        /// <summary>
        /// Enter-key stocktake placement. SerialStockCheckExitPtype receives isneedFocusNextRow by
        /// reference and may change it, and no event args are touched here.
        /// </summary>
        private void doFillGridSerialExtracted(DataGrid grid, StringBuilder errorsGrid, HashObject item, GridAddOrModify fun, ref bool isneedFocusNextRow)
        {
            if (!Serials.StockCheckSerialSameGridCheck(grid, item["stockcheckserial"].ToString(), errorsGrid))
            {
                if (!Serials.SerialStockCheckExitPtype(Pack, grid, (IHashObject)item, ref isneedFocusNextRow)) //相同商品、相同序列号
                {
                    item["qty"] = 1;
                    if (Pack.costSaleCheck.IsChecked)
                    {
                        item["price"] = 0;
                        new GridCalcRunnerNew(Pack).PriceChange(item);
                    }
                    new GridCalcRunnerNew(Pack).NewQtyChange(item);
                    fun();
                }
            }
        }
        #endregion
        #endregion
    }
}

/*
 * Save-time validation and after-save handling for goods bills. The `CheckXxx` and `doXxxCheck`
 * methods each inspect the bill's detail grids (`details`, `detailsin`, `detailsout`), or the
 * pack's grid controls, and stop at the first failing row: when `UIUtils.CheckAlert` returns true
 * for a failing condition, the method stops there. Most checks return true to mean the bill may be
 * saved, but `CheckCargoIsEmpty` and `CheckGoodsnumIsEmpty` return false when nothing is empty.
 * `AfterSaveRunner_Error` marks detail rows named in the server's error table and rebinds the
 * form. `RefreshAccountQty` refreshes per-row stock quantities through the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using System.Windows;
using Carpa.Silverlight;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 物流单据操作模块基类。
    /// </summary>
    /// <typeparam name="TForm"></typeparam>
    /// <typeparam name="TService"></typeparam>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>,
        IGoodsService
        where TForm : Galbenia.Windows.Controls.Form
        where TService : GoodsBillServiceProxy
    {

        /// <summary>
        /// 是否是多仓库的单据.
        /// </summary>
        protected bool isMulKtype = false;

        /// <summary>
        /// 检查表体的数据是否存在空.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public virtual bool CheckCargoIsEmpty(IHashObject data, bool flag = false)
        {
            // A true `flag` skips every check and reports that nothing is empty.
            if (flag)
                return false;
            // Each column name is tried in each grid; `colCaption` supplies the column label used
            // in the message.
            string[] names = new string[] { "cargoid", "incargoid", "outcargoid" };
            string[] gridNames = new string[] { "details", "detailsin", "detailsout" };
            IHashObject colCaption = new HashObject();
            colCaption["cargoid"] = "货位";
            colCaption["incargoid"] = "入库货位";
            colCaption["outcargoid"] = "出库货位";
            foreach (string gridName in gridNames)
            {
                // Grids absent from the data are skipped, so a bill with only `details` never
                // touches `detailsin` or `detailsout`.
                if (!data.ContainsKey(gridName))
                    continue;
                IList grid = (IList)data[gridName];
                for (int i = 0; i < grid.Count; i++)
                {
                    IHashObject row = (IHashObject)grid[i];
                    foreach (string name in names)
                    {
                        if (!row.ContainsKey(name))
                            continue;
                        // Columns that the grid does not show, or that are not required, are never
                        // flagged even when empty.
                        if (!CursorControl.CheckColumnIsExists(this.Pack, gridName, name) || 
                            !CursorControl.CheckColumnIsNeed(this.Pack, gridName, name))
                            continue;
                        // Both an empty string and "0" count as empty. For example, `cargoid` "0"
                        // in the third row (i = 2) fails with a message naming row 3. The cursor
                        // is then moved to that cell, and its result becomes the return value.
                        if (UIUtils.CheckAlert((string.IsNullOrEmpty(row.GetValue<string>(name, string.Empty)) ||
                            row.GetValue<string>(name, "0") == "0") && !flag,
                            string.Format("单据体第{0}行{1}数据不能为空！", i + 1, colCaption.GetValue<string>(name))))
                        {
                            return CursorControl.SetCarGoCurosr(gridName, name, i, this.pack);
                        }
                    }
                }
            }
            // Reached only when no required cargo column is empty in any grid.
            return false;

        }

        /// <summary>
        /// 检查表体的数据是否存在空.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckGoodsnumIsEmpty(IHashObject data)
        {
            string[] gridNames = new string[] { "details", "detailsin", "detailsout" };
            foreach (string gridName in gridNames)
            {
                if (!data.ContainsKey(gridName))
                    continue;
                IList grid = (IList)data[gridName];
                for (int i = 0; i < grid.Count; i++)
                {
                    // The setting is tested per row, so when batch numbers are turned off, every
                    // row is skipped and the method returns false.
                    if (!UserConfig.IfUseGoodsNumber) continue;
                    IHashObject row = (IHashObject)grid[i];
                    if (!CursorControl.CheckColumnIsExists(this.Pack, gridName, "goodsnumber"))
                        continue;
                    // A row needs a batch number when `ifusegoodsnum` is "1" or "true" in any
                    // letter case. Only the first such row missing `goodsnumber` is reported.
                    if ((row.GetValue<string>("ifusegoodsnum") == "1" || row.GetValue<string>("ifusegoodsnum").ToLower() == "true")
                        && string.IsNullOrEmpty(row.GetValue<string>("goodsnumber")))
                    {
                        UIUtils.CheckAlert(true, string.Format("单据体第{0}行{1}数据不能为空！", i + 1, "批号"));
                        return CursorControl.SetCarGoCurosr(gridName, "goodsnumber", i, this.pack);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks that every detail row of a multi-warehouse bill names a warehouse (`ktypeid`),
        /// returning false at the first row without one.
        /// </summary>
        protected bool DoSaveCheckKinfo(Bill data)
        {
            // Single-warehouse bills pass without any row being inspected.
            if (!isMulKtype)
            {
                return true;
            }
            bool flag = true;
            string Prefix = string.Empty;
            // details is checked when present, otherwise detailsin; detailsout is checked whenever
            // it is present, so a bill with details never has its in grid checked here.
            if (data.details != null)
            {
                flag &= CheckDetail(data.details, Prefix);
            }
            else if (data.detailsin != null)
            {
                if (!flag)
                    return false;
                Prefix = "入库";
                flag &= CheckDetail(data.detailsin, Prefix);
            }
            if (data.detailsout != null)
            {
                // A failure in the earlier grid returns at once, so the out grid is not checked
                // and only one message is shown.
                if (!flag)
                    return false;
                Prefix = "出库";
                flag &= CheckDetail(data.detailsout, Prefix);
            }
            return flag;

        }

        /// <summary>
        /// `Prefix` names the grid in the message. For example, an empty `ktypeid` in `detailsout`
        /// row index 0 gives "出库单据体第1仓库数据不能为空！".
        /// </summary>
        protected bool CheckDetail(IList<BillDetail> details, string Prefix)
        {
            for (int i = 0; i < details.Count; i++)
            {
                BillDetail detRow = details[i];
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detRow.ktypeid), string.Format("{0}单据体第{1}仓库数据不能为空！", Prefix, i + 1)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 检查是否有订单源单
        /// </summary>
        /// <returns></returns>
        protected virtual bool CheckOrderBillIsExists()
        {
            // Base implementation always reports that an order source bill exists; derived actions
            // can override it.
            return true;
        }

        /// <summary>
        /// 普通的保存前检查
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected virtual bool doSaveCheck(Bill data)
        {

            //表头表格检查
            if (!CursorControl.CheckHead(data, this.pack))
                return false;
            // Passes once the header check succeeds; derived actions add further checks by
            // overriding.
            return true;
        }
        protected virtual bool doSaveCheck<T>(T data) where T : IBill
        {
            // Generic overload accepts any bill; derived actions may override it.
            return true;

        }

        /// <summary>
        /// 期初保存前检查
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected virtual bool doIniSaveCheck(IHashObject data)
        {
            //多功能查詢不檢查
            if (this.pack.BillType == BillType.SEARCH
                || this.pack.BillType == BillType.STKIOVOUCHER_QUERY
                || this.pack.BillType == BillType.ARTOTALSEARCH
                || this.pack.BillType == BillType.APTOTALSEARCH)
            {
                // Query-style bill types are never validated here.
                return true;
            }
            // All further checks apply only to opening-balance bills (`isini` "1"); any other bill
            // passes.
            if (data.GetValue<string>("isini") == "1")
            {
                //检查基本数量.
                if (Pack.Grid != null)
                {
                    // Single-grid case. Each row's `completeqty` must not exceed `qty` in absolute
                    // value. For example, completeqty -3 and qty 2 fail at that row because 3 > 2.
                    // Totals use absolute values, so negative rows add their size.
                    decimal sumCompleteqty = 0;
                    decimal sumqty = 0;
                    IList details = Pack.Grid.SaveData();
                    for (int i = 0; i < details.Count; i++)
                    {
                        decimal completeqty = 0;
                        decimal qty = 0;
                        IHashObject row = (IHashObject)details[i];
                        // `decimal.TryParse` leaves 0 when the text is missing or not a number, so
                        // such cells count as zero.
                        decimal.TryParse(row.GetValue<string>("completeqty"), out completeqty);
                        decimal.TryParse(row.GetValue<string>("qty"), out qty);
                        if (UIUtils.CheckAlert(
                            Math.Abs(completeqty) > Math.Abs(qty),
                            string.Format("第{0}行已结算基本数量不能大于基本单位数量！", (i + 1).ToString())
                            ))
                            return false;
                        sumCompleteqty += System.Math.Abs(completeqty);
                        sumqty += System.Math.Abs(qty);

                        //检查开票
                        if (UIUtils.CheckAlert(doCheckInvoiceQty(row), string.Format("第{0}行已开票金额原币不为0，请填写已开票数量！", (i + 1).ToString())))
                            return false;


                    }
                    if (UIUtils.CheckAlert(sumCompleteqty > sumqty, "已结算基本数量不能大于基本单位数量！"))
                        return false;
                }
                else
                {
                    // Out/in case. There is no per-row quantity comparison here, and sums are
                    // signed. For example, out rows (5, 3) and (0, 4) give 5 against 7 and pass.
                    // The whole out grid is checked before the in grid.
                    decimal iniOut_sumCompleteqty = 0;
                    decimal iniOut_sumqty = 0;
                    decimal iniIn_sumCompleteqty = 0;
                    decimal iniIn_sumqty = 0;
                    IList details = Pack.GridOut.SaveData();
                    for (int i = 0; i < details.Count; i++)
                    {
                        decimal completeqty = 0;
                        decimal qty = 0;
                        IHashObject row = (IHashObject)details[i];
                        decimal.TryParse(row.GetValue<string>("completeqty"), out completeqty);
                        decimal.TryParse(row.GetValue<string>("qty"), out qty);
                        iniOut_sumCompleteqty += completeqty;
                        iniOut_sumqty += qty;

                        //检查开票
                        if (UIUtils.CheckAlert(doCheckInvoiceQty(row), string.Format("出库第{0}行已开票金额原币不为0，请填写已开票数量！", (i + 1).ToString())))
                            return false;
                    }
                    details = Pack.GridIn.SaveData();
                    for (int i = 0; i < details.Count; i++)
                    {
                        decimal completeqty = 0;
                        decimal qty = 0;
                        IHashObject row = (IHashObject)details[i];
                        decimal.TryParse(row.GetValue<string>("completeqty"), out completeqty);
                        decimal.TryParse(row.GetValue<string>("qty"), out qty);
                        iniIn_sumCompleteqty += completeqty;
                        iniIn_sumqty += qty;

                        //检查开票
                        if (UIUtils.CheckAlert(doCheckInvoiceQty(row), string.Format("入库第{0}行已开票金额原币不为0，请填写已开票数量！", (i + 1).ToString())))
                            return false;
                    }
                    // Each grid's totals are compared separately; both failures use the same
                    // message.
                    if (UIUtils.CheckAlert(iniOut_sumCompleteqty > iniOut_sumqty, "已结算基本数量不能大于基本单位数量！"))
                        return false;
                    if (UIUtils.CheckAlert(iniIn_sumCompleteqty > iniIn_sumqty, "已结算基本数量不能大于基本单位数量！"))
                        return false;

                }
                //检查价格
                if (this.pack.BillType == BillType.PURCHASECHANGEPRICE_VOUCHER || this.pack.BillType == BillType.PERSONALCOLLAR_VOUCHER)
                {
                    // These two bill types need both prices on every row. The first empty one
                    // stops the check, and the message gives no row number.
                    IList details = (IList)data["details"];
                    for (int i = 0; i < details.Count; i++)
                    {
                        IHashObject row = (IHashObject)details[i];
                        if (UIUtils.CheckAlert(
                            string.IsNullOrEmpty(row.GetValue<string>("newprice", string.Empty)),
                            "新价格为空！"))
                            return false;
                        if (UIUtils.CheckAlert(
                            string.IsNullOrEmpty(row.GetValue<string>("oldprice", string.Empty)),
                            "原价格为空！"))
                            return false;
                    }
                }
                //检查维修费用合计
                if (AppUtils.CheckExists(this.Pack.BillTypeEdit.Value.ToString(), "167,168,170"))
                {
                    decimal ncompletetotal = 0;
                    decimal nChargeOffTotal = 0;
                    decimal wxtotalTotal = 0;
                    IList details = pack.Grid.SaveData();
                    for (int i = 0; i < details.Count; i++)
                    {
                        decimal wxtotal = 0;
                        IHashObject row = (IHashObject)details[i];
                        decimal.TryParse(row.GetValue<string>("wxtotal"), out wxtotal);
                        wxtotalTotal += wxtotal;
                    }
                    // A null charge-off value leaves `nChargeOffTotal` at 0.
                    if (pack.NChargeOffTotal.Value != null)
                        decimal.TryParse(pack.NChargeOffTotal.Value.ToString(), out nChargeOffTotal);
                    decimal.TryParse(data.GetValue<string>("ncompletetotal", "0"), out ncompletetotal);

                    if (UIUtils.CheckAlert((ncompletetotal + nChargeOffTotal > wxtotalTotal), "已结算原币金额不能大于维修费用！"))
                        return false;
                }
                else if (this.pack.BillType == BillType.REP_USE)
                {
                    // For `REP_USE`, the repair total is parsed from the text of the `TotalMoney`
                    // control rather than summed from rows.
                    decimal ncompletetotal = 0;
                    decimal nChargeOffTotal = 0;
                    decimal wxtotalTotal = 0;
                    decimal.TryParse(((EditBase)this.pack.Form.FindControl<NumberEdit>("TotalMoney")).Text, out wxtotalTotal);

                    decimal.TryParse(data.GetValue<string>("ncompletetotal", "0"), out ncompletetotal);
                    if (pack.NChargeOffTotal.Value != null)
                        decimal.TryParse(pack.NChargeOffTotal.Value.ToString(), out nChargeOffTotal);
                    if (UIUtils.CheckAlert((ncompletetotal + nChargeOffTotal > wxtotalTotal), "已结算原币金额不能大于维修费合计！"))
                        return false;
                }
                else
                {
                    // For all other bill types the limit test is `NotMoreThanTotal()`. The message
                    // refers to the exchange price difference for exchange bills and to the total
                    // amount otherwise.
                    string msg = string.Format("已结算原币金额与已核销金额不能大于等于{0}！", (this.pack.BillType == BillType.EXCHANGEOUT_VOUCHER || this.pack.BillType == BillType.EXCHANGEIN_VOUCHER) ? "换货差价" : "总金额");
                    if (UIUtils.CheckAlert(NotMoreThanTotal()
                        , msg))
                        return false;
                }

                if (Pack.UsedCombinationStyle())
                {
                    //检查组合商品的数量
                    IList combiations = data.GetValue<IList>("detailscombination");
                    if (combiations != null)
                    {
                        foreach (IHashObject row in combiations)
                        {
                            // Missing `completeqty` or `qty` values read as -1. The message shows
                            // the row's `__rowIndex` plus one.
                            if (UIUtils.CheckAlert(row.GetValue<int>("completeqty", -1) > row.GetValue<int>("qty", -1),
                                "上表体第[{0}]行已结算数量大于基本单位数量！",
                                row.GetValue<int>("__rowIndex", -1) + 1))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true, meaning a problem, when `ninvoicemoney` is non-empty and non-zero while
        /// `invoiceqty` is empty or zero. For example, ninvoicemoney 50 with invoiceqty "" gives
        /// true.
        /// </summary>
        protected bool doCheckInvoiceQty(IHashObject rowData)
        {
            if (!string.IsNullOrEmpty(rowData.GetValue<string>("ninvoicemoney")))
            {
                if (rowData.GetValue<decimal>("ninvoicemoney", new decimal(0)) != new decimal(0))
                {
                    if (string.IsNullOrEmpty(rowData.GetValue<string>("invoiceqty")))
                        return true;
                    if (rowData.GetValue<decimal>("invoiceqty", new decimal(0)) == new decimal(0))
                        return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 判断是否是序列化单据.
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        protected bool IsSerialedBill(int billtype)
        {
            // Bill types in this list return false; every other type returns true. The enum values
            // are compared as integers.
            BillType[] bts = new BillType[] {
            BillType.PURCHASERETURN_VOUCHER,
            BillType.PURCHASE_VOUCHER,
            BillType.PURCHASECHANGEPRICE_VOUCHER,
            BillType.PURCHASECHARGEOFF_VOUCHER,
            BillType.PERSONALCOLLAR_VOUCHER,
            BillType.PUR_SERIAL,
            BillType.REPLIES
            };
            foreach (BillType bt in bts)
            {
                if ((int)bt == billtype)
                    return false;
            }
            return true;
        }





        /// <summary>
        /// 检查序列号相关的数据.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected bool doSaveCheckGridSerial(Bill data)
        {
            // When the pack has a stock-count way, the count-serial check runs only for a
            // non-empty value other than "0".
            if (this.Pack.stockCheckWay != null)
            {
                bool needCheck = ((this.Pack.stockCheckWay.Value != null) && 
                    !string.IsNullOrEmpty(this.Pack.stockCheckWay.Value.ToString()) && 
                    (this.Pack.stockCheckWay.Value.ToString() != "0")) ? true : false;//盘点方式如果是选择盘点方式，不需要判断序列号
                if (needCheck)
                    if (data != null && data.details != null && !Serials.CheckStockSerials(data.details, "盘点"))
                        return false;

                    // The `needCheck` `if` governs only the next statement, so this warehouse
                    // serial check runs whatever the count way is, except for `REP_STOCK` bills.
                    if (data.billtype != (int)BillType.REP_STOCK)//调整盘点单不为序列器
                        if (data != null && data.details != null && !Serials.CheckSerials(data.details, "仓库"))
                            return false;
            }
            else
            {
                // Without a stock-count way, `SLAVERIU_APPLY` bills check the pick grid. In the
                // next condition, `CheckSerials` is evaluated before the bill-type exclusions, so
                // it still runs for `REP_STOCK` and `SLAVERIU_APPLY`; only its result is then
                // disregarded.
                if (data != null && data.billtype == (int)BillType.SLAVERIU_APPLY && data.DetailsPick != null && !Serials.CheckSerials(data.DetailsPick, "仓库"))
                {
                    return false;
                }
                else if (data != null && data.details != null && !Serials.CheckSerials(data.details, "仓库") && data.billtype != (int)BillType.REP_STOCK && data.billtype != (int)BillType.SLAVERIU_APPLY)
                    return false;

            }
            // Out and in grids each have their serials checked with their own label.
            if (data != null && data.detailsout != null && !Serials.CheckSerials(data.detailsout, "出库"))
                return false;
            if (data != null && data.detailsin != null && !Serials.CheckSerials(data.detailsin, "入库"))
                return false;

            // Serials from the out and in grids are combined. For transfer and exchange bills, the
            // duplicate check over the merged list is skipped.
            string sout = Serials.CombineSerials(data.detailsout);
            string sin = Serials.CombineSerials(data.detailsin);
            //调货单,换货单
            if (data.billtype != (int)BillType.TRANSFER_VOUCHER && data.billtype != (int)BillType.EXCHANGEOUT_VOUCHER && data.billtype != (int)BillType.EXCHANGEIN_VOUCHER)
            {
                string s1 = Serials.CombineSerials(sin, sout);
                if (Serials.CheckDuplicateSerial(s1))
                    return false;
            }

            // With serial relations turned on, related data is checked per grid control, but only
            // for grids present in both the bill and the pack.
            if (UserConfig.serialRelation)
            {
                //后台先做序列号关联数据检测
                if (data.details != null && pack.Grid != null) if (!Serials.CheckRelevantData(pack.Grid))
                        return false;

                //后台先做序列号关联数据检测,调拨
                if (data.detailsin != null && pack.GridIn != null) if (!Serials.CheckRelevantData(pack.GridIn))
                        return false;
            }
            return true;
        }

        /// <summary>
        /// 保存数据后处理.
        /// </summary>
        /// <param name="data"></param>
        protected void AfterSaveRunner_Error(Bill data, IHashObject data_, SaveResult result_)
        {
            // Account quantities are refreshed before the error table is read. When there are no
            // errors, the method returns without resetting earlier row flags.
            doAccountQty(data_);
            IList rows = (IList)data_["details"];
            IList<ErrorDetail> errors = result_.errortable;
            if (errors == null || errors.Count == 0)
                return;
            // Each row is reset and then flagged for every error whose `ptypeid` and `ktypeid`
            // match the row's `typeid` and `ktypeid`. Several matching serials are joined with
            // "я"; for example, serials A then B give "AяB".
            for (int i = 0, count = rows.Count; i < count; i++)
            {
                IHashObject row = (IHashObject)rows[i];
                row["saveerror"] = false;
                row["errorserial"] = string.Empty;
                for (int k = 0, count2 = errors.Count; k < count2; k++)
                {
                    ErrorDetail error = errors[k];
                    if (row.GetValue<string>("typeid") == error.ptypeid &&
                        row.GetValue<string>("ktypeid") == error.ktypeid)
                    {
                        row["saveerror"] = true;
                        if (!string.IsNullOrEmpty(error.serial))
                        {
                            if (string.IsNullOrEmpty(row.GetValue<string>("errorserial", string.Empty)))
                                row["errorserial"] = error.serial;
                            else
                                row["errorserial"] = row.GetValue<string>("errorserial", string.Empty) + "я" + error.serial;
                        }

                    }
                }
                rows[i] = row;
            }
            data_["details"] = rows;
            // The updated data is rebound to the form and the serial display is reloaded, so the
            // flags become visible.
            Pack.Form.DataSource = data_;
            this.doLoadSerial(Pack.Grid, new EventArgs());
        }

        /// <summary>
        /// Refreshes `accountqty` on each detail row by querying the service with the row's product
        /// and warehouse ids.
        /// </summary>
        private void RefreshAccountQty(IList details)
        {
            if (!(details != null && details.Count != 0))
                return;
            //获取现存量需要的服务类型数组
            IList ptypeChanges = new List<HashObject>();
            for (int i = 0, count = details.Count; i < count; i++)
            {
                IHashObject row = (IHashObject)details[i];
                IHashObject ptypeChange = new HashObject();
                string ktypeid = row.GetValue<string>("ktypeid");
                if (!(string.IsNullOrEmpty(row.GetValue<string>("typeid")) || string.IsNullOrEmpty(ktypeid)))
                {
                    ptypeChange["typeid"] = row.GetValue<string>("typeid");
                    ptypeChange["ktypeid"] = ktypeid;
                    ptypeChanges.Add(ptypeChange);
                }
            }
            // Proceeds only when every row has both ids. For example, 3 rows with one missing
            // `ktypeid` give 2 pairs, not 3, so nothing is refreshed.
            if (!(ptypeChanges.Count > 0 && ptypeChanges.Count == details.Count))
                return;

            TService service = this.Service;
            IList list = service.GridPtypeChangeQueryAccountQtyIfUseMulKtype(ptypeChanges);
            // Results are matched to rows by position, so a list of a different length is ignored.
            if (list == null || list.Count != details.Count)
                return;
            for (int i = 0, count = details.Count; i < count; i++)
            {
                IHashObject row = (IHashObject)details[i];
                IHashObject row2 = (IHashObject)list[i];
                string ktypeid = row.GetValue<string>("ktypeid");
                string typeid = row.GetValue<string>("typeid");
                if (!(string.IsNullOrEmpty(typeid) || string.IsNullOrEmpty(ktypeid)))
                {
                    // Each row takes the returned `qty` as an int, defaulting to 0 when it is
                    // missing.
                    row["accountqty"] = row2.GetValue<int>("qty", 0);
                }
                details[i] = row;
            }
        }
    }
}

/*
 * Handles currency and exchange-rate changes on goods bills by repricing rows in up to three
 * grids: the main grid (Grid), GridIn and GridOut. It also derives a row's production date or
 * valid-until date from the other date when one is entered. It switches the allot-apply bill's
 * controls between editable and read-only. It also fills a goods row after a serial number is
 * chosen. All of these methods read and write the shared Form and Pack, and branch on the bill
 * type, UserConfig switches and SysData.Costing. Row data moves as hash objects: it is read from a
 * grid, changed in memory, and written back through ModifyRowData or ModifySelectedRowData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Vch.Extensions;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaServer.Vch.Proxy;
using BillType = CarpaServer.Common.Proxy.BillType;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        #region IGoodsService 成员

        /// <summary>
        /// Reads the bill type from the hidden field and compares it as a string. It copies the
        /// selected currency's rate into ExchangeRate, then walks a SaveData snapshot of each grid
        /// and reruns the retail-price calculation on qualifying rows, writing each row back.
        /// </summary>
        public void CurrencyChangeCommon(object sender)
        {

            //币种汇率重新取价
            #region 币种不选择也重新取价

            string billType = Form.FindControl<HiddenField>("BillType").Value.ToString();

            List<string> billTypes = new List<string> { "201", "202", "183",
                                                        "187", "188", "17", "21",
                                                         "301","185","184",
                                                         "305",  "215", "11" ,"45",
                                                           "402", "403",  "9"};
            // Runs before the null-sender check, so even a call with a null sender still gets the
            // default-currency step.
            if (billTypes.Contains(billType))
            {
                //若币种未选择需要默认币种
                SetCurrencyIsSelect();
            }

            #endregion

            var goodsCur = Form.FindControl<NumberEdit>("ExchangeRate");
            // Captured before the rate text is overwritten below. The row loops use it to require
            // that a rate existed both before and after the change.
            string oldExchangeRate = goodsCur.Text;
            // With a null sender the method stops here: no rate is copied and no row is repriced.
            if (sender == null)
            {
                return;
            }
            IHashObject currentCurrency = (IHashObject)Form.FindControl<DropDownEdit>("Currency").SelectedItem;
            if (currentCurrency != null)
            {
                // If no currency item is selected, the rate text keeps its old value.
                goodsCur.Text = currentCurrency["rate"].ToString().Trim();
            }


            RateVisible();
            XWGrid grid = Form.FindControl<XWGrid>("Grid");
            XWGrid gridIn = Form.FindControl<XWGrid>("GridIn");
            XWGrid gridOut = Form.FindControl<XWGrid>("GridOut");
            // Each list is a snapshot of the grid's rows. Entries that are not HashObject are
            // skipped in the loops below.
            IList arrayList = grid == null ? null : grid.SaveData();
            IList arrayListIn = gridIn == null ? null : gridIn.SaveData();
            IList arrayListOut = gridOut == null ? null : gridOut.SaveData();
            if (grid != null)
            {
                for (int i = 0; i < arrayList.Count; i++)
                {
                    var hashTable = arrayList[i] as HashObject;
                    if (hashTable == null)
                        continue;

                    // A row is repriced only if it has curmsaleprice and both the old and new rate
                    // texts are non-empty. A row with an empty curmsaleprice is left untouched.
                    if (!string.IsNullOrEmpty(hashTable.GetValue<string>("curmsaleprice")) && !string.IsNullOrEmpty(oldExchangeRate) && !string.IsNullOrEmpty(goodsCur.Text))
                    {
                        #region 即时库存
                        var billTypes1 = new List<string>
                                    { "305", "185", "9", "300", "301", "34", "6",
                                      "144", "146", "145", "147", "401", "143" ,
                                      "162","163"
                                    };
                        if (billTypes1.Contains(billType))
                        {
                            // For the listed bill types, the row is selected before its price is
                            // recalculated.
                            grid.SetSelectedRowIndex(i, false);
                        }
                        #endregion

                        #region 记录最新零售价
                        GridCalcRunner.CurmSalePriceChange(hashTable);
                        #endregion

                        #region 调拨赠品处理
                        // For these two bill types, a gift row's price source depends on the
                        // costSaleCheck box, and promotype is reset to "0" either way.
                        if (billType == "11" || billType == "402")
                        {
                            if (hashTable.GetValue<string>("isgift") == "1")
                            {
                                if (!Form.FindControl<CheckBox>("costSaleCheck").IsChecked)
                                {
                                    hashTable["pricesource"] = "手工输入";
                                    hashTable["promotype"] = "0";
                                }
                                else
                                {
                                    hashTable["pricesource"] = "成本价";
                                    hashTable["promotype"] = "0";
                                }
                            }
                        }
                        #endregion

                        // Writes back to the row index stored in "__rowIndex", falling back to the
                        // loop position i.
                        grid.ModifyRowData(hashTable.GetValue<int>("__rowIndex", i), hashTable);

                        // For every bill type except "305", pricesource is set to manual input and
                        // the row is written a second time. So for "11" and "402" the final price
                        // source is manual input.
                        if (billType != "305")
                        {
                            hashTable["pricesource"] = "手工输入";
                            hashTable["promotype"] = "0";
                            grid.ModifyRowData(hashTable.GetValue<int>("__rowIndex", i), hashTable);
                        }
                    }
                }
            }

            // Same recalculation as the main grid, without the gift or price-source handling. The
            // row is selected only for bill type "161", and only after it is written.
            if (gridIn != null)
            {
                for (int i = 0; i < arrayListIn.Count; i++)
                {
                    var hashTable = arrayListIn[i] as HashObject;
                    if (hashTable == null)
                        continue;

                    if (!string.IsNullOrEmpty(hashTable.GetValue<string>("curmsaleprice")) && !string.IsNullOrEmpty(oldExchangeRate) && !string.IsNullOrEmpty(goodsCur.Text))
                    {
                        GridCalcRunner.CurmSalePriceChange(hashTable);


                        gridIn.ModifyRowData(hashTable.GetValue<int>("__rowIndex", i), hashTable);
                        if (billType == "161")
                        {
                            gridIn.SetSelectedRowIndex(i, false);
                        }
                    }
                }
            }

            if (gridOut != null)
            {
                for (int i = 0; i < arrayListOut.Count; i++)
                {
                    var hashTable = arrayListOut[i] as HashObject;
                    if (hashTable == null)
                        continue;

                    if (!string.IsNullOrEmpty(hashTable.GetValue<string>("curmsaleprice")) && !string.IsNullOrEmpty(oldExchangeRate) && !string.IsNullOrEmpty(goodsCur.Text))
                    {
                        GridCalcRunner.CurmSalePriceChange(hashTable);

                        gridOut.ModifyRowData(hashTable.GetValue<int>("__rowIndex", i), hashTable);
                        if (billType == "161")
                        {
                            gridOut.SetSelectedRowIndex(i, false);
                        }
                    }
                }
            }
        }

        #endregion

        #region IBillService 成员


        /// <summary>
        /// Reprices through CurrencyChange(null, null). For the combination bill types it then
        /// calls RemoveDisTotalDiffrence once per combination row against the main grid rows. For
        /// example, bill type 305 is found in the list "305,313,12,46".
        /// </summary>
        public void RateChange(object sender, EventArgs e)
        {
            CurrencyChange(null, null);
            #region 组合
            if (!AppUtils.ListContains("305,313,12,46", ((int)Pack.BillType).ToString()))
                return;

            // Both snapshots are taken after the repricing above, so they hold the updated rows.
            IList combinations = pack.GridCombination.SaveData();
            IList grids = pack.Grid.SaveData();
            foreach(IHashObject hashTableCom in combinations)
            {
                CombinationCalcRunner.RemoveDisTotalDiffrence(grids, hashTableCom);
            }
            #endregion
        }

        /// <summary>
        /// Runs the same currency recalculation as RateChange, without the combination step.
        /// </summary>
        public void TriggerCurrency()
        {
            CurrencyChange(null, null);
        }
        #endregion

        #region 录入完成保质期事件
        /// <summary>
        /// Handles entry in a date column. It reads validdate, usefullifeday and producedate from
        /// the owning grid's selected row. It either rejects a production date later than the valid
        /// date, or derives one date from the other, writes the row and recomputes the account
        /// through GetColumnAccount.
        /// </summary>
        public void doProduceDateOrValidDateEnter(object sender, EventArgs e)
        {
            if (!(sender is Column)) { return; }
            var grdFromSend = sender as Column;
            string dataField = grdFromSend.DataField.ToLower();
            DataGrid currID = grdFromSend.OwningGrid;
            var hashTableRD = currID.SelectedRowData;
            // With no selected row, or an empty one, nothing happens.
            if (hashTableRD == null || hashTableRD.Count == 0)
            {
                return;
            }

            // An empty string is treated as no date before the typed read.
            DateTime? validDate = string.IsNullOrEmpty(hashTableRD.GetValue<string>("validdate")) ? (DateTime?)null : hashTableRD.GetValue<DateTime?>("validdate");
            int? useFullLifeday = hashTableRD.GetValue<int?>("usefullifeday");
            DateTime? prodDate = string.IsNullOrEmpty(hashTableRD.GetValue<string>("producedate")) ? (DateTime?)null : hashTableRD.GetValue<DateTime?>("producedate");

            // The order check applies when date calculation is off, or when it is on but
            // usefullifeday is null or zero. For example, producedate on day 10 and validdate on
            // day 5 triggers the alert.
            if ((!UserConfig.ChangeDateCalculate || UserConfig.ChangeDateCalculate && AppUtils.IsNullOrZero(useFullLifeday)) && validDate.HasValue && prodDate.HasValue && prodDate > validDate)
            {
                UIUtils.CheckAlert(true, "生产日期只能小于等于效期至，请修改后再试！");

                // Focus returns to the edited column and the row is not written.
                currID.FindColumn(((Column)sender).DataField).Focus();
            }
            else
            {
                if (UserConfig.ChangeDateCalculate && AppUtils.CheckExists(((int)Pack.BillType).ToString(), "34,144,126,161,215,45,160,142,188,201,14,306,16,11,6,145,141,301,418,46,400,174,403"))
                {
                    //改变保质期，效期是否要跟着变换
                    if (!AppUtils.IsNullOrZero(useFullLifeday) && prodDate.HasValue && !dataField.Equals("validdate") && UserConfig.IfUseValidDate)
                    {
                        // Example: producedate day 1 plus usefullifeday 30 gives validdate day 31.
                        // This is skipped when the user edited validdate itself, so the typed
                        // value is kept.
                        hashTableRD["validdate"] = prodDate.Value.AddDays(useFullLifeday.Value);
                        currID.ModifySelectedRowData(hashTableRD);
                    }

                    // Uses the validdate read at entry, not the value written just above. If the
                    // edited column is neither date, both dates are recomputed from their original
                    // values.
                    if (!AppUtils.IsNullOrZero(useFullLifeday) && validDate.HasValue && !dataField.Equals("producedate") && UserConfig.IfUseProduceDate)
                    {
                        hashTableRD["producedate"] = validDate.Value.AddDays(-useFullLifeday.Value);
                        currID.ModifySelectedRowData(hashTableRD);
                    }
                }
                else
                {
                    // In this branch validdate is filled only when it is empty, but the row is
                    // written back in every case.
                    if (!validDate.HasValue && !AppUtils.IsNullOrZero(useFullLifeday) && prodDate.HasValue && !dataField.Equals("validdate") && UserConfig.IfUseValidDate)
                        hashTableRD["validdate"] = prodDate.Value.AddDays(useFullLifeday.Value);
                    currID.ModifySelectedRowData(hashTableRD);
                }

                // With Costing 3 or 0, the freshly re-read row is flagged isSelectedGoodsNo = 1
                // and written before the account lookup. Otherwise the selected row is passed as
                // it is.
                if (SysData.Costing == 3 || SysData.Costing == 0)
                {
                    var currHashTable = currID.SelectedRowData;
                    if (currHashTable != null)
                    {
                        currHashTable["isSelectedGoodsNo"] = 1;
                        currID.ModifySelectedRowData(currHashTable);
                        GetColumnAccount(currID, currHashTable, "");
                    }
                }
                else
                {
                    GetColumnAccount(currID, currID.SelectedRowData, "");
                }
            }

        }
        #endregion

        #region 销售业务中,根据选择单据类型不同,改变调出、调入仓库为只读
        /// <summary>
        /// 销售业务中,根据选择单据类型不同,改变调出、调入仓库为只读
        /// </summary>
        /// <param name="isReadOnly"></param>
        protected void InvokeAllotApplyBillControlReadOnly(bool isReadOnly)
        {
            // Each control is enabled as !isReadOnly, so passing true disables them all. The
            // IsUseCarGo box is touched only for the allot-apply bill.
            if (Pack.BillType == BillType.Vch_AllotApply)
            {
                Pack.Form.FindControl<CheckBox>("IsUseCarGo").MaybeNull().IsEnabled = !isReadOnly;
            }
            Pack.stockOutEdit.IsEnabled = !isReadOnly;
            Pack.stockInEdit.IsEnabled = !isReadOnly;
            Pack.Department.IsEnabled = !isReadOnly;
            Pack.Employee.IsEnabled = !isReadOnly;
            Pack.Grid.IsCanDeleteRowByHotKey = !isReadOnly;
            Pack.Grid.IsCanInsertRowByHotKey = !isReadOnly;
            // The delete column is hidden only if the grid has one.
            if (Pack.Grid.FindColumn("deletecolumn") != null)
            {
                Pack.Grid.FindColumn("deletecolumn").IsVisible = !isReadOnly;
            }
            Pack.Subsite.IsEnabled = !isReadOnly;
            Pack.Form.FindControl<MenuItem>("ImportBill").MaybeNull().IsEnabled = !isReadOnly;

            Pack.Form.FindControl<MenuItem>("btnImport").MaybeNull().IsEnabled = !isReadOnly;
        }
        #endregion

        #region  商品选择后,填充商品数据到列,为SerialPanelRunner服务

        /// <summary>
        /// 商品选择后,填充商品数据到列,为SerialPanelRunner服务
        /// </summary>
        /// <param name="current"></param>
        /// <param name="tempcurrent"></param>
        /// <param name="rowData"></param>
        /// <param name="billNumberId"></param>
        /// <param name="panl"></param>
        /// <param name="e"></param>
        /// <param name="flag"></param>
        private void FillPtypeDataAfterSerialSelected(IHashObject current, IHashObject tempcurrent,
            IHashObject rowData, string billNumberId, SerialPanelRunner panl,
            SelectorSelectedEventArgs e, int flag = 0)
        {
            // Merges the chosen row's serial into the current row and sets qty from the serial
            // count. It recalculates quantities and cost totals, validates the serial count, then
            // copies stock, cargo and cost-price fields from rowData into current. The flag value
            // selects which of these steps run.
            var serial = current.GetValue<string>("serial", string.Empty);
            var temSerial = rowData.GetValue<string>("serial", string.Empty);

            if (string.IsNullOrEmpty(serial) || serial == temSerial)//如果没有序列号,或者有序列号,且 原来的序列号 和选择的序列号相等,则直接赋序列号值
            {
                current["serial"] = temSerial;
            }
            else
            {
                // Serials are joined with 'я'. For example, existing "A1я" and chosen "B2" give
                // "A1яB2", because the trim drops any 'я' at either end first.
                current["serial"] = string.Format("{0}я{1}", serial.Trim('я'), temSerial);
            }
            if (Pack.IsCannotModifySerialRowData(panl, Pack.Form.PageParams, current, current.GetValue<string>("serial")))
            {
                // Quantity equals the number of 'я'-separated serials, so "A1яB2" gives 2.
                current["qty"] = current.GetValue<string>("serial").Split('я').Length;
                if (Pack.BillType == BillType.Vch_stockout_MoveSale)//若为移动销售则城市同步
                {
                    current["rqty"] = current.GetValue<string>("serial").Split('я').Length;
                }
                var g = new GridCalcRunnerNew(Pack);
                // Quantities are recalculated after qty is set and before the cost total is
                // computed.
                g.NewQtyChange(current);


                // Runs for any flag other than 2, 5 or 6. For those three flags it runs only when
                // SysData.Costing is 3.
                if (
                   (flag != 2 && flag != 5 && flag != 6) ||
                   ((flag == 2 || flag == 5 || flag == 6) && SysData.Costing == 3)
                   )
                {
                    if (Pack.BillType == BillType.Vch_AllotApply)
                    {
                        // The allot-apply bill uses rowData's costprice, and only when current
                        // already has a price; otherwise costtotal is cleared. The product is
                        // stored as a string, so costprice 12.5 times qty 2 gives "25.0".
                        current["costtotal"] =
                                        !string.IsNullOrEmpty(current.GetValue<string>("price", string.Empty))
                                            ? rowData.GetValue<decimal>("costprice") * current.GetValue<decimal>("qty") + ""
                                            : null;
                    }
                    else
                    {
                        // Reads current's own costprice, which still holds its earlier value
                        // because rowData's cost price is copied in further down.
                        current["costtotal"] =
                                       !string.IsNullOrEmpty(current.GetValue<string>("costprice", string.Empty))
                                           ? current.GetValue<decimal>("costprice") * current.GetValue<decimal>("qty") + ""
                                           : null;
                    }

                }
            }
            #region 序列号价格共用手工录入的价格
            // Set regardless of the branches above, so a later price edit is carried into the
            // goods data.
            current["ischangeserialsel"] = 1; // 选择序列号之后再改价格，价格的修改影响到商品信息

            #endregion

            // When serial management is on and the serial count no longer matches the quantity,
            // only the serial is restored from tempcurrent. The selection event is cancelled
            // without moving focus, and the remaining copying is skipped; qty and costtotal keep
            // the values already written.
            if (UserConfig.mngSerial && panl.CheckQtyAndSerialByNewSer(current) == false)
            {
                string message = "执行促销后，序列号的个数必须与商品数量一致";
                current["serial"] = tempcurrent["serial"];
                UIUtils.CheckAlert(true, message);
                e.Cancel = true;
                e.FocusNext = false;
                return;
            }

            Pack.CopyGoodsDimension(current, rowData); 
            // An empty accountqty becomes 0 rather than an empty string.
            current["accountqty"] = !string.IsNullOrEmpty(rowData.GetValue<string>("accountqty", string.Empty))
                                         ? rowData.GetValue<decimal>("accountqty", 0)
                                         : 0;
            current["virtualstockqty"] = rowData.GetValue<string>("virtualstockqty", string.Empty);
            current["saleunitqty"] = rowData.GetValue<string>("saleunitqty", string.Empty);
            current["buyunitqty"] = rowData.GetValue<string>("buyunitqty", string.Empty);
            current["stockunitqty"] = rowData.GetValue<string>("stockunitqty", string.Empty);
            if ((bool)Pack.costSaleCheck.Value)
            {
                current["pricesource"] = "成本价";
            }


          // 按照上次采购价调拨价格问题
            if ( ((((Pack.BillType == BillType.Vch_AllotApply) &&
                   (UserConfig.IfUsePAllotCostPrice == "1")) || 
                     (Pack.BillType == BillType.Vch_WkTicket) ||
                        (Pack.BillType == BillType.Vch_stockout_Loss) 
                         )
                           && 
                 ((flag != 2 && flag != 5) || (flag == 2 && SysData.Costing == 3)))
                    || 
                  (flag == 5 && (
                   (Pack.BillType == BillType.Vch_AllotApply) || 
                    (Pack.BillType == BillType.Vch_WkFormula) ||
                     (Pack.BillType == BillType.Vch_WkTicket)) && 
                                    SysData.Costing == 3))
            {
                // Reached for the allot-apply bill (when IfUsePAllotCostPrice is "1"), WkTicket or
                // stockout_Loss, unless flag is 5, or flag is 2 without Costing 3. It is also
                // reached for flag 5 on allot-apply, WkFormula or WkTicket when Costing is 3. In
                // both cases total takes the costtotal computed above.
                current["total"] = current["costtotal"];
                if (Pack.BillType == BillType.Vch_AllotApply)
                {
                    // If current has no price, the empty price is kept. Otherwise the price
                    // becomes rowData's cost price.
                    current["price"] = !string.IsNullOrEmpty(current.GetValue<string>("price", string.Empty))
                                                   ? rowData.GetValue<decimal>("costprice") + ""
                                                   : current.GetValue<string>("price");
                }
                else
                {
                    // This is still current's earlier costprice, because costprice is overwritten
                    // from rowData only after this block.
                    current["price"] = current["costprice"]; 
                }
            }


            // For flags 1 to 5, an existing stock (ktypeid, kfullname) is kept, but cargo fields
            // are always replaced with rowData's.
            if (flag == 1 || flag == 2 || flag == 3 || flag == 4 || flag == 5)
            {
                current["ktypeid"] = string.IsNullOrEmpty(current.GetValue<string>("ktypeid")) ? rowData["ktypeid"] : current["ktypeid"];
                current["kfullname"] = string.IsNullOrEmpty(current.GetValue<string>("kfullname")) ? rowData["kfullname"] : current["kfullname"];
                current["cargoid"] = rowData["cargoid"];
                current["cargofullname"] = rowData["cargofullname"];
            }

            // From here on, costprice comes from rowData.
            current["costprice"] = rowData["costprice"];

            #region 按填制单据存储（换价）

            // The goods-number price is left alone only for the two replace-price bills when
            // wxproperty is 1 and Costing is 3.
            if ((Pack.BillType != BillType.Vch_stockout_ReplacePrice && Pack.BillType != BillType.Vch_stockin_ReplacePrice) ||
                 (current.GetValue<int>("wxproperty", 0) != 1 || SysData.Costing != 3))
            {
                // An absent or -1 goodsnumberprice is replaced by rowData's costprice, or 0 if
                // that is missing. Any other value is kept.
                current["goodsnumberprice"] = ((current.GetValue<string>("goodsnumberprice", "-1") != "-1") &&
                                               (current.GetValue<decimal>("goodsnumberprice", -1) != -1)) ? current["goodsnumberprice"] : rowData.GetValue<decimal>("costprice", 0);

            }
            #endregion

            current["goodscostprice"] = rowData["costprice"];
            // Flags 4, 5 and 6 keep the existing beforeprice.
            if (flag != 4 && flag != 5 && flag != 6)
            {
                current["beforeprice"] = rowData["costprice"];
            }
            if (Pack.BillType == BillType.Vch_stockout_Transform)//拆分
            {
                // Example: beforeprice 3 and qty 4 give beforetotal 12.
                current["beforetotal"] = current.GetValue<decimal>("beforeprice", 0) * current.GetValue<decimal>("qty");

            }
            if (Pack.BillType == BillType.Vch_AllotApply || Pack.BillType == BillType.Vch_WkFormula)
            {
                // Inbound and outbound cargo are copied only when rowData carries those keys, so
                // existing values on current survive otherwise.
                if (rowData.ContainsKey("incargoid"))
                {
                    current["incargoid"] = rowData["incargoid"];
                    current["cargofullnamein"] = rowData.GetValue<string>("cargofullnamein", string.Empty);
                }
                if (rowData.ContainsKey("outcargoid"))
                {
                    current["outcargoid"] = rowData["outcargoid"];
                    current["cargofullnameout"] = rowData.GetValue<string>("cargofullnameout", string.Empty);
                }
            }
        }
        #endregion

    }
}

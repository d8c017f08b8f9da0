/*
 * Settles goods quantities on a bill across two grids, an inbound part (gridin) and an outbound
 * part (gridout). doDataBind reads the public properties holding earlier settled details and uses
 * them to clear or restore each row's completegoodqty and ncompletegoodtotal. Users then edit
 * quantities (doCompleteQtyChange) or fill every row at once (doAutoBalance). Each of these paths
 * recomputes GoodsCompleteTotal as the sum of both grids' ncompletegoodtotal column summaries.
 * doConfirm validates the rows with a nonzero quantity, writes them to the form's goodsdetailsin,
 * goodsdetailsout and nowcompletetotal fields, and closes the form.
 */
using System;
using System.Collections;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;



namespace CarpaClient.Vch
{
    [CommonAttribute.ExtendMap]
    public class BalanceDoubleGoodsBillAction : PageAction<BalanceDoubleGoodsBillForm, BalanceDoubleGoodsBillServiceProxy>
    {
        #region 初始化

        /// <summary>
        /// Rows settled earlier for the inbound grid, matched to grid rows by "id" in IniGridData;
        /// _goodsDetailsOut plays the same role for the outbound grid.
        /// </summary>
        public IList _goodsDetailsIn { get; set; }
        public IList _goodsDetailsOut { get; set; }
        /// <summary>
        /// Together with goodStatus3, decides whether IniGridData clears a grid's rows when that
        /// grid has no earlier details.
        /// </summary>
        public decimal? nowCompleteTotal { get; set; }
        public int goodStatus3 { get; set; }
        public override void Initialize()
        {
            base.Initialize();
            // For a purchase return bill, the two panels swap display order and the inbound grid
            // takes focus.
            if (((BillType)Form.GoodsBillType.Value) == BillType.单据类型_采购退货单)
            {
                Form.pMain.SwapDisplayOrder(0, 1);
                Form.ActiveControl = "gridin"; 
            }
        }

        public void doDataBind(object sender, EventArgs e)
        {
            IList idstIn = ObjectUtils.Clone(_goodsDetailsIn);
            IList idstOut = ObjectUtils.Clone(_goodsDetailsOut);

            // Each grid receives its own earlier details plus the other side's as existDetails1.
            // That way a grid with no details of its own is still cleared when the other side has
            // some.
            IniGridData(idstIn, Form.gridin, idstOut);
            IniGridData(idstOut, Form.gridout, idstIn);
            // Null column summaries count as 0, and the sum is formatted to 2 decimals.
            Form.GoodsCompleteTotal.Text = AppUtils.FormatNumberZero((Form.gridin.Columns["ncompletegoodtotal"].SummaryValue ?? 0) + (Form.gridout.Columns["ncompletegoodtotal"].SummaryValue ?? 0), 2).ToString();
        }
        #endregion

        #region 绑定当前弹出界面内的已结算的数据
        private void IniGridData(IList existDetails, XWGrid grid, IList existDetails1)
        {
            IList gooddata = grid.DataSource;
            DebugUtils.Log(gooddata);
            DebugUtils.Log(goodStatus3);
            for (int i = 0; i < gooddata.Count; i++)
            {
                Carpa.Collections.IHashObject goodData = (Carpa.Collections.HashObject)gooddata[i];
                // With no details for this grid, rows are cleared if nowCompleteTotal is null, if
                // goodStatus3 is 0, or if the other grid has details. Otherwise the grid's current
                // values stay.
                if (existDetails == null)
                {
                    if (nowCompleteTotal == null || goodStatus3 == 0)
                    {
                        goodData["completegoodqty"] = null;
                        goodData["ncompletegoodtotal"] = null;
                        grid.ModifyRowData(i, goodData, true);
                    }
                    if (existDetails1 != null)
                    {
                        goodData["completegoodqty"] = null;
                        goodData["ncompletegoodtotal"] = null;
                        grid.ModifyRowData(i, goodData, true);
                    }
                }
                else
                {
                    // With details present, every row is cleared first. Rows whose "id" matches a
                    // detail then take that detail's quantity and total, and rows without a match
                    // stay null.
                    goodData["completegoodqty"] = null;
                    goodData["ncompletegoodtotal"] = null;
                    grid.ModifyRowData(i, goodData, true);
                    foreach (Carpa.Collections.IHashObject ex in existDetails)
                    {
                        if (ex["id"].ToString() != goodData["id"].ToString()) continue;
                        goodData["completegoodqty"] = ex["completegoodqty"];
                        goodData["ncompletegoodtotal"] = ex["ncompletegoodtotal"];
                        grid.ModifyRowData(i, goodData, true);
                    }
                }
            }

        }
        #endregion

        #region 自动结算
        public void doAutoBalance(object sender, EventArgs e)
        {
            GridAuto(Form.gridin);
            GridAuto(Form.gridout);
            Form.GoodsCompleteTotal.Text = AppUtils.FormatNumberZero((Form.gridin.Columns["ncompletegoodtotal"].SummaryValue ?? 0) + (Form.gridout.Columns["ncompletegoodtotal"].SummaryValue ?? 0), 2).ToString();
        }
        private static void GridAuto(XWGrid grid)
        {
            IList gooddata = grid.DataSource;

            for (int i = 0; i < gooddata.Count; i++)
            {
                Carpa.Collections.IHashObject goodData = (Carpa.Collections.HashObject)gooddata[i];
                decimal wuPrice = goodData.GetValue<decimal>("ntaxprice");
                // Rows with a zero price are skipped and keep whatever they held.
                if (wuPrice == 0) continue;

                // The whole unsettled quantity is settled, and the total is quantity times price
                // rounded to 2 places. For example, 2.5 × 1.333 = 3.3325 gives 3.33.
                goodData["completegoodqty"] = goodData.GetValue<decimal>("uncompleteqty");
                goodData["ncompletegoodtotal"] = NumberUtils.Round(goodData.GetValue<decimal>("completegoodqty") * wuPrice, 2);
                grid.ModifyRowData(i, goodData, true);
            }
            // Ends the grid's in-progress edit after the rows are rewritten.
            grid.EndEdit();
        }
        #endregion

        public void doConfirm(object sender, EventArgs e)
        {
            Form.GoodsCompleteTotal.Text = AppUtils.FormatNumberZero((Form.gridin.Columns["ncompletegoodtotal"].SummaryValue ?? 0) + (Form.gridout.Columns["ncompletegoodtotal"].SummaryValue ?? 0), 2).ToString();
            // An empty result list is stored as null. nowcompletetotal is set from the displayed
            // total only when at least one side has rows, and is null otherwise.
            Carpa.Collections.IHashObjectList goodsdetailsin = MakeReturnDetails("入库部分", Form.gridin);
            Form.goodsdetailsin.Value = goodsdetailsin.Count == 0 ? null : goodsdetailsin;
            Carpa.Collections.IHashObjectList goodsdetailsout = MakeReturnDetails("出库部分", Form.gridout);
            Form.goodsdetailsout.Value = goodsdetailsout.Count == 0 ? null : goodsdetailsout;
            Form.nowcompletetotal.Value = Form.goodsdetailsin.Value != null || Form.goodsdetailsout.Value != null ? (decimal?)Convert.ToDecimal(Form.GoodsCompleteTotal.Text) : null;
            Form.DoOk();
        }

        /// <summary>
        /// Rows with a null or zero quantity are skipped; every other row must pass the same checks
        /// as doCompleteQtyChange or CheckError raises the message. rowIndex counts skipped rows
        /// too, so the reported row number matches the grid. alertWord names the part in the
        /// message.
        /// </summary>
        private static Carpa.Collections.IHashObjectList MakeReturnDetails(string alertWord, XWGrid grid)
        {
            IList details = grid.SaveData();
            Carpa.Collections.IHashObjectList goodsdetails = new Carpa.Collections.HashObjectList();
            int rowIndex = 0;
            foreach (Carpa.Collections.IHashObject id in details)
            {
                decimal? completegoodqty = id.GetValue<decimal?>("completegoodqty");                //本次结算数量
                decimal uncompleteqty = id.GetValue<decimal>("uncompleteqty");                      //未结算数量
                decimal? ncompletegoodtotal = id.GetValue<decimal?>("ncompletegoodtotal");          //本次结算总额
                decimal ntaxprice = id.GetValue<decimal>("ntaxprice");                              //商品单价

                if (completegoodqty != null && completegoodqty != 0)
                {
                    //结算数量不为0，结算金额为0，请调整！
                    UIUtils.CheckError(ncompletegoodtotal == null || ncompletegoodtotal == 0, alertWord + "第{0}行，结算数量不为0，结算金额为0，请调整！", rowIndex + 1);
                    //该商品单价为0，不需要进行结算！
                    UIUtils.CheckError(ntaxprice == 0, alertWord + "第{0}行，该商品单价为0，不需要进行结算！", rowIndex + 1);
                    //未结算数量大于等于0时，本次结算数量不能大于未结算数量
                    UIUtils.CheckError(uncompleteqty >= 0 && completegoodqty > uncompleteqty, alertWord + "第{0}行，本次结算数量【{1}】不能大于未结算数量【{2}】！", rowIndex + 1, AppUtils.FormatNumberZeroQty(completegoodqty, DigitConfig.GetRountDigit(DigitType.Qty)), AppUtils.FormatNumberZeroQty(uncompleteqty, DigitConfig.GetRountDigit(DigitType.Qty)));
                    //未结算数量大于等于0时，本次结算数量不能小于0
                    UIUtils.CheckError(uncompleteqty >= 0 && completegoodqty < 0, alertWord + "第{0}行，未结算数量【{1}】大于等于0，本次结算数量不能小于0！", rowIndex + 1, AppUtils.FormatNumberZeroQty(uncompleteqty, DigitConfig.GetRountDigit(DigitType.Qty)));
                    //未结算数量小于0时，本次结算数量不能大于未结算数量
                    UIUtils.CheckError(uncompleteqty < 0 && completegoodqty > 0, alertWord + "第{0}行，本次结算数量【{1}】不能大于未结数量【{2}】！", rowIndex + 1, AppUtils.FormatNumberZeroQty(completegoodqty, DigitConfig.GetRountDigit(DigitType.Qty)), AppUtils.FormatNumberZeroQty(uncompleteqty, DigitConfig.GetRountDigit(DigitType.Qty)));
                    //未结算数量小于0时，本次结算数量不能小于未结算数量
                    UIUtils.CheckError(uncompleteqty < 0 && Math.Abs(completegoodqty.Value) > Math.Abs(uncompleteqty), alertWord + "第{0}行，本次结算数量【{1}】不能小于未结数量【{2}】！", rowIndex + 1, AppUtils.FormatNumberZeroQty(completegoodqty, DigitConfig.GetRountDigit(DigitType.Qty)), AppUtils.FormatNumberZeroQty(uncompleteqty, DigitConfig.GetRountDigit(DigitType.Qty)));
                    goodsdetails.Add(id);
                }
                rowIndex++;
            }
            return goodsdetails;
        }
        public void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            Carpa.Collections.IHashObject rowData = (Carpa.Collections.IHashObject)e.RowData;
            if (rowData == null) return;
            // Rows with a negative qty get red text, but only in the qty, ntotalmoney,
            // uncompleteqty and nuncompletetotal columns.
            if (rowData.GetValue<decimal>("qty") < 0)
            {
                string columnKey = e.Column.DataField;
                if (!AppUtils.CheckExists(columnKey, "qty,ntotalmoney,uncompleteqty,nuncompletetotal"))
                {
                    return;
                }
                e.TextColor = "red";
            }
        }
        /// <summary>
        /// 商品结算界面：根据数量和单价计算商品本次结算额
        /// </summary>
        public void doCompleteQtyChange(object sender, ColumnChangeEventArgs e)
        {
            //本次结算数量
            decimal? completegoodqty;
            //商品单价
            decimal nprice;
            //未结算数量
            decimal uncompleteqty;
            //定义一个errormsg来描述错误
            string errorMsg = string.Empty;
            //数字类型列
            var numCol = sender as NumberColumn;
            //数字类型列所在的表格
            DataGrid grid = numCol.OwningGrid;
            IHashObject data = grid.SelectedRowData;
            int rowIndex = grid.SelectedRowIndex;
            //更新本次结算数量
            completegoodqty = data.GetValue<decimal?>("completegoodqty");
            nprice = data.GetValue<decimal>("ntaxprice");
            uncompleteqty = data.GetValue<decimal>("uncompleteqty");

            // Clearing the quantity also clears the total, and no checks run.
            if (completegoodqty == null || completegoodqty == 0)
            {
                data["ncompletegoodtotal"] = null;
            }
            else
            {
                //商品单价为0，那么就不能结算
                if (nprice == 0) errorMsg = "该商品单价为0，不需要进行结算！";
                //未结算数量大于等于0时，本次结算数量不能大于未结算数量
                else if (uncompleteqty >= 0 && completegoodqty > uncompleteqty) errorMsg = string.Format("本次结算数量【{0}】不能大于未结算数量【{1}】！", AppUtils.FormatNumberZeroQty(completegoodqty, DigitConfig.GetRountDigit(DigitType.Qty)), AppUtils.FormatNumberZeroQty(uncompleteqty, DigitConfig.GetRountDigit(DigitType.Qty)));
                //未结算数量大于等于0时，本次结算数量不能小于0
                else if (uncompleteqty >= 0 && completegoodqty < 0) errorMsg = string.Format("未结算数量【{0}】大于等于0，本次结算数量不能小于0！", AppUtils.FormatNumberZeroQty(uncompleteqty, DigitConfig.GetRountDigit(DigitType.Qty)));
                //未结算数量小于0时，本次结算数量不能大于未结算数量
                else if (uncompleteqty < 0 && completegoodqty > 0) errorMsg = string.Format("本次结算数量【{0}】不能大于未结数量【{1}】！", AppUtils.FormatNumberZeroQty(completegoodqty, DigitConfig.GetRountDigit(DigitType.Qty)), AppUtils.FormatNumberZeroQty(uncompleteqty, DigitConfig.GetRountDigit(DigitType.Qty)));
                //未结算数量小于0时，本次结算数量不能小于未结算数量
                else if (uncompleteqty < 0 && Math.Abs(completegoodqty.Value) > Math.Abs(uncompleteqty)) errorMsg = string.Format("本次结算数量【{0}】不能小于未结数量【{1}】！", AppUtils.FormatNumberZeroQty(completegoodqty, DigitConfig.GetRountDigit(DigitType.Qty)), AppUtils.FormatNumberZeroQty(uncompleteqty, DigitConfig.GetRountDigit(DigitType.Qty)));


                //计算并重新填充【本次结算总额】
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    // After the message is dismissed, both fields on the row are cleared. The
                    // AbortException stops the handler before the row or the total is updated.
                    Galbenia.Windows.Common.MessageBox.Show(errorMsg, () =>
                    {
                        data["ncompletegoodtotal"] = null;
                        data["completegoodqty"] = null;
                        grid.ModifyRowData(rowIndex, data, true);
                    }
                                );
                    throw new AbortException();
                }
                else
                {
                    // The total is rounded at the Total digit setting. When the quantity equals
                    // the unsettled quantity, the total snaps to nuncompletetotal so rounding
                    // leaves no remainder. When the total then equals nuncompletetotal, the
                    // quantity snaps to uncompleteqty.
                    data["ncompletegoodtotal"] = NumberUtils.Round((completegoodqty ?? 0) * nprice, DigitConfig.GetRountDigit(DigitType.Total));
                    if ((decimal)data["completegoodqty"] == (decimal)data["uncompleteqty"]) data["ncompletegoodtotal"] = data["nuncompletetotal"];
                    if ((decimal)data["ncompletegoodtotal"] == (decimal)data["nuncompletetotal"]) data["completegoodqty"] = data["uncompleteqty"];
                }

            }
            grid.ModifyRowData(rowIndex, data, true);

            decimal? nGoodcompleteTotal = data.GetValue<decimal?>("ncompletegoodtotal");
            errorMsg = string.Empty;
            // Catches a nonzero quantity whose rounded total came out as 0 or null, such as a very
            // small quantity times a low price.
            if (((completegoodqty != 0 && completegoodqty != null) && (nGoodcompleteTotal == 0 || nGoodcompleteTotal == null))) errorMsg = "结算数量不为0，结算金额为0，请调整！";
            if (!string.IsNullOrEmpty(errorMsg))
            {
                Galbenia.Windows.Common.MessageBox.Show(errorMsg, () =>
                {
                    data["ncompletegoodtotal"] = null;
                    data["completegoodqty"] = null;
                    grid.ModifyRowData(rowIndex, data, true);
                });
                throw new AbortException();
            }
            // Reached only when no error was raised; recomputes the combined total from both
            // grids.
            Form.GoodsCompleteTotal.Text = AppUtils.FormatNumberZero((Form.gridin.Columns["ncompletegoodtotal"].SummaryValue ?? 0) + (Form.gridout.Columns["ncompletegoodtotal"].SummaryValue ?? 0), 2).ToString();
        }
        #region 构造方法

        public BalanceDoubleGoodsBillAction(BalanceDoubleGoodsBillForm form)
            : base(form)
        {
        }

        public BalanceDoubleGoodsBillAction()
            : base()
        {
        }

        protected override BalanceDoubleGoodsBillForm CreateForm()
        {
            return GamlReader.LoadForm<BalanceDoubleGoodsBillForm>("Vch/BalanceDoubleGoodsBill.gaml");
        }
        #endregion
    }
}

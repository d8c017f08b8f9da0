/*
 * Drives a settlement grid where each goods bill row gets a settle quantity (completegoodqty) and
 * amount (ncompletegoodtotal). doDataBind restores earlier entries from _goodsDetails by matching
 * row id. doAutoBalance and DoSelectChange fill rows with their full unsettled quantity and
 * amount, and doCompleteQtyChange validates a typed quantity and prices it. These handlers refresh
 * GoodsCompleteTotal from the ncompletegoodtotal column. doConfirm puts rows with a nonzero
 * quantity into the form's goodsdetails and nowcompletetotal fields, asks the service to delete
 * the settlement records for the page's money bill and goods bill ids, then closes the form with
 * DoOk.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections;
using Galbenia.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Crm.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    /// 客户往来对账_[客户往来单据结算]action类	
    [CommonAttribute.ExtendMap]
    public class BalanceGoodsBillAction : PageAction<BalanceGoodsBillForm, BalanceGoodsBillServiceProxy>
    {
        #region 类成员
        /// 记录原始的结算表格数据源
        IList goodsDetails;

        /// <summary>
        /// Nothing in this class assigns it; doDataBind reads a clone of it, and a null clone means
        /// there are no earlier entries to restore.
        /// </summary>
        public IList _goodsDetails {
			get {
				return this.goodsDetails;
			}
			set {
				this.goodsDetails = value;
			}
		}

        /// 记录当前结算合计金额
        decimal? completeTotal;

        /// <summary>
        /// Read only by doDataBind: when there is no saved list, a null or 0 value clears every
        /// row's settle quantity and amount.
        /// </summary>
        public decimal? nowCompleteTotal {
			get {
				return this.completeTotal;
			}
			set {
				this.completeTotal = value;
			}
		}

        /// 不完全单据是否只尾差
        int goodStatus = 0;

        /// <summary>
        /// Read only by doDataBind, where a value of 0 also clears rows when there is no saved
        /// list.
        /// </summary>
        public int goodStatus3 {
			get {
				return this.goodStatus;
			}
			set {
				this.goodStatus = value;
			}
		}
        #endregion

        #region 重写方法
        /// 初始化
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        /// 绑定记录 
        public void doDataBind(object sender, EventArgs e)
        {
            // The loop reads only this clone of the saved list; when it is null, rows are only
            // cleared, and only under the condition below.
            IList oldgoodsDetails = ObjectUtils.Clone(this._goodsDetails);
            IList goodsDetails = this.Form.grid.DataSource;
            for (int i = 0; i < goodsDetails.Count; i++)
            {
                HashObject data = (HashObject)goodsDetails[i];
                if (oldgoodsDetails == null)
                {
                    // Any one of the three conditions clears the row; for example nowCompleteTotal
                    // 150 with goodStatus3 1 leaves the row's loaded values untouched.
                    if (this.nowCompleteTotal == 0 || this.nowCompleteTotal == null || goodStatus3 == 0)
                    {
                        data["completegoodqty"] = null;
                        data["ncompletegoodtotal"] = null;
                        this.Form.grid.ModifyRowData(i, data, true);
                    }
                }
                else
                {
                    
                    // Clears the row first, so a row with no matching saved entry ends up empty
                    // instead of keeping its loaded values.
                    data["completegoodqty"] = null;
                    data["ncompletegoodtotal"] = null;
                    this.Form.grid.ModifyRowData(i, data, true);
                    foreach (IHashObject oldgooddetail in oldgoodsDetails)
                    {
                        // Ids are compared as strings, so ids that print the same text match even
                        // if their types differ.
                        if (oldgooddetail["id"].ToString() != data["id"].ToString())
                            continue;
                        data["completegoodqty"] = oldgooddetail["completegoodqty"];
                        data["ncompletegoodtotal"] = oldgooddetail["ncompletegoodtotal"];
                        // Saved entries without an isselect key come back unselected.
                        data["isselect"] = oldgooddetail.ContainsKey("isselect") ? oldgooddetail["isselect"] : false;
                        this.Form.grid.ModifyRowData(i, data, true);
                    }
                }
                
            }
            //合计总金额
            this.Form.GoodsCompleteTotal.Text = AppUtils.FormatNumberZero(this.Form.grid.Columns["ncompletegoodtotal"].SummaryValue.GetValueOrDefault(0), 2).ToString();
        }
        /// 自动结算
        public void doAutoBalance(object sender, EventArgs e)
        {
            IList goodsDetails = this.Form.grid.DataSource;
            for (int i = 0; i < goodsDetails.Count; i++)
            {
                HashObject data = (HashObject)goodsDetails[i];
                decimal? price = data.GetValue<decimal>("ntaxprice");
                // Rows with a zero tax price are skipped and keep what they had; every other row
                // takes its full unsettled quantity and amount and is marked selected.
                if (price != 0)
                {
                    data["completegoodqty"] = data.GetValue<decimal>("uncompleteqty");
                    data["ncompletegoodtotal"] = data.GetValue<decimal>("nuncompletetotal");
                    data["isselect"] = true;
                    this.Form.grid.ModifyRowData(i, data, true);
                }
            }
            // Editing is ended before the column summary is read for the total.
            this.Form.grid.EndEdit();
            decimal? total = this.Form.grid.Columns["ncompletegoodtotal"].SummaryValue.GetValueOrDefault(0);
            this.Form.GoodsCompleteTotal.Text = AppUtils.FormatNumberZero(total, 2).ToString();
        }
        /// 确定结算
        public void doConfirm(Object sender, EventArgs e)
        {
            // index counts every saved row, kept or not, so the messages below give the 1-based
            // grid row number.
            IList details = this.Form.grid.SaveData();
            IHashObjectList hoDetails = new HashObjectList();
            int index = 0;
            foreach (IHashObject detail in details)
            {
                var completeQty = detail.GetValue<decimal?>("completegoodqty");
                var uncompleteQty = detail.GetValue<decimal>("uncompleteqty");
                var completeTotal = detail.GetValue<decimal?>("ncompletegoodtotal");
                decimal price = detail.GetValue<decimal>("ntaxprice");
                // Rows with a null or 0 quantity are left out; kept rows go through the same
                // price, sign and range rules that doCompleteQtyChange applies on edit, plus a
                // nonzero amount check.
                if (completeQty != null && completeQty != 0)
                {
                    UIUtils.CheckError(completeTotal == 0 || completeTotal == null, "第{0}行，结算数量不为0，结算金额为0，请调整！", (index + 1));

                    UIUtils.CheckError(price == 0, "第{0}行，该商品单价为0，不需要进行结算！", (index + 1));

                    // Example: with uncompleteQty 5, a quantity of 6 meets this condition; with
                    // uncompleteQty -5, any positive quantity meets the condition two checks down,
                    // and -6 meets the last one because 6 > 5.
                    UIUtils.CheckError(uncompleteQty >= 0 && completeQty > uncompleteQty, "第{0}行，本次结算数量【{1}】不能大于未结算数量【{2}】！", (index + 1), Math.roundTo(completeQty, DigitConfig.GetRountDigit(DigitType.Qty)), Math.roundTo(uncompleteQty, DigitConfig.GetRountDigit(DigitType.Qty)));

                    UIUtils.CheckError(uncompleteQty >= 0 && completeQty < 0, "第{0}行，未结算数量【{1}】大于等于0，本次结算数量不能小于0！", (index + 1), Math.roundTo(uncompleteQty, DigitConfig.GetRountDigit(DigitType.Qty)));

                    UIUtils.CheckError(uncompleteQty < 0 && completeQty > 0, "第{0}行，本次结算数量【{1}】不能大于未结数量【{2}】！", (index + 1), Math.roundTo(completeQty, DigitConfig.GetRountDigit(DigitType.Qty)), Math.roundTo(uncompleteQty, DigitConfig.GetRountDigit(DigitType.Qty)));

                    UIUtils.CheckError(uncompleteQty < 0 && Math.Abs(completeQty) > Math.Abs(uncompleteQty), "第{0}行，本次结算数量【{1}】不能小于未结数量【{2}】！", (index + 1), Math.roundTo(completeQty, DigitConfig.GetRountDigit(DigitType.Qty)), Math.roundTo(uncompleteQty, DigitConfig.GetRountDigit(DigitType.Qty)));

                    hoDetails.Add(detail);
                }
                index = index + 1;
            }
            // With no rows kept, both form fields are cleared; otherwise the total is the column
            // summary rounded to 2 places.
            if (hoDetails.Count == 0)
            {
                this.Form.goodsdetails.Value = null;
                this.Form.nowcompletetotal.Value = null;
            }
            else
            {
                this.Form.goodsdetails.Value = hoDetails;
                this.Form.nowcompletetotal.Value = Math.roundTo(this.Form.grid.Columns["ncompletegoodtotal"].SummaryValue.GetValueOrDefault(0), 2);
            }
            //清除原单据上的结算记录
            IHashObject data = new HashObject();
            // The delete request carries the page's money bill and goods bill ids, and DoOk is
            // called only from the service callback, so the form closes after the call returns.
            data["moneybillnumberid"] = this.PageParams["moneybillnumberid"];
            data["goodsbillnumberid"] = this.PageParams["goodsbillnumberid"];
            this.Service.DeleteCompleteGoodTotal(data, delegate
            {
                this.Form.DoOk();
            });

        }
        /// 根据单据类型设置单元格颜色
        public void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            var billtype = data.GetValue<BillType?>("billtype");
            // Rows without a billtype keep default colors; for RestBill and SendRest rows, only
            // the quantity, amount, unsettled quantity and unsettled amount cells are drawn red.
            if (!billtype.HasValue) return;
            if (data == null || !AppUtils.CheckExists(billtype.Value, BillType.RestBill, BillType.SendRest)) return;
            string fieldName = e.Column.DataField;
            // The accepted field names are passed to CheckExists as one comma-separated string.
            if (!AppUtils.CheckExists(fieldName, "qty,ntotalmoney,uncompleteqty,nuncompletetotal")) return;
            e.TextColor = "red";
        }
        /// 计算结算金额
        public void doCompleteQtyChange(Object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = this.Form.grid;
            // The changed row is read through the grid's current selection, not from the event
            // args.
            IHashObject data = grid.SelectedRowData;
            int rowIndex = grid.SelectedRowIndex;
            decimal? qty = data.GetValue<decimal?>("completegoodqty");
            decimal price = data.GetValue<decimal>("ntaxprice");
            decimal qtyOld = data.GetValue<decimal>("uncompleteqty");
            String strMsg = String.Empty;
            // A null or 0 quantity only clears the amount, and the later nonzero amount check does
            // not apply to it.
            if (qty == null || qty==0)
            {
                data["ncompletegoodtotal"] = null;
            }
            else
            {

                // Checks run in order and the first match sets the message: zero price first, then
                // the same sign and range rules doConfirm uses.
                if (price == 0)
                    strMsg = "该商品单价为0，不需要进行结算！";
                else if ((qtyOld >= 0 && qty > qtyOld))
                {
                    strMsg = String.Format("本次结算数量【{0}】不能大于未结算数量【{1}】！", Math.roundTo(qty, DigitConfig.GetRountDigit(DigitType.Qty)), Math.roundTo(qtyOld, DigitConfig.GetRountDigit(DigitType.Qty)));
                }
				else if ((qtyOld >= 0 && qty < 0))
                {
                    strMsg = String.Format("未结算数量【{0}】大于等于0，本次结算数量不能小于0！", Math.roundTo(qtyOld, DigitConfig.GetRountDigit(DigitType.Qty)));
                }
                else if ((qtyOld < 0 && qty > 0))
                {
                    strMsg = String.Format("本次结算数量【{0}】不能大于未结数量【{1}】！", Math.roundTo(qty, DigitConfig.GetRountDigit(DigitType.Qty)), Math.roundTo(qtyOld, DigitConfig.GetRountDigit(DigitType.Qty)));
                }
                else if ((qtyOld < 0 && Math.Abs(qty) > Math.Abs(qtyOld)))
                {
                    strMsg = String.Format("本次结算数量【{0}】不能小于未结数量【{1}】！", Math.roundTo(qty, DigitConfig.GetRountDigit(DigitType.Qty)), Math.roundTo(qtyOld, DigitConfig.GetRountDigit(DigitType.Qty)));
                }

                if (!String.IsNullOrEmpty(strMsg))
                {
                    // The message box callback clears the row's quantity and amount, and
                    // AbortException is thrown right after showing it, so the rest of this handler
                    // does not run.
                    MessageBox.Show(strMsg, delegate
                    {
                        data["ncompletegoodtotal"] = null;
                        data["completegoodqty"] = null;
                        grid.ModifyRowData(rowIndex, data, true);
                    });
                    throw new Galbenia.Windows.Controls.AbortException();
                }
                // Example: quantity 3 at price 12.5 gives 37.50.
                data["ncompletegoodtotal"] = NumberUtils.Round(qty.GetValueOrDefault(0) * price, 2);
                // Settling the full unsettled quantity takes the stored unsettled amount instead
                // of quantity times price; likewise, an amount equal to the unsettled amount
                // forces the full unsettled quantity.
                if ((decimal)data["completegoodqty"] == (decimal)data["uncompleteqty"])
                    data["ncompletegoodtotal"] = data["nuncompletetotal"];
                if ((decimal)data["ncompletegoodtotal"] == (decimal)data["nuncompletetotal"])
                    data["completegoodqty"] = data["uncompleteqty"];
            }
            this.Form.grid.ModifyRowData(rowIndex, data, true);
            decimal? total = data.GetValue<decimal?>("ncompletegoodtotal");
            strMsg = String.Empty;
            // Catches a nonzero quantity whose amount rounds to 0, e.g. quantity 1 at price 0.004
            // gives 0.004, rounded to 0.00.
            if ((qty != 0 && qty != null) && (total == 0 || total == null))
            {
                strMsg = "结算数量不为0，结算金额为0，请调整！";
            }
            if (!String.IsNullOrEmpty(strMsg))
            {
                MessageBox.Show(strMsg, delegate
                {
                    data["ncompletegoodtotal"] = null;
                    data["completegoodqty"] = null;
                    grid.ModifyRowData(rowIndex, data, true);
                });
                throw new Galbenia.Windows.Controls.AbortException();
            }
            // This handler takes the total text from the column Footer rather than formatting
            // SummaryValue as the other handlers do.
            this.Form.GoodsCompleteTotal.Text = grid.Columns["ncompletegoodtotal"].Footer;
        }

        /// rowchange 时Action响应
        public void DoSelectChange(Object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // Unticking clears the row; ticking fills the full unsettled quantity and amount
            // unless the price is 0, and the total is refreshed only on the ticking path.
            bool flag = data.GetValue<bool>("isselect");
            if (!flag)
            {
                data["completegoodqty"] = null;
                data["ncompletegoodtotal"] = null;
                this.Form.grid.ModifyRowData(this.Form.grid.SelectedRowIndex, data, true);
            }

            else
            {
                decimal price = data.GetValue<decimal>("ntaxprice");
                if (price != 0)
                {
                    data["completegoodqty"] = data.GetValue<decimal>("uncompleteqty");
                    data["ncompletegoodtotal"] = data.GetValue<decimal>("nuncompletetotal");
                    this.Form.grid.ModifyRowData(this.Form.grid.SelectedRowIndex, data, true);
                }
            this.Form.grid.EndEdit();
            decimal total = this.Form.grid.Columns["ncompletegoodtotal"].SummaryValue.GetValueOrDefault(0);
            this.Form.GoodsCompleteTotal.Text = AppUtils.FormatNumberZero(total, 2).ToString();

            }

        }
        #region 辅助方法
        /// 构造函数
        public BalanceGoodsBillAction(BalanceGoodsBillForm form): base(form) { }
        /// 构造函数
        public BalanceGoodsBillAction() { }
        /// 创建主窗口
        protected override BalanceGoodsBillForm CreateForm()
        {
            // The form layout comes from the Vch/BalanceGoodsBill.gaml markup.
            BalanceGoodsBillForm form = GamlReader.LoadForm<BalanceGoodsBillForm>("Vch/BalanceGoodsBill.gaml");
            return form;
        }
        #endregion
    }
}

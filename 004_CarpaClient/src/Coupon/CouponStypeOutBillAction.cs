/*
 * Handles a coupon outbound bill form. It keeps the current outbound method in fromtype, which can
 * only change while the grid is empty. It also keeps the last accepted outbound warehouse id and
 * name so that a refused warehouse change can be rolled back; these are captured on Initialize,
 * after a bill loads and after each accepted change. The outbound method decides whether the
 * Atype, TotalInmoney and discount (Preference) fields are enabled or cleared, and whether prices
 * can be edited. Grid events fill each row's outbound date, derive its expiry date from a term,
 * and reject an outbound date later than the expiry date. The after-discount total is recomputed
 * whenever the discount or the grid sums change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch;

namespace CarpaClient.Coupon
{
    public class CouponStypeOutBillAction : CouponBillAction<
        CouponStypeOutBillForm, CarpaServer.Coupon.Proxy.CouponStypeOutBillServiceProxy>
    {
        /// <summary>
        /// 单页据是否已加载 1为已加载
        /// </summary>
        private int isini = 0;
        /// <summary>
        /// The current outbound method, starting at 2. The value 2 is the one that enables the
        /// amount fields in FromTypeChangeRefreshControls. It is written back to the radio list
        /// when a change is refused.
        /// </summary>
        private int fromtype = 2;
        /// <summary>
        /// 修改后的出库仓库id
        /// </summary>
        private string beforModifyoutktypeid;
        /// <summary>
        /// 修改后的出库仓库全名
        /// </summary>
        private string beforModifyoutkfullname;

        public CouponStypeOutBillAction(CouponStypeOutBillForm form) : base(form)
        {
        }

        public CouponStypeOutBillAction()
        {
        }

        protected override CouponStypeOutBillForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStypeOutBillForm>("Coupon/CouponStypeOutBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Resets isini so that, until it is set again, the isini == 1 clause in
            // doInvalidDateInitEdit has no effect.
            isini = 0;
            //记录出库仓库变化之前的
            beforModifyoutktypeid = Form.StockOut.Value.ToString();
            beforModifyoutkfullname = Form.StockOut.Text;

            // The server supplies a list of header field names to hide. An empty list ends
            // initialization here.
            var headHiddenList = (IList)ServerContext["headhiddenlist"];//表头需要隐藏的字段
            if (headHiddenList.Count == 0) { return; }
            string nameTemp;
            Control hideC;
            foreach (IHashObject item in headHiddenList)
            {
                nameTemp = item.GetValue<string>("hiddenname");
                hideC = Pack.Form.FindControl<Control>(nameTemp);
                // A name that matches no control on the form is skipped rather than treated as an
                // error.
                if (hideC == null) { continue; }
                hideC.IsVisible = false;
            }
        }

        #region 出库方式改变

        /// <summary>
        /// 改变出库方式
        /// </summary>
        internal void doFromTypeChange(object sender, EventArgs e)
        {
            var item = sender as RadioButtonList;
            // Any saved grid row blocks the change, whether or not it has a coupon code.
            var grid = Form.Grid.SaveData(true);
            if (grid.Count > 0)
            {
                // Puts the previous value back into the radio list so the screen matches the
                // method that is still in force.
                item.Value = fromtype;
                MessageBox.Show("表体有优惠券信息，不能修改出库方式！");
                
                return;
            }
            // Only an accepted change updates fromtype and re-applies the control states.
            fromtype = (int) item.Value;
            FromTypeChangeRefreshControls(fromtype);
        }
        #endregion

        
        //UI效果控制
        public override void _refreshUI()
        {

            var form = this.Form;
            // Convert.ToString turns a null into "". So only the exact value "1" makes the form
            // read-only, and null, empty or any other value keeps it editable.
            var item = Convert.ToString(Form.hdnGridReadOnly.Value);
            var isEnabled = item != "1";
            // When read-only, every header editor is disabled and the grid is locked, and only
            // btnClose is enabled. When editable, the reverse applies.
            BatchEnabled(new IControl[]
                             {
                                    form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department, form.StockOut,
                                    form.StockIn,form.Explain, form.Comment, form.LoadAuditBill, form.LoadDraft, form.VaildataDraft, form.VaildataSave,
                                    form.Atype, form.TotalInmoney, form.Preference
                             },isEnabled);
            
            form.btnClose.IsEnabled = !isEnabled;

            Form.Grid.IsReadOnly = !isEnabled;
            base._refreshUI();
        }


        /// <summary>
        /// 出库仓库改变时的二次确认弹框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void doKtypeChange(object sender, EventArgs e)
        {
            base.doKtypeChange(sender, e);
            //表体已有券编码时，修改仓库需要清除明细内容
            var grid = Form.Grid.SaveData();
            // Confirmation is needed only if at least one row has a non-empty couponcode. Rows
            // without codes do not trigger the prompt.
            if (grid != null && grid.Count > 0 && grid.Cast<IHashObject>().Where(item => !string.IsNullOrEmpty(item.GetValue<string>("couponcode"))).Count() > 0)
            {
                // Confirm reports its answer through a callback, so the baseline update or
                // rollback happens only once the user answers.
                MessageBox.Confirm("表体已有券编码，切换出库仓库将清除表体所录入的券编码，是否继续？", result =>
                {
                    if (result)
                    {
                        base.doKtypeChange(sender, e);
                        //修改后的仓库
                        beforModifyoutktypeid = Form.StockOut.Value.ToString();
                        beforModifyoutkfullname = Form.StockOut.Text;
                        //清除券编码
                        foreach (IHashObject item in grid)
                        {
                            // Only code, quantity and cost total are blanked. The rows themselves
                            // stay in place, and reassigning DataSource redraws them.
                            item["couponcode"] = "";
                            item["qty"] = null;
                            item["costtotal"] = null;
                        }
                        //刷新详细信息
                        Form.Grid.DataSource = grid;
                    }
                    else
                    {
                        //还原之前的表头仓库
                        Form.StockOut.Value = beforModifyoutktypeid;
                        // Restores both the control and the bound data fields so that the saved
                        // record matches what the form shows.
                        Form.StockOut.Text = beforModifyoutkfullname;
                        Form.DataController.SetValue(Form.StockOut.DataField, beforModifyoutktypeid);
                        Form.DataController.SetValue(Form.StockOut.DisplayField, beforModifyoutkfullname);
                    }
                });
            }
            else
            {
                base.doKtypeChange(sender, e);
                //修改后的仓库
                beforModifyoutktypeid = Form.StockOut.Value.ToString();
                beforModifyoutkfullname = Form.StockOut.Text;
            }
        }

        public void doAllotStockInChange(object sender, EventArgs e)
        {
            var ktyid = ((SelectorEdit)sender).Value.ToString();
            var grid = Pack.Grid;
            IList list = grid.SaveData();
            if (list.Count > 0) { return; }

        }

        #region 加载后操作

        /// <summary>
        /// 加载后操作
        /// </summary>
        internal void doFormLoaded(object sender, EventArgs e)
        {
            var bill = (IHashObject)ServerContext["bill"];
            // A bill that has no fromtype is treated as method 2.
            FromTypeChangeRefreshControls(bill.GetValue<int>("fromtype", 2));
            // This is set outside FromTypeChangeRefreshControls, so it still applies when that
            // method returns early on a read-only form.
            Form.MultAtypeSelect.IsEnabled = bill.GetValue<int>("fromtype", 2) == 2;
        }

        #endregion

        /// <summary>
        /// 显示优惠券信息
        /// </summary>
        internal void doShowPtype(object sender, EventArgs e)
        {
            var rowdata = Form.Grid.SelectedRowData;
            // Only rows with coupontype 3 have product details to show; any other row, or no
            // selection, does nothing.
            if (rowdata == null || rowdata.GetValue<int>("coupontype", 0) != 3)
            {
                return;
            }
            IHashObject param = new HashObject();
            // Missing values fall back to "0" for the id and price, "" for the text fields, and
            // null for the product list.
            param["couponid"] = rowdata.GetValue<string>("couponid", "0");
            param["couponusercode"] = rowdata.GetValue<string>("usercode", "");
            param["couponfullname"] = rowdata.GetValue<string>("fullname", "");
            param["couponprice"] = rowdata.GetValue<string>("price", "0");
            param["ptypeinfo"] = rowdata.GetValue<IList>("ptypeinfo", null);
            var action = ObjFty.New<CouponPtypeInfoAction>();
            param.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // Writes the dialog's grid data back into the row's ptypeinfo and pushes the
                // changed row into the grid.
                rowdata["ptypeinfo"] = (action as CouponPtypeInfoAction).GridData;
                Form.Grid.ModifySelectedRowData(rowdata);
            };
        }

        #region 初始化如期编辑事件

        /// <summary>
        /// 初始化如期编辑事件
        /// </summary>
        internal void doInvalidDateInitEdit(object sender, ColumnInitEditEventArgs e)
        {
           // A missing row is treated as empty, which reads as invalidtype 0 and therefore
           // read-only.
           var rowdata = (e.RowData as HashObject) ?? new HashObject();
            // The expiry date cell can be edited only when invalidtype is 3. For example,
            // invalidtype 2, or no value at all (0), makes it read-only.
            e.IsReadOnly = rowdata.GetValue<int>("invalidtype", 0) != 3
                                    || (isini == 1 && rowdata.GetValue<int>("invalidtype", 0) == 2);
        }
        #endregion
        public override void SetSelectedRowData(ref IHashObject rowdata,IHashObject currentrowdata)
        {
            base.SetSelectedRowData(ref rowdata, currentrowdata);

            // A missing or empty outbound date is first set to the bill date. It is then replaced
            // by the current row's outbound date if that one is not empty.
            if (!rowdata.ContainsKey("outdatetime") || rowdata.GetValue<string>("outdatetime", "") == "")
            {
                rowdata["outdatetime"] = Form.BillDate.Text;
                if (currentrowdata != null && currentrowdata.GetValue<string>("outdatetime", "") != "")
                    rowdata["outdatetime"] = currentrowdata["outdatetime"];
            }
            // With invalidtype 2 and invalidstartdatetype 2, the expiry date is derived from the
            // outbound date as the term minus one day. termtype 1 counts years, 2 counts months,
            // and any other value counts days. For example, a term of 30 days gives 29 days after
            // the outbound date, and a term of 1 month from the 15th gives the 14th of the next
            // month.
            if (rowdata.GetValue<int>("invalidtype", 0) == 2 && rowdata.GetValue<int>("invalidstartdatetype", 0) == 2)
            {
                int term = rowdata.GetValue<int>("invalidterm", 0);
                int termtype = rowdata.GetValue<int>("invalidtermtype", 0);
                DateTime outtime = rowdata.GetValue<DateTime>("outdatetime", Convert.ToDateTime(Form.BillDate.Text));
                if (termtype == 1)
                    rowdata["invaliddate"] = outtime.AddYears(term).AddDays(-1);
                else if (termtype == 2)
                    rowdata["invaliddate"] = outtime.AddMonths(term).AddDays(-1);
                else
                    rowdata["invaliddate"] = outtime.AddDays(term).AddDays(-1);
            }
           
        }

        public override void LoadBill(int billnumberId)
        {
            // Loading is asynchronous. The form is filled only when LoadBillSucceed is called with
            // the result.
            Service.LoadBill(billnumberId, LoadBillSucceed);
        }

        private void LoadBillSucceed(IHashObject form)
        {
            // A null or empty result leaves the form as it was.
            if (form != null && form.Count > 0)
            {
                Form.DataSource = form;
                //记录出库仓库变化之前的
                beforModifyoutktypeid = Form.StockOut.Value.ToString();
                beforModifyoutkfullname = Form.StockOut.Text;

                // Raises the discount field's change event so that its change handling runs
                // against the loaded values.
                Form.Preference.RaiseChange();

                // The UI state is refreshed after the data source is set, because _refreshUI reads
                // hdnGridReadOnly from the loaded data.
                _refreshUI();
                CreatePopup();
            }
        }

        /// <summary>
        /// 根据出库方式刷新控件状态
        /// </summary>
        protected void FromTypeChangeRefreshControls(int fromType = 0)
        {
            // On a read-only form nothing is touched, and the control states set by _refreshUI
            // stay in force.
            var readOnly = Convert.ToBoolean(Form.hdnGridReadOnly.Value);
            if (readOnly) return;
            // Only method 2 enables the amount fields and price editing. Any other value,
            // including the default 0, disables them.
            var isStockIn = fromType == 2;
            Form.MultAtypeSelect.IsEnabled = isStockIn;
            Form.Atype.IsEnabled = isStockIn;
            Form.TotalInmoney.IsEnabled = isStockIn;
            Form.Preference.IsEnabled = isStockIn;
            Form.Grid.Columns["price"].IsReadOnly = !isStockIn;
            Form.Grid.Columns["costtotal"].IsReadOnly = !isStockIn;
            if (!isStockIn)
            {
                // Clears the amounts so that a bill using a method other than 2 carries no
                // account, total or discount values.
                Form.Atype.Text = null;
                Form.Atype.Value = null;
                Form.TotalInmoney.Text = null;
                Form.TotalInmoney.Value = null;
                Form.Preference.Text = null;
                Form.Preference.Value = null;
                Form.MultAtype.Value = null;
                Form.Atype.IsReadOnly = false;
            }
        }

        #region 是否可编辑

        /// <summary>
        /// 是否可编辑
        /// </summary>
        public void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // The shared check runs first. This method can only add a cancellation on top of it,
            // never remove one.
            doCellBeginEdit(sender, e);
            var rowdata = e.RowData as HashObject;
            if (rowdata == null) return;
            //优惠券类型是3，礼券打包则不可编辑金额
            if (rowdata.GetValue<int>("coupontype", 0) == 3 && (e.Column.DataField == "price" || e.Column.DataField == "costtotal"))
            {
                // Rows with coupontype 3 take their amounts from the package, so price and
                // costtotal edits are blocked for them.
                e.Cancel = true;
            }
        }
        #endregion

        #region 出库日期改变

        /// <summary>
        /// 出库日期改变
        /// </summary>
        internal void doOutDateTimeChange(object sender, ColumnChangeEventArgs e)
        {
            var rowdata = e.RowData as HashObject;
            if (rowdata == null) return;
            // For a derived expiry, the new date is recalculated with the same term rules as
            // SetSelectedRowData and written back to the grid row.
            int invalidtype = rowdata.GetValue<int>("invalidtype", 0);
            //批量赋予失效日期模式-有效期
            if (invalidtype == 2 && rowdata.GetValue<int>("invalidstartdatetype", 0) == 2)
            {
                int term = rowdata.GetValue<int>("invalidterm", 0);
                int termtype = rowdata.GetValue<int>("invalidtermtype", 0);
                DateTime outtime = rowdata.GetValue<DateTime>("outdatetime", Convert.ToDateTime(Form.BillDate.Text));
                if (termtype == 1) rowdata["invaliddate"] = outtime.AddYears(term).AddDays(-1);
                else if (termtype == 2) rowdata["invaliddate"] = outtime.AddMonths(term).AddDays(-1);
                else rowdata["invaliddate"] = outtime.AddDays(term).AddDays(-1);
                // Pushes the recalculated expiry into the grid, which a change to the row object
                // alone would not show.
                this.Form.Grid.ModifyRowData(e.RowIndex, rowdata, true);
            }
            else if (invalidtype == 3)
            {
                // For a manually entered expiry (invalidtype 3), an outbound date later than the
                // expiry date cancels the edit. A missing value on either side is compared as the
                // bill date.
                DateTime outtime = rowdata.GetValue<DateTime>("outdatetime", Convert.ToDateTime(Form.BillDate.Text));
                DateTime invalidDate = rowdata.GetValue<DateTime>("invaliddate", Convert.ToDateTime(Form.BillDate.Text));
                if (outtime.CompareTo(invalidDate) > 0)
                {
                    e.Cancel = true;
                    MessageBox.Show("出库日期不能大于失效日期！");
                }
            }
        }
        #endregion

        #region 失效日期改变

        /// <summary>
        /// 失效日期改变
        /// </summary>
        internal void doInvalidDateChange(object sender, ColumnChangeEventArgs e)
        {
            var rowdata = e.RowData as HashObject;
            if (rowdata == null) return;
            // The same ordering rule, applied whatever the invalidtype. Equal dates are accepted;
            // only an outbound date strictly later than the expiry date is rejected.
            DateTime outtime = rowdata.GetValue<DateTime>("outdatetime", Convert.ToDateTime(Form.BillDate.Text));
            DateTime invalidDate = rowdata.GetValue<DateTime>("invaliddate", Convert.ToDateTime(Form.BillDate.Text));
            if (outtime.CompareTo(invalidDate) > 0)
            {
                e.Cancel = true;
                MessageBox.Show("失效日期不能小于出库日期！");
            }
        }
        #endregion

        protected override bool doSaveCheckDetailsByBill(IHashObject row, int rowindex)
        {
            // rowindex is zero-based and the message is one-based; for example, rowindex 0 is
            // reported as row 1.
            var tips = string.Format("第{0}行优惠券没有填写", rowindex + 1);
            // The row fails if either price or costtotal is missing or empty. Focus moves to that
            // row's price cell, and returning false reports the failure.
            if (String.IsNullOrEmpty(row.GetValue("price", String.Empty)) ||
                String.IsNullOrEmpty(row.GetValue("costtotal", String.Empty)))
            {
                UIUtils.CheckAlert(true, tips + "单价和金额！");
                CursorControl.FocusColumn((XWGrid)Pack.Grid, "price", rowindex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 优惠金额Change
        /// </summary>
        internal void doPreferenceChange(object sender, EventArgs e)
        {
            // Convert.ToDecimal turns a null discount into 0, so an empty discount leaves the
            // total unchanged.
            var prefer = new decimal?(Convert.ToDecimal(Form.Preference.Value));
            var totalByGridCostTotal = Form.Grid.Columns["costtotal"].SummaryValue;//统计
            // With no column sum there is nothing to discount, so the after-discount amount is
            // cleared.
            if (!totalByGridCostTotal.HasValue)
            {
                Form.AfterPreference.Value = null;
                return;
            }
            // For example, a costtotal sum of 100 and a discount of 15 give 85. The result is then
            // rounded to the configured number of decimal places for totals.
            decimal? value = totalByGridCostTotal - prefer;//折后金额= 合计-优惠金额
            Form.AfterPreference.Value = Math.roundTo(value, DigitConfig.GetRountDigit(DigitType.Total));
        }


        /// <summary>
        /// 合计数据改变事件
        /// </summary>
        internal void doSummaryChanged(object sender, EventArgs e)
        {
            // The same calculation as doPreferenceChange, triggered by grid total changes so that
            // row edits also update the after-discount amount.
            var prefer = new decimal?(Convert.ToDecimal(Form.Preference.Value));
            var totalByGridCostTotal = Form.Grid.Columns["costtotal"].SummaryValue;//统计
            if (!totalByGridCostTotal.HasValue)
            {
                Form.AfterPreference.Value = null;
                return;
            }
            decimal? value = totalByGridCostTotal - prefer;//折后金额= 合计-优惠金额
            Form.AfterPreference.Value = Math.roundTo(value, DigitConfig.GetRountDigit(DigitType.Total));
        }

    }
}

/*
 * Drives a coupon stock-in bill form: it sets up the header, default detail rows, editing rules
 * and save checks. Initialize hides the header controls listed by the server and remembers the
 * current out-warehouse. _refreshUI and FromTypeChangeRefreshControls decide which controls can be
 * edited, using hdnGridReadOnly and the chosen source type. The preference handlers and the row
 * handlers keep derived values up to date: the after-preference amount and each row's invalid
 * date. The fields beforModifyoutktypeid, beforModifyoutkfullname and fromtype hold the last
 * accepted warehouse and source, so a refused change can be rolled back.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using CarpaClient.Start;
using CarpaClient.Vch;
using CarpaServer.Coupon.Proxy;
using System.Windows.Browser;
using CarpaClient.Account;
namespace CarpaClient.Coupon
{
    public class CouponStypeInBillAction : CouponBillAction<CouponStypeInBillForm, CouponStypeInBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Store the out-warehouse as loaded, so that doKtypeChange can restore it when the
            // user refuses a change that would clear coupon codes.
            beforModifyoutktypeid = Form.StockOut.Value.ToString();
            beforModifyoutkfullname = Form.StockOut.Text;
            // The server sends a list of header control names to hide; a name with no matching
            // control is skipped.
            IList headHiddenlist = (IList)ServerContext["headhiddenlist"];

            if (headHiddenlist.Count == 0)
            {
                return;
            }
            foreach (IHashObject headhidden in headHiddenlist)
            {
                string hiddenName = headhidden.GetValue<string>("hiddenname");
                Galbenia.Windows.Controls.Control c = this.Pack.Form.FindControl<Galbenia.Windows.Controls.Control>(hiddenName);
                if (c == null)
                {
                    continue;
                }
                c.IsVisible = false;
            }
        }
        //表体行的默认值
        protected void _initDetailData(IHashObject data)
        {
            // New detail rows take tax and discount from the bill header, and are set up as
            // single-unit rows with unit rate 1 and no serial.
            HashObject bill = (HashObject)Form.DataSource;
            data["tax"] = bill.GetValue<decimal?>("tax");
            data["discount"] = bill.GetValue<decimal?>("discount");
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
        }
        public void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
        }
        //刷新界面属性
        public override void _refreshUI()
        {
            CouponStypeInBillForm form = this.Form;

            // When hdnGridReadOnly is "1", readOnly is false: the header controls are disabled,
            // the close button is enabled and the grid is read-only. Any other value gives the
            // reverse.
            var nostock = Convert.ToString(this.Form.hdnGridReadOnly.Value);
            var readOnly = nostock != "1";
            //头控件
            IControl[] norCtr = new IControl[]
            {
                form.BillDate, 
                form.BillCode, 
                form.Employee, 
                form.Subsite, 
                form.Department, 
                form.StockIn, 
                form.StockOut, 
                form.Explain, 
                form.Comment, 
                form.LoadAuditBill, 
                form.LoadDraft, 
                form.VaildataDraft, 
                form.VaildataSave,
                form.Atype,form.TotalInmoney,form.Preference,
            };
            this.BatchEnabled(norCtr, readOnly);
            this.Form.btnClose.IsEnabled = !readOnly;
            this.Form.Grid.IsReadOnly = !readOnly; //表体只读

            base._refreshUI();
        }
        internal void CurrencyChange(object sender, EventArgs e)
        {
            if (sender == null || !(sender is DropDownEdit))
            {
                return;
            }
            // The selected currency row supplies the rate. The rate box is enabled only when
            // foreign currency is on and the currency cid is not "1".
            IHashObject data = (IHashObject)(sender as DropDownEdit).SelectedItem;
            if (data == null)
            {
                return;
            }
            NumberEdit exchangerate = this.Form.FindControl<NumberEdit>("ExchangeRate");
            exchangerate.Text = data["rate"].ToString().Trim();
            exchangerate.IsEnabled = SysData.IsForeignCurrency && data["cid"].ToString().Trim() != "1";
            exchangerate.IsReadOnly = !SysData.IsForeignCurrency && data["cid"].ToString().Trim() != "1";
        }
        internal void doPreferenceChange(object sender, EventArgs e)
        {
            // A null Preference converts to 0. With a costtotal sum of 120 and a preference of 20,
            // AfterPreference becomes 100, rounded to the Total digit setting.
            decimal? prefer = new decimal?(Convert.ToDecimal(Form.Preference.Value));
            decimal? summary = this.Form.Grid.Columns["costtotal"].SummaryValue;
            if (summary == null)
            {
                this.Form.AfterPreference.Value = null;
                return;
            }
            this.Form.AfterPreference.Value = Math.roundTo(summary - prefer, DigitConfig.GetRountDigit(DigitType.Total));
        }
        public override void LoadBill(int billnumberId)
        {
            this.Service.LoadBill(billnumberId, form =>
            {
                // An empty or null reply leaves the form untouched. Otherwise RaiseChange
                // recomputes AfterPreference from the loaded preference before the UI is
                // refreshed.
                if (form != null && form.Count > 0)
                {
                    this.Form.DataSource = form;
                    this.Form.Preference.RaiseChange();
                    this._refreshUI();
                    BillPrintLimitUtils.SetBillPrintLimit(this.Pack, this.GetPrintConfig(billnumberId));
                    this.CreatePopup();
                }
            });
        }
        internal void doFromTypeChange(object sender, EventArgs e)
        {
            var radio = sender as RadioButtonList;
            // Once the grid holds any row, the radio is set back to the last accepted fromtype and
            // the source cannot change.
            if (this.Form.Grid.SaveData(true).Count > 0)
            {
                radio.Value= fromtype;
                Galbenia.Windows.Common.MessageBox.Show("表体有优惠券信息，不能修改来源！");
            }
            else
            {
                fromtype = (int)radio.Value;
                FromTypeChangeRefreshControls(fromtype);               
            }
        }
        internal void doFormLoaded(object sender, EventArgs e)
        {
            IHashObject bill = (HashObject)this.ServerContext["bill"];
            // The bill's fromtype defaults to 2 when missing, which enables the account, amount
            // and preference inputs.
            this.FromTypeChangeRefreshControls(bill.GetValue<int>("fromtype",2));
            Form.MultAtypeSelect.IsEnabled = bill.GetValue<int>("fromtype", 2)==2;
        }
        protected void FromTypeChangeRefreshControls(int fromType =0)
        {
            // When the grid is read-only, the enablement that _refreshUI set is kept as it is.
            var read=Convert.ToBoolean(this.Form.hdnGridReadOnly.Value);
            if (read)
            {
                return;
            }
            // Only source type 2 lets the user enter accounts, total, preference, unit price and
            // cost total. Any other type locks these and clears their values.
            bool isVisible = fromType == 2;
            Form.MultAtypeSelect.IsEnabled = isVisible;
            Form.Atype.IsEnabled = isVisible;
            Form.TotalInmoney.IsEnabled = isVisible;
            Form.Preference.IsEnabled = isVisible;
            Form.Grid.Columns["price"].IsReadOnly = !isVisible;
            Form.Grid.Columns["costtotal"].IsReadOnly = !isVisible;
            if (!isVisible)
            {
                Form.Atype.Text = null;
                Form.Atype.Value = null;
                Form.TotalInmoney.Text = null;
                Form.TotalInmoney.Value = null;
                Form.MultAtype.Value = null;
                Form.Preference.Text = null;
                Form.Preference.Value = null;
                Form.Atype.IsReadOnly = false;
            }
        }
        
        public override void SetSelectedRowData(ref IHashObject rowdata, IHashObject currentrowdata)
        {
            base.SetSelectedRowData(ref rowdata, currentrowdata);
            // A row with no in-stock date takes the current row's date if it has one, and the bill
            // date otherwise.
            if (!rowdata.ContainsKey("instockdate") || rowdata.GetValue<string>("instockdate","")=="")
            {
                rowdata["instockdate"] = this.Form.BillDate.Text;
                 if(currentrowdata != null && currentrowdata.GetValue<string>("instockdate","")!="")
                     rowdata["instockdate"] = currentrowdata["instockdate"];
            }
            // For a term-based expiry that starts from the in-stock date, the invalid date is the
            // in-stock date plus the term minus one day. Term type 1 counts years, 2 counts
            // months, and any other value counts days. For example, a 30-day term gives a date 29
            // days after stock-in.
            if (rowdata.GetValue<int>("invalidtype", 0) == 2 && rowdata.GetValue<int>("invalidstartdatetype", 0) == 1)
            {
                int invalidTerm = rowdata.GetValue<int>("invalidterm", 0);
                int invalidTermType = rowdata.GetValue<int>("invalidtermtype", 0);
                var instockdate = rowdata.GetValue<DateTime>("instockdate", Convert.ToDateTime(this.Form.BillDate.Text));
                if (invalidTermType == 1)
                    rowdata["invaliddate"] = instockdate.AddYears(invalidTerm).AddDays(-1);
                else if (invalidTermType == 2)
                    rowdata["invaliddate"] = instockdate.AddMonths(invalidTerm).AddDays(-1);
                else
                    rowdata["invaliddate"] =instockdate.AddDays(invalidTerm).AddDays(-1);
            }
        }
        internal void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doCellBeginEdit(sender, e);
            if (e.Cancel) return;
            var row = e.RowData as HashObject;
            // The coupon code picker stays locked until the row has a couponid.
            if (e.Column.DataField == "couponcodesel" && (row == null || row.GetValue<string>("couponid","")==""))
            {
                e.Cancel = true;
            }
        }
        internal void doInDateTimeChange(object sender, ColumnChangeEventArgs e)
        {
            var row = e.RowData as HashObject;
            if (row == null) return;
            int invalidtype = row.GetValue<int>("invalidtype", 0);
            // This repeats the invalid-date rule of SetSelectedRowData after the in-stock date is
            // edited. ModifyRowData then pushes the new date back into the grid row.
            if (invalidtype == 2 && row.GetValue<int>("invalidstartdatetype", 0) == 1)
            {
                int invalidTerm = row.GetValue<int>("invalidterm", 0);
                int invalidTermType = row.GetValue<int>("invalidtermtype", 0);
                var instockdate = row.GetValue<DateTime>("instockdate", Convert.ToDateTime(this.Form.BillDate.Text));
                if (invalidTermType == 1)
                    row["invaliddate"] = instockdate.AddYears(invalidTerm).AddDays(-1);
                else if (invalidTermType == 2)
                    row["invaliddate"] = instockdate.AddMonths(invalidTerm).AddDays(-1);
                else
                    row["invaliddate"] =instockdate.AddDays(invalidTerm).AddDays(-1);
                this.Form.Grid.ModifyRowData(e.RowIndex, row, true);
            }
        }
        
        protected override bool doSaveCheckDetailsByBill(IHashObject row, int rowindex)
        {
            // rowindex is zero-based, so 1 is added for the row number shown in the message.
            var msg = String.Format("第{0}行优惠券没有填写", rowindex + 1);
            // The check fails if either unit cost or cost total is empty, and the cursor moves to
            // the price cell of that row.
            if (string.IsNullOrEmpty(row.GetValue<string>("price", string.Empty)) || string.IsNullOrEmpty(row.GetValue<string>("costtotal", string.Empty)))
            {
                UIUtils.CheckAlert(true, msg + "单位成本和成本金额！");
                CursorControl.FocusColumn(this.Pack.Grid, "price", rowindex);
                return false;
            }
            else
                return true;
        }
        public void doSummaryChanged(object sender, EventArgs e)
        {
            // This is the same calculation as doPreferenceChange, run when the grid's costtotal
            // sum changes.
            decimal? prefer = new decimal?(Convert.ToDecimal(Form.Preference.Value));
            decimal? summary = this.Form.Grid.Columns["costtotal"].SummaryValue;
            if (summary == null)
            {
                this.Form.AfterPreference.Value = null;
                return;
            }
            this.Form.AfterPreference.Value = Math.roundTo(summary - prefer, DigitConfig.GetRountDigit(DigitType.Total));
        }
        internal void doAllotStockOutChange(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Last accepted out-warehouse id and name; they are updated only when a change is
        /// accepted.
        /// </summary>
        private string beforModifyoutktypeid =string.Empty;
        private string beforModifyoutkfullname = string.Empty;
        /// <summary>
        /// Last accepted source type, used to undo a source change that doFromTypeChange refuses.
        /// </summary>
        private int fromtype = 2;
        public override void doKtypeChange(object sender, EventArgs e)
        {
            var stock = (XWSelectorEdit)sender;
            if (stock.Name == "StockOut")
            {
                var grid = this.Form.Grid.SaveData();
                // Changing the out-warehouse asks for confirmation only when at least one row
                // already has a coupon code.
                if (grid != null && grid.Count > 0 && grid.Cast<IHashObject>().Where(item => !string.IsNullOrEmpty(item.GetValue<string>("couponcode"))).Count() > 0)
                {
                    string msg = "表体已有券编码，切换仓库将清除表体所录入的券编码，是否继续？";
                    // Confirm answers through a callback, so the roll-back or the clearing happens
                    // only after the user replies.
                    Galbenia.Windows.Common.MessageBox.Confirm(msg, result =>
                    {
                        if (result)
                        {
                           base.doKtypeChange(sender, e);
                            beforModifyoutktypeid = this.Form.StockOut.Value.ToString();
                            beforModifyoutkfullname = this.Form.StockOut.Text;
                            // On acceptance, every row's coupon code and quantity are cleared, and
                            // the grid is given the changed rows again.
                            foreach (IHashObject row in grid)
                            {
                                row["couponcode"] = "";
                                row["qty"] = null;
                            }
                            this.Form.Grid.DataSource = grid;
                        }
                        else
                        {
                            // On refusal, both the control and the bound data are set back to the
                            // remembered warehouse.
                            stock.Value = beforModifyoutktypeid;
                            stock.Text = beforModifyoutkfullname;
                            this.Form.DataController.SetValue(stock.DataField, beforModifyoutktypeid);
                            this.Form.DataController.SetValue(stock.DisplayField, beforModifyoutkfullname);
                        }
                    });
                }
                else
                {
                    base.doKtypeChange(sender, e);
                    beforModifyoutktypeid = this.Form.StockOut.Value.ToString();
                    beforModifyoutkfullname = this.Form.StockOut.Text;
                }
            }
            else
            {
                // Other selectors go straight to the base handling, with no check.
                base.doKtypeChange(sender, e);
            }
        }
        public CouponStypeInBillAction(CouponStypeInBillForm form) : base(form) { }
        public CouponStypeInBillAction() { }
        protected override CouponStypeInBillForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStypeInBillForm>("Coupon/CouponStypeInBill.gaml");
        }
    }
}

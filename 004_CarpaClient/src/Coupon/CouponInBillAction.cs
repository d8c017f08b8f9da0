/*
 * Client side of a coupon stock-in bill, built on CouponBillAction. A source-type radio list
 * drives the header. Source 2 enables Btype, Denominated, the Atype fields, TotalInmoney,
 * Preference and the price and cost columns. Other sources clear and disable them and force row
 * price and cost to zero. The active source lives in fromtype, shared by doFromTypeChange,
 * FromTypeChangeRefreshControls and _refreshUI, and it cannot change once the grid has rows. Row
 * handlers derive each coupon's expiry from its entry date and term. AfterPreference is the
 * cost-total summary minus the discount, rounded to the total precision.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Coupon.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Coupon {
    public class CouponInBillAction : CouponBillAction<CouponInBillForm, CarpaServer.Coupon.Proxy.CouponInBillServiceProxy>
    {
        /// <summary>
        /// The last accepted source type, starting at 2. doFromTypeChange puts it back into the
        /// radio list when a change is refused.
        /// </summary>
        int fromtype = 2;
        public override void Initialize()
        {
            base.Initialize();
          
        }

        /// <summary>
        /// Fills defaults for a new detail row: tax and discount from the form's data source,
        /// single unit with rate 1, empty unit names, and no serial.
        /// </summary>
        protected void _initDetailData(IHashObject data)
        {

            HashObject formData = (HashObject)this.Form.DataSource;
            data["tax"] = formData.GetValue<decimal?>("tax");
            data["discount"] = formData.GetValue<decimal?>("discount");
            data["orderid"] = -1;//新增时，列表显示的是序号和单据行号已无关系需要特定的赋值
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

        public override void _refreshUI()
        {
            // 如果编辑模式控件视图上是只读的
            var isReadonly = Convert.ToString(this.Form.hdnGridReadOnly.Value);
            // Only "1" means read-only. Any other value, including null (which Convert.ToString
            // turns into ""), leaves the controls enabled.
            bool enabled = isReadonly != "1";

            IControl[] controls = new IControl[] {
                this.Form.BillDate,
                this.Form.BillCode,
                this.Form.Employee,
                this.Form.Subsite,
                this.Form.Department,
                this.Form.Btype,
                this.Form.Denominated,
                this.Form.Stock,
                this.Form.Comment,
                this.Form.LoadAuditBill,//自动装载审批后单据
                this.Form.LoadDraft,//自动装载草稿单
                this.Form.VaildataDraft,//检查草稿单据不能录入
                this.Form.VaildataSave,//检查单据只能保存不能发送
                this.Form.FromType,//来源类型
                this.Form.Atype,  //订货机构
                this.Form.TotalInmoney,//合计金额
                this.Form.Preference//单据折扣
            };
            BatchEnabled(controls, enabled);

            // The cancel button is the inverse: it is enabled only in read-only mode.
            this.Form.btnClose.IsEnabled = !enabled; //取消按钮
            this.Form.Grid.IsReadOnly = !enabled;//表体列表
            base._refreshUI();
            // The source rules run last, so they decide again the enabled state of Btype,
            // Denominated, Atype, TotalInmoney and Preference. A null source counts as 2.
            FromTypeChangeRefreshControls(this.Form.FromType.Value == null ? 2 : (int)this.Form.FromType.Value);
        }

        internal void CurrencyChange(object sender, EventArgs e)
        {
            // Only DropDownEdit senders are handled; anything else is ignored.
            if (sender == null || !(sender is Galbenia.Windows.Controls.DropDownEdit))
            {
                return;
            }
            var w = (sender as DropDownEdit).SelectedItem as IHashObject;
            if (w != null)
            {
                var exchangeRate = this.Form.FindControl<NumberEdit>("ExchangeRate");
                exchangeRate.Text = w["rate"].ToString().Trim();
                // The rate is editable only with foreign currency on and a selected cid other than
                // "1". Example: with foreign currency off and cid "5", it is disabled and
                // read-only.
                exchangeRate.IsEnabled = SysData.IsForeignCurrency && w["cid"].ToString().Trim() != "1";
                exchangeRate.IsReadOnly = !SysData.IsForeignCurrency && w["cid"].ToString().Trim() != "1";
            }
        }

        internal void doPreferenceChange(object sender, EventArgs e)
        {
            // Convert.ToDecimal turns a null discount into 0. Example: a cost total of 100.5 with
            // discount 20 gives 80.5, then rounded to the total digits. A null summary leaves
            // AfterPreference null.
            var preference = Convert.ToDecimal(this.Form.Preference.Value);
            var costtotal = this.Form.Grid.Columns["costtotal"].SummaryValue;
            this.Form.AfterPreference.Value =
                  costtotal == null ? null :
                  (object)Math.roundTo(costtotal - preference, DigitConfig.GetRountDigit(DigitType.Total));
        }

        public override void LoadBill(int billnumberId)
        {
            // The bill arrives through a callback. A null or empty result leaves the form
            // untouched.
            Service.LoadBill(billnumberId, (form) =>
            {
                if (form != null && form.Count > 0)
                {
                    this.Form.DataSource = form;
                    // Source values start at 2, so the radio index is fromtype - 2. Example:
                    // fromtype 3 selects index 1, and a missing fromtype selects index 0.
                    this.Form.FromType.SelectedIndex=form.GetValue<int>("fromtype",2)-2;
                    // Raising the discount's change event runs its handling for the loaded value
                    // before the UI is refreshed.
                    this.Form.Preference.RaiseChange();
                    _refreshUI();
                    CarpaClient.Vch.BillPrintLimitUtils.SetBillPrintLimit(this.Pack, GetPrintConfig(billnumberId));
                    CreatePopup();
                }
            });
        }

        internal void doFromTypeChange(object sender, EventArgs e)
        {
            RadioButtonList ctl = sender as RadioButtonList;
         
                          
            // Any saved grid row blocks the change. The radio is first put back to the previous
            // fromtype, then the warning is shown.
            if (this.Form.Grid.SaveData(true).Count > 0)
            {
                
                ctl.Value = fromtype;
                MessageBox.Show("表体有优惠券信息，不能修改来源！");
                return;
            }
            fromtype = Convert.ToInt32(ctl.Value);

            this.FromTypeChangeRefreshControls(fromtype);
        }

      

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // Reads the bill from ServerContext. A missing fromtype counts as 2, and only source 2
            // enables the multi-organisation selector.
            IHashObject rowData = (IHashObject)this.ServerContext["bill"];
            this.FromTypeChangeRefreshControls(rowData.GetValue<int>("fromtype", 2));
            this.Form.MultAtypeSelect.IsEnabled = rowData.GetValue<int>("fromtype", 2) == 2;
        }
        protected void FromTypeChangeRefreshControls(int fromType=0)
        {
            // In read-only mode nothing changes, not even fromtype.
            var isReadonly = Convert.ToBoolean(this.Form.hdnGridReadOnly.Value);
            if (isReadonly)
            {
                return;
            }
            // The default 0 means "read the current value from the radio list".
            this.fromtype = fromType == 0 ? Convert.ToInt32(this.Form.FromType.Value):fromType;
            var enabled = this.fromtype == 2;
            this.Form.Btype.IsEnabled = enabled;
            
            // Denominated also stays disabled while UserConfig.BtypeIsReadonly is set.
            this.Form.Denominated.IsEnabled = enabled && !UserConfig.BtypeIsReadonly;

            this.Form.MultAtypeSelect.IsEnabled = enabled;
            this.Form.Atype.IsEnabled = enabled;

            this.Form.TotalInmoney.IsEnabled = enabled;
            this.Form.Preference.IsEnabled = enabled;

            this.Form.Grid.Columns["price"].IsReadOnly = !enabled;

            this.Form.Grid.Columns["costtotal"].IsReadOnly = !enabled;
            // For other sources, both text and value of each field are cleared, so nothing entered
            // under source 2 remains.
            if (!enabled)
            {
                this.Form.Btype.Text = null;
                this.Form.Btype.Value = null;
                this.Form.Denominated.Text = null;
                this.Form.Denominated.Value = null;
                this.Form.Atype.Text = null;
                this.Form.Atype.Value = null;
                this.Form.TotalInmoney.Text = null;
                this.Form.TotalInmoney.Value = null; ;
                this.Form.MultAtype.Value = null;                
                this.Form.Preference.Text = null;
                this.Form.Preference.Value = null; ;

                // Atype's read-only flag is lifted even though the field stays disabled.
                this.Form.Atype.IsReadOnly = false;
            }
        }
 
        public override void SetSelectedRowData(ref IHashObject rowdata, IHashObject currentrowdata)
        {
            base.SetSelectedRowData(ref rowdata, currentrowdata);
            // An empty entry date is filled with the bill date, or with the current row's entry
            // date when that one is set.
            if (!rowdata.ContainsKey("indatetime") || rowdata.GetValue<string>("indatetime", "") == "")//保证优惠券的单据录入日期不为空
            {
                rowdata["indatetime"] = this.Form.BillDate.Text;
                if (currentrowdata != null && currentrowdata.GetValue<string>("indatetime", "") != "") rowdata["indatetime"] = currentrowdata["indatetime"];
            }
            // Expiry is the entry date plus the term, minus one day. Term type 1 counts years, 2
            // counts months, and any other value counts days. Example: a one-month term entered on
            // the 10th expires on the 9th of the next month.
            if (rowdata.GetValue<int>("invalidtype", 0) == 2 && rowdata.GetValue<int>("invalidstartdatetype", 0) == 1) //指定时间有效期
            {
                var invalidterm = rowdata.GetValue<int>("invalidterm", 0);
                var invalidtermtype = rowdata.GetValue<int>("invalidtermtype", 0);
                var indatetime = rowdata.GetValue<DateTime>("indatetime", Convert.ToDateTime(this.Form.BillDate.Text));
                if (invalidtermtype == 1)
                {
                    rowdata["invaliddate"] = indatetime.AddYears(invalidterm).AddDays(-1);
                }
                else if (invalidtermtype == 2)
                {
                    rowdata["invaliddate"] = indatetime.AddMonths(invalidterm).AddDays(-1);
                }
                else
                {
                    rowdata["invaliddate"] = indatetime.AddDays(invalidterm).AddDays(-1);
                }

            }            
            if ((int)this.Form.FromType.Value != 2)
            {
                //非实物来源的单据都默认成本和售价都是0
                rowdata["price"] = 0;
                rowdata["costtotal"] = 0;
            }

        }
        internal void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doCellBeginEdit(sender, e);
            // If the base handler already cancelled the edit, nothing more is checked.
            if (e.Cancel) return;
            IHashObject rowData = e.RowData as HashObject;
            // The coupon code selector can only be edited once the row has a couponid.
            if (e.Column.DataField == "couponcodesel" && (rowData == null || rowData.GetValue<string>("couponid", "") == ""))
            {
                e.Cancel = true;
            }
        }

        internal void doInDateTimeChange(object sender, ColumnChangeEventArgs e)
        {
            // Rows that are not HashObject are ignored.
            IHashObject rowData = e.RowData as HashObject;
            if (rowData == null) return;
            var invalidtype = rowData.GetValue<int>("invalidtype", 0);
            // Uses the same expiry rule as SetSelectedRowData, with the bill date as the fallback
            // for missing dates, then writes the row back to the grid.
            if (invalidtype == 2 && rowData.GetValue<int>("invalidstartdatetype", 0) == 1)//指定时间有效期
            {
                var invalidterm = rowData.GetValue<int>("invalidterm", 0);
                var invalidtermtype = rowData.GetValue<int>("invalidtermtype", 0);
                var indatetime = rowData.GetValue<DateTime>("indatetime", Convert.ToDateTime(this.Form.BillDate.Text));
                if (invalidtermtype == 1)
                {
                    rowData["invaliddate"] = indatetime.AddYears(invalidterm).AddDays(-1);
                }
                else if (invalidtermtype == 2)
                {
                    rowData["invaliddate"] = indatetime.AddMonths(invalidterm).AddDays(-1);
                }
                else
                {
                    rowData["invaliddate"] = indatetime.AddDays(invalidterm).AddDays(-1);
                }
                this.Form.Grid.ModifyRowData(e.RowIndex, rowData, true);

            }
            else if (invalidtype == 3)//固定有效期
            {
                var indatetime = rowData.GetValue<DateTime>("indatetime", Convert.ToDateTime(this.Form.BillDate.Text));
                var invaliddate = rowData.GetValue<DateTime>("invaliddate", Convert.ToDateTime(this.Form.BillDate.Text));
                // For a fixed expiry, an entry date later than the expiry date cancels the edit
                // with a message.
                if (indatetime.CompareTo(invaliddate) > 0)
                {
                    e.Cancel = true;
                    MessageBox.Show("入库日期不能大于失效日期！");
                }
            }            
        }        

        protected override bool doSaveCheckDetailsByBill(IHashObject row, int rowindex)
        {
            // Row numbers in the message are 1-based: rowindex 0 is reported as row 1.
            string rn = string.Format("第{0}行优惠券没有填写", rowindex + 1);
            // Only a missing or empty price or costtotal fails, since zero turns into "0". On
            // failure the price cell of that row gets focus and saving stops.
            if (string.IsNullOrEmpty(row.GetValue<string>("price",string.Empty)) || string.IsNullOrEmpty(row.GetValue<string>("costtotal", string.Empty)))
            {
                UIUtils.CheckAlert(true, rn + "单位成本和成本金额！");
                CarpaClient.Vch.CursorControl.FocusColumn(this.Pack.Grid, "price", rowindex);
                return false;
            }
            return true;
        }
      
        public void doSummaryChanged(object sender, EventArgs e)
        {
            // Repeats the doPreferenceChange calculation whenever the grid summary changes, so
            // AfterPreference follows both the discount and the cost total.
            var preference = Convert.ToDecimal(this.Form.Preference.Value);
            var costtotal = this.Form.Grid.Columns["costtotal"].SummaryValue;
            this.Form.AfterPreference.Value =
                  costtotal == null ? null :
                  (object)Math.roundTo(costtotal - preference, DigitConfig.GetRountDigit(DigitType.Total));
        }

        public CouponInBillAction(CouponInBillForm form) : base(form) { }

        public CouponInBillAction() : base() { }

        protected override CouponInBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CouponInBillForm>("Coupon/CouponInBill.gaml");
        }
    }
}

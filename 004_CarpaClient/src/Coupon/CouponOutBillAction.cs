/*
 * Drives a coupon outbound bill form. It keeps the header controls, grid columns and row values
 * consistent with the selected outbound mode, the chosen stock and each row's expiry rules. The
 * mode is cached in fromtype and reapplied by FromTypeChangeRefreshControls, which _refreshUI,
 * doFormLoaded and doFromTypeChange call; only mode 2 leaves Btype, Atype, TotalInmoney,
 * Preference and the price and costtotal columns editable. The previous stock id and name are
 * cached so a declined stock change can be rolled back. SetSelectedRowData fills row defaults, and
 * the amount after discount is recomputed when the discount or the costtotal sum changes.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch;
using CarpaClient.Utils;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Coupon
{
    public class CouponOutBillAction : CouponBillAction<CouponOutBillForm, CouponOutBillServiceProxy>
    {
        /// <summary>
        /// 是否初始化完

        /// </summary>
        private int isini = 0;
        /// <summary>
        /// 出库方式
        /// </summary>
        private int fromtype = 2;
        /// <summary>
        /// 修改仓库前记录的

        /// </summary>
        private string beforModifyoutktypeid;
        /// <summary>
        /// Together with beforModifyoutktypeid, holds the last accepted stock so doKtypeChange can
        /// put it back when the user declines clearing coupon codes.
        /// </summary>
        private string beforModifyoutkfullname;
        public CouponOutBillAction(CouponOutBillForm form) : base(form) { }
        public CouponOutBillAction()
        {
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            isini = 0;
            // Records the stock as it stands after base initialisation, which is the baseline for
            // the first stock change.
            this.beforModifyoutktypeid = Form.Stock.Value.ToString();
            this.beforModifyoutkfullname = Form.Stock.Text;
        }

        protected override CouponOutBillForm CreateForm()
        {
            return GamlReader.LoadForm<CouponOutBillForm>("Coupon/CouponOutBill.gaml");
        }

        /// <summary>
        /// 改变出货方式时刷新disabled
        /// </summary>
        internal void doFromTypeChange(object sender, EventArgs e)
        {
            // The mode may only change while the grid is empty. Otherwise the radio list is set
            // back to the cached fromtype and a message is shown.
            var currentRadioButtonList = sender as RadioButtonList;
            //改变出库方式前，判断表体是否有数据,做提示。
            if (Form.Grid.SaveData(true).Count > 0)
            {
                currentRadioButtonList.Value = fromtype;
                MessageBox.Show("表体有优惠券信息，不能修改出库方式！");
            }
            else
            {
                // Caching the accepted mode here gives the next refused change a value to revert
                // to.
                fromtype = (int)currentRadioButtonList.Value;
                FromTypeChangeRefreshControls(fromtype);
            }
        }

        public override void _refreshUI()
        {
            CouponOutBillForm form = Form;
            string hdnGridReadOnly = Convert.ToString(form.hdnGridReadOnly.Value);
            // The hidden field holds "1" for a read-only bill. In that case every listed control
            // is disabled and only btnClose is enabled.
            bool state = hdnGridReadOnly != "1";
            IControl[] controls = new IControl[]{
                form.BillDate,form.BillCode,form.Employee,form.Subsite,form.Department,form.Btype,
                form.Denominated,form.Stock,form.Comment,form.LoadAuditBill,form.LoadDraft,
                form.VaildataDraft,form.VaildataSave,form.FromType,form.Atype,form.TotalInmoney,form.Preference
            };
            BatchEnabled(controls, state);
            form.btnClose.IsEnabled = !state;
            form.Grid.IsReadOnly = !state;
            base._refreshUI();
            // Applies the mode rules after the base refresh, using mode 2 when the radio list has
            // no value.
            FromTypeChangeRefreshControls(Form.FromType.Value == null ? 2 : (int)Form.FromType.Value);

        }

        /// <summary>
        /// 改变仓库

        /// </summary>
        public override void doKtypeChange(object sender, EventArgs e)
        {
            // Without coupon codes in the grid, the change is accepted and cached at once. With
            // any non-empty couponcode, the user is asked first and the outcome is decided inside
            // the callback.
            base.doKtypeChange(sender, e);
            IList grid = Form.Grid.SaveData();
            //获得界面的表体数据
            if (grid != null && grid.Count > 0 && grid.Cast<IHashObject>().Where(item => !string.IsNullOrEmpty(item.GetValue<string>("couponcode"))).Count() > 0)
            {
                // Confirming clears couponcode, qty and costtotal on every row, caches the new
                // stock and rebinds the grid. Declining writes the cached stock back to both the
                // control and the DataController fields.
                MessageBox.Confirm("表体已有券编码，切换仓库将清除表体所录入的券编码，是否继续？", (result) =>
                {
                    if (result)
                    {
                        base.doKtypeChange(sender, e);
                        beforModifyoutktypeid = Form.Stock.Value.ToString();
                        beforModifyoutkfullname = Form.Stock.Text;
                        foreach (IHashObject item in grid)
                        {
                            item["couponcode"] = "";
                            item["qty"] = null;
                            item["costtotal"] = null;
                        }
                        Form.Grid.DataSource = grid;
                    }
                    else
                    {
                        Form.Stock.Value = beforModifyoutktypeid;
                        Form.Stock.Text = beforModifyoutkfullname;
                        Form.DataController.SetValue(Form.Stock.DataField, beforModifyoutktypeid);
                        Form.DataController.SetValue(Form.Stock.DisplayField, beforModifyoutkfullname);
                    }
                });
            }
            else
            {
                base.doKtypeChange(sender, e);
                beforModifyoutktypeid = Form.Stock.Value.ToString();
                beforModifyoutkfullname = Form.Stock.Text;
            }
        }

        /// <summary>
        /// 窗体载入完成需要执行的事件。
        /// </summary>
        internal void doFormLoaded(object sender, EventArgs e)
        {
            // Reads fromtype from the server's bill data, using 2 when it is missing.
            // MultAtypeSelect is enabled only for mode 2.
            IHashObject form = (IHashObject)ServerContext["bill"];
            FromTypeChangeRefreshControls(form.GetValue<int>("fromtype", 2));
            Form.MultAtypeSelect.IsEnabled = form.GetValue<int>("fromtype", 2) == 2;
        }

        /// <summary>
        /// 点击优惠券编码时弹出套类组合品明细

        /// </summary>
        internal void doShowPtype(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.Grid.SelectedRowData;
            // Only rows with coupontype 3 open the detail dialog. The existing comment says this
            // is a combination coupon.
            if (rowdata != null && rowdata.GetValue<int>("coupontype", 0) == 3)
            {
                IHashObject parm = new HashObject();
                parm["couponid"] = rowdata.GetValue<string>("couponid", "0");
                parm["couponusercode"] = rowdata.GetValue<string>("usercode", "");
                parm["couponfullname"] = rowdata.GetValue<string>("fullname", "");
                parm["couponprice"] = rowdata.GetValue<string>("price", "0");
                parm["ptypeinfo"] = rowdata.GetValue<IList>("ptypeinfo", null);//套类数据查询。
                var action = ObjFty.New<CouponPtypeInfoAction>();
                parm.CopyTo(action.PageParams);
                action.ExecuteModal();
                // When the dialog is confirmed, its GridData replaces the row's ptypeinfo and the
                // selected grid row is refreshed with it.
                action.Form.Ok += (sender1, e1) =>
                {
                    rowdata["ptypeinfo"] = (action as CouponPtypeInfoAction).GridData;
                    Form.Grid.ModifySelectedRowData(rowdata);
                };
            }
        }

        /// <summary>
        /// 失效日期编辑判断
        /// </summary>
        internal void doInvalidDateInitEdit(object sender, ColumnInitEditEventArgs e)
        {

            IHashObject rowdata = e.RowData as HashObject ?? new HashObject();
            // The expiry cell is editable only when invalidtype is 3, so any other type makes it
            // read-only.
            e.IsReadOnly = rowdata.GetValue<int>("invalidtype", 0) != 3 || (isini == 1 && rowdata.GetValue<int>("invalidtype", 0) == 2);
        }

        public override void SetSelectedRowData(ref IHashObject rowdata, IHashObject currentrowdata)
        {
            base.SetSelectedRowData(ref rowdata, currentrowdata);

            //出库日期
            if (!rowdata.ContainsKey("outdatetime") || rowdata.GetValue<string>("outdatetime", "") == "")
            {
                // A blank out date takes the bill date, unless the current row already has an out
                // date, in which case that value is copied.
                rowdata["outdatetime"] = Form.BillDate.Text;
                if (currentrowdata != null && (currentrowdata.GetValue<string>("outdatetime", "") != ""))
                    rowdata["outdatetime"] = currentrowdata["outdatetime"];
            }
            //失效日期
            if (rowdata.GetValue<int>("invalidtype", 0) == 2 && rowdata.GetValue<int>("invalidstartdatetype", 0) == 2)
            {
                // For invalidtype 2 with start type 2, the expiry date is the out date plus the
                // term, minus one day. Term type 1 counts years, 2 counts months and any other
                // value counts days. For example, a 1-month term from an out date on the 1st
                // expires on the last day of that month.
                int invalidterm = rowdata.GetValue<int>("invalidterm", 0);
                int invalidtermtype = rowdata.GetValue<int>("invalidtermtype", 0);
                // If the row has no out date, the bill date text is used.
                DateTime outdatetime = rowdata.GetValue<DateTime>("outdatetime", Convert.ToDateTime(Form.BillDate.Text));
                if (invalidtermtype == 1)
                    rowdata["invaliddate"] = outdatetime.AddYears(invalidterm).AddDays(-1);
                else if (invalidtermtype == 2)
                    rowdata["invaliddate"] = outdatetime.AddMonths(invalidterm).AddDays(-1);
                else rowdata["invaliddate"] = outdatetime.AddDays(invalidterm).AddDays(-1);
            }

            //非销售出库时，单价、金额为0。
            if ((int)Form.FromType.Value != 2)
            {
                // Outside mode 2, price and costtotal are forced to 0. The existing comment ties
                // mode 2 to sales.
                rowdata["price"] = 0;
                rowdata["costtotal"] = 0;
            }
            //如果券类型是组合的话，带入其组合品总额作为单价
            if (rowdata.GetValue<int>("coupontype", 0) == 3 && (int)Form.FromType.Value == 2)
            {
                // In mode 2, a coupontype 3 row uses its ptypetotal as the price.
                rowdata["price"] = rowdata["ptypetotal"];
            }
        }

        /// <summary>
        /// 加载单据

        /// </summary>
        /// <param name="billnumberId">单据编号</param>
        public override void LoadBill(int billnumberId)
        {
            Service.LoadBill(billnumberId, delegate(IHashObject form)
            {
                if (form != null && form.Count > 0)
                {
                    Form.DataSource = form;
                    // The radio index is the stored mode minus 2, so mode 2 selects index 0 and
                    // mode 3 selects index 1. A missing value gives index 0.
                    Form.FromType.SelectedIndex = form.GetValue<int>("fromtype", 2) - 2;
                    beforModifyoutktypeid = Form.Stock.Value.ToString();
                    beforModifyoutkfullname = Form.Stock.Text;
                    // Raising the Preference change after binding recomputes AfterPreference
                    // through doPreferenceChange before the UI is refreshed.
                    Form.Preference.RaiseChange();
                    _refreshUI();
                    this.CreatePopup();
                }
            });
        }

        #region 出库方式刷新界面相关操作

        /// <summary>
        /// 出库方式刷新界面相关操作

        /// </summary>
        /// <param name="fromType">出库方式, 默认值: 0 </param>
        protected void FromTypeChangeRefreshControls(int fromType = 0)
        {
            // When the grid is marked read-only, nothing is changed, so a read-only bill keeps its
            // loaded values.
            bool flag = Convert.ToBoolean(Form.hdnGridReadOnly.Value);
            if (flag)
            {
                return;
            }
            // A fromType of 0 (the default) means the value is taken from the radio list.
            fromtype = (fromType == 0) ? (int)Form.FromType.Value : fromType;
            var enable = (fromtype == 2);
            Form.Btype.IsEnabled = enable;
            // Denominated also stays disabled whenever UserConfig.BtypeIsReadonly is set, even in
            // mode 2.
            Form.Denominated.IsEnabled = enable && !UserConfig.BtypeIsReadonly;
            Form.MultAtypeSelect.IsEnabled = enable;
            Form.Atype.IsEnabled = enable;
            Form.TotalInmoney.IsEnabled = enable;
            Form.Preference.IsEnabled = enable;
            Form.Grid.Columns["price"].IsReadOnly = !enable;
            Form.Grid.Columns["costtotal"].IsReadOnly = !enable;

            if (!enable)
            {
                // Leaving mode 2 blanks every header field that belongs to the mode 2 settlement,
                // so none of them are saved with another mode.
                Form.Btype.Text = null;
                Form.Btype.Value = null;
                Form.Denominated.Text = null;
                Form.Denominated.Value = null;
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
        public void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            this.doCellBeginEdit(sender, e);
            IHashObject p = e.RowData as HashObject;
            if (p == null)
                return;
            //先判断优惠券类型是否为组合品单张，是的话单价、金额不可修改
            if (p.GetValue<int>("coupontype", 0) == 3)
            {
                // For coupontype 3 rows, editing price or costtotal is cancelled, because
                // SetSelectedRowData derives the price from ptypetotal.
                if (e.Column.DataField == "price" || e.Column.DataField == "costtotal")
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        #endregion

        #region 失效日期值改变

        /// <summary>
        /// 出库日期修改
        /// </summary>
        internal void doOutDateTimeChange(object sender,ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as HashObject;

            if (rowData == null)
                return;
            int invalidtype=rowData.GetValue<int>("invalidtype",0);
            // Changing the out date recomputes the expiry for invalidtype 2 with start type 2,
            // using the same rule as SetSelectedRowData, and writes the row back. For invalidtype
            // 3, the change is refused when the out date would fall after the expiry date.
            if (invalidtype == 2 && rowData.GetValue<int>("invalidstartdatetype", 0) == 2)
            {

                int invalidterm = rowData.GetValue<int>("invalidterm", 0);
                int invalidtermtype = rowData.GetValue<int>("invalidtermtype", 0);
                DateTime outdatetime = rowData.GetValue<DateTime>("outdatetime", Convert.ToDateTime(Form.BillDate.Text));
                if (invalidtermtype == 1)
                    rowData["invaliddate"] = outdatetime.AddYears(invalidterm).AddDays(-1);
                else if (invalidtermtype == 2)
                    rowData["invaliddate"] = outdatetime.AddMonths(invalidterm).AddDays(-1);
                else rowData["invaliddate"] = outdatetime.AddDays(invalidterm).AddDays(-1);
                // Writing the row back is needed because the computed invaliddate is not a cell
                // the user edited.
                Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
            }
            else if(invalidtype==3)
            {
                DateTime outdatetime = rowData.GetValue<DateTime>("outdatetime", Convert.ToDateTime(Form.BillDate.Text));
                DateTime invaliddate = rowData.GetValue<DateTime>("invaliddate", Convert.ToDateTime(Form.BillDate.Text));
                //出库日期不能比失效日期大
                if(outdatetime.CompareTo(invaliddate)>0)
                {
                    e.Cancel = true;
                    MessageBox.Show("出库日期不能大于失效日期！");
                }
            }
        }
        /// <summary>
        /// 失效日期修改
        /// </summary>
        internal void doInvalidDateChange(object sender, ColumnChangeEventArgs e)
        {
            // The same check as for the out date: an expiry earlier than the out date cancels the
            // edit. Either date falls back to the bill date when missing.
            IHashObject rowdata = e.RowData as HashObject;
            if (rowdata == null)
                return;
            {
                //出库日期不能比失效日期大
                DateTime outdatetime = rowdata.GetValue<DateTime>("outdatetime", Convert.ToDateTime(Form.BillDate.Text));
                DateTime invaliddate = rowdata.GetValue<DateTime>("invaliddate", Convert.ToDateTime(Form.BillDate.Text));
                if (outdatetime.CompareTo(invaliddate) > 0)
                {
                    e.Cancel = true;
                    MessageBox.Show("失效日期不能小于出库日期！");
                }
            }
        }
        #endregion

        #region 保存数据重新赋值或者判断操作
        /// <summary>
        /// 在保存判断不通过时,可以重写该方法根据表头的数据向表体赋值后，再重新根据表体数据索引去掉表体中的错误的数据

        /// </summary>
        protected override bool doSaveCheckDetailsByBill(IHashObject row, int rowindex)
        {
            // The row number is shown 1-based, so rowindex 0 is reported as row 1.
            string msg = string.Format("第{0}行优惠券没有填写", rowindex + 1);
            // Price and costtotal are required only in mode 2. A row missing either one focuses
            // the price cell and returns false, which fails the save.
            if (Form.FromType.Value.ToString() == "2")
            {
                if (string.IsNullOrEmpty(row.GetValue<string>("price", string.Empty)) ||
                    string.IsNullOrEmpty(row.GetValue<string>("costtotal", string.Empty)))
                {

                    UIUtils.CheckAlert(true, msg + "单价和金额！");
                    CursorControl.FocusColumn(Pack.Grid, "price", rowindex);
                    return false;
                }
            }
            return true;
        }

        #endregion
        #region 优惠金额变更

        internal void doPreferenceChange(object sender, EventArgs e)
        {
            // Convert.ToDecimal turns a null discount into 0. With a costtotal sum of 100 and a
            // discount of 15, AfterPreference becomes 85, rounded to the configured total digits.
            decimal? discount = Convert.ToDecimal(Form.Preference.Value);
            decimal? summaryValue = Form.Grid.Columns["costtotal"].SummaryValue;
            if (summaryValue == null)
            {
                // With no column sum, the amount after discount is cleared instead of being shown
                // as the discount negated.
                Form.AfterPreference.Value = null;
            }
            else
            {
                Form.AfterPreference.Value = Math.roundTo(summaryValue - discount, DigitConfig.GetRountDigit(DigitType.Total));
            }
        }
        #endregion
        #region 明细合计值发生变更

        internal void doSummaryChanged(object sender, EventArgs e)
        {
            // Same calculation as doPreferenceChange, run when the costtotal sum changes so the
            // amount after discount follows the grid.
            decimal? discount = Convert.ToDecimal(Form.Preference.Value);
            decimal? summaryValue = Form.Grid.Columns["costtotal"].SummaryValue;
            if (summaryValue == null)
            {
                Form.AfterPreference.Value = null;
            }
            else
            {
                Form.AfterPreference.Value = Math.roundTo(summaryValue - discount, DigitConfig.GetRountDigit(DigitType.Total));
            }
        }
        #endregion
    }
}

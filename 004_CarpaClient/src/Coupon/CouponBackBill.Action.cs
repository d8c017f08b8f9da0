/*
 * Coupon return bill page built on CouponBillAction. _refreshUI switches the header controls and
 * the grid's editability from the hidden hdnGridReadOnly value. The Preference discount and the
 * grid's costtotal summary feed AfterPreference from two handlers: one runs when the discount
 * changes and one when the summary changes. Rows with coupontype 3 take their price from
 * ptypetotal and cannot have price or costtotal edited. doOldBill opens a modal picker of earlier
 * coupon sale bills and merges the chosen bill's detail rows into the grid, skipping rows whose
 * outbillid is already present. LoadBill fills the form, re-raises the Preference change, then
 * loads accounts and popups.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using CarpaServer.Coupon.Proxy;
using CarpaClient.Vch;
using CarpaClient.Plug;
using System.Text;
using System.Collections.Generic;

namespace CarpaClient.Coupon
{
    public partial class CouponBackBillAction : CouponBillAction<CouponBackBillForm, CouponBackBillServiceProxy>
    {
        #region "========【初始化】================"

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region "========【更改UI状态】============"

        public override void _refreshUI()
        {
            CouponBackBillForm form = Form;
            string hdnReadOnly = Convert.ToString(form.hdnGridReadOnly.Value);
            bool gridReadOnly = false;
            // gridReadOnly becomes false only for "1"; any other value, including an empty one,
            // gives true. Its negation is used for btnClose and Grid.IsReadOnly, so the grid is
            // editable exactly when gridReadOnly is true.
            if (hdnReadOnly == "1")
            {
                gridReadOnly = false;
            }
            else
            {
                gridReadOnly = true;
            }

            IControl[] contorls = {
				form.BillDate, form.BillCode, form.Employee,
				form.Subsite, form.Department, form.Btype, form.Denominated, form.Stock,
				form.Comment,
				form.LoadAuditBill,form.LoadDraft,  form.VaildataDraft,form.VaildataSave,
				form.Atype, form.TotalInmoney,
                form.LoadOldBill,
                form.Preference
            }; // 批量设置默认为主子表是新增状态

            BatchEnabled(contorls, gridReadOnly);
            form.btnClose.IsEnabled = !gridReadOnly;

            form.Grid.IsReadOnly = !gridReadOnly;
            base._refreshUI();
        }

        #endregion

        #region "========【加载弹出框的数据】========"
        public override void SetSelectedRowData(ref IHashObject rowdata, IHashObject currentrowdata)
        {
            base.SetSelectedRowData(ref rowdata, currentrowdata);
            // A missing coupontype reads as 0, so such rows are treated as ordinary.
            int coupontype = rowdata.GetValue<int>("coupontype", 0);
            // For coupontype 3 the price is taken from ptypetotal. DoCellBeginEdit keeps price and
            // costtotal locked on these rows.
            if (coupontype == 3)
            {
                (rowdata as HashObject)["price"] = (rowdata as HashObject)["ptypetotal"];
            }
        }


        #endregion

        #region "========【按钮点击】==============="
        internal void doPreferenceChange(object sender, EventArgs e)
        {
            // Convert.ToDecimal turns a null Preference into 0, so an empty discount means no
            // discount.
            decimal preference = Convert.ToDecimal(Form.Preference.Value);
            decimal? costtotal = Form.Grid.Columns["costtotal"].SummaryValue;//合计金额
            // With no costtotal summary the discounted total is cleared rather than computed.
            // Otherwise, for example, a summary of 100 with a preference of 15 gives 85, rounded
            // to the digits configured for totals.
            if (costtotal.HasValue == false)
            {
                Form.AfterPreference.Value = null;//优惠后总金额
            }
            else
            {
                Form.AfterPreference.Value = Math.roundTo(costtotal - preference, DigitConfig.GetRountDigit(DigitType.Total));//优惠后总金额
            }

        }


        protected override bool doSaveCheckDetailsByBill(IHashObject row, int rowindex)
        {
            // rowindex is zero-based, so the message shows it plus one, matching what the user
            // sees.
            string text = string.Format("第{0}行优惠券没有填写", rowindex + 1);
            // A row fails if either price or costtotal is empty. Focus moves to that row's price
            // cell and saving is refused.
            if (string.IsNullOrEmpty(row.GetValue<string>("price", string.Empty)) || string.IsNullOrEmpty(row.GetValue<string>("costtotal", string.Empty)))
            {
                UIUtils.CheckAlert(true, text + "单价和金额！");
                CursorControl.FocusColumn(Pack.Grid, "price", rowindex);
                return false;
            }
            return true;
        }

        public override void LoadBill(int billnumberId)
        {
            Service.LoadBill(billnumberId, delegate(IHashObject form)
            {
                // A null or empty result leaves the current form data in place, but accounts and
                // popups are still loaded afterwards.
                if (form != null && form.Count > 0)
                {
                    this.Form.DataSource = form;
                    // Raises the Preference change so the after-discount total follows the loaded
                    // values.
                    this.Form.Preference.RaiseChange();//计算优惠
                }
                GetMultAtype(billnumberId);
                CreatePopup();
            });

        }
        /// <summary>
        /// 获取旧单明细
        /// </summary>
        internal void doOldBill(object sender, System.EventArgs e)
        {
            // The branch is required only when SysData.IfSType is set; the trading unit is always
            // required.
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Subsite.Text) && SysData.IfSType, "请先选择分支机构!");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Btype.Text), "请先选择往来单位!");
            IHashObject hash = new HashObject();
            // Start and end dates are both the bill date, so the picker's conditions are seeded
            // with that single day.
            hash["startdate"] = Form.BillDate.Text;
            hash["enddate"] = Form.BillDate.Text;
            hash["stypeid"] = Form.Subsite.Value;
            hash["sfullname"] = Form.Subsite.Text;
            hash["dealbtypeid"] = Form.Btype.Value;
            hash["dealbname"] = Form.Btype.Text;
            hash["btypeid"] = Form.Denominated.Value;
            hash["bfullname"] = Form.Denominated.Text;
            hash["etypeid"] = Form.Employee.Value;
            hash["efullname"] = Form.Employee.Text;
            hash["cid"] = Form.Currency.Value;
            hash["billtype"] = 424; //优惠券销售单
            CouponOldBillAction action = ObjFty.NewT<CouponOldBillAction>();
            action.PageParams = hash;
            action.ExecuteModal();
            // Rows are merged only when the picker is confirmed and returns a ReturnRowData.
            action.Form.Ok += delegate
            {
                IHashObject returnData = action.ReturnRowData;
                if (returnData == null)
                {
                    return;
                }
                Service.doLoadCouponOutBill(returnData, delegate(IList outBills)
                    {
                        IList gridList = Form.Grid.SaveData();
                        // An empty grid is simply replaced by the loaded rows, so no duplicate
                        // check is needed.
                        if (gridList == null || gridList.Count == 0)
                            Form.Grid.DataSource = outBills;
                        else
                        {
                            IList inputBills = gridList;
                            StringBuilder message = new StringBuilder();
                            bool hasCopon = false;
                            bool couponCanAdd = false;
                            // A loaded row is appended only when no grid row has the same
                            // outbillid; matches are listed in the message instead. Appended rows
                            // go into the same list being searched, so a repeated outbillid within
                            // outBills is also skipped.
                            foreach (IHashObject outBill in outBills)
                            {
                                hasCopon = true;
                                couponCanAdd = true;
                                foreach (IHashObject inputBill in inputBills)
                                {
                                    if (inputBill.GetValue<string>("outbillid") == outBill.GetValue<string>("outbillid"))
                                    {
                                        hasCopon = false;
                                        message.Append(string.Format("单据编号【{0}】优惠券编码【{1}】金额为【{2}】的单据明细已调入！\r\n", outBill["billcode"], outBill["usercode"],
                                         DigitConfig.FormattingData(outBill.GetValue<decimal>("costtotal"), DigitType.Total)));
                                        break;
                                    }
                                }
                                if (hasCopon && couponCanAdd)
                                    inputBills.Add(outBill);
                            }
                            Form.Grid.DataSource = inputBills;
                            // All skipped rows are reported together in one alert after the grid
                            // has been updated.
                            if (message.Length > 0)
                                UIUtils.CheckAlert(true, message.ToString());
                        }
                    });

            };
        }
        #endregion

        #region "========【数据处理事件】========="
        /// <summary>
        /// Same calculation as doPreferenceChange, run when the grid's summary changes, so both
        /// inputs keep AfterPreference current.
        /// </summary>
        public void doSummaryChanged(object sender, EventArgs e)
        {
            decimal preference = Convert.ToDecimal(Form.Preference.Value);
            decimal? costtotal = Form.Grid.Columns["costtotal"].SummaryValue;//合计金额
            if (costtotal.HasValue == false)
            {
                Form.AfterPreference.Value = null;//优惠后总金额
            }
            else
            {
                Form.AfterPreference.Value = Math.roundTo(costtotal - preference, DigitConfig.GetRountDigit(DigitType.Total));//优惠后总金额
            }
        }

        /// <summary>
        /// 明细行可编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // The shared edit handling runs first; the coupon-type lock is applied on top of it.
            doCellBeginEdit(sender, e);
            IHashObject row = e.RowData as HashObject;
            if (row == null)
                return;
            int coupontype = row.GetValue<int>("coupontype", 0);
            // Only the price and costtotal columns are locked for coupontype 3; other cells of the
            // row stay editable.
            if (coupontype == 3 && (e.Column.DataField == "price" || e.Column.DataField == "costtotal"))
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region "========【构造函数】========"

        public CouponBackBillAction(CouponBackBillForm form) : base(form) { }
        public CouponBackBillAction() { }

        #endregion

        protected override CouponBackBillForm CreateForm()
        {
            return GamlReader.LoadForm<CouponBackBillForm>("Coupon/CouponBackBill.gaml");
        }
    }
}

/*
 * Drives the coupon allot bill form: it loads a saved bill from the service into the form,
 * switches head controls and grid between editable and locked from a hidden flag, and blocks
 * saving when the in-stock and out-stock are the same. It keeps a snapshot of the last accepted
 * out-stock id and name, taken in Initialize, after each load and after each accepted change, so a
 * change the user turns down can be put back. When grid rows already hold coupon codes, changing
 * the out-stock asks for confirmation; accepting clears every row's code and quantity.
 */
using System;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Collections;
using CarpaServer.Coupon.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using Galbenia.Windows.Common;
using Carpa.Net;
using System.Linq;
using CarpaClient.Vch;
using Carpa.Silverlight.Framework;
using CarpaClient.Utils;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 出券调拨单
    /// </summary>
    public class CouponAllotBillAction : CouponBillAction<CouponAllotBillForm, CouponAllotBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Take the first snapshot of the out-stock value and text, so doKtypeChange has
            // something to restore if the user declines the first switch.
            beforModifyoutktypeid = Convert.ToString(Form.StockOut.Value);
            beforModifyoutkfullname = Form.StockOut.Text;
        }

        public override void _refreshUI()
        {
            CouponAllotBillForm form = this.Form;
            string status = Convert.ToString(form.hdnGridReadOnly.Value);
            // Only the exact string "1" locks the form; null, empty or any other value leaves the
            // head controls and grid editable, and the close button is enabled only while editing
            // is locked.
            bool enabled = status != "1";
            BatchEnabled(new IControl[] { form.BillDate, form.BillCode, form.Employee, form.Subsite,
                form.Department, form.StockOut, form.StockIn, form.Comment, form.LoadAuditBill, form.LoadDraft,
                form.VaildataDraft, form.VaildataSave, form.Explain }, enabled);
            form.btnClose.IsEnabled = !enabled;

            form.Grid.IsReadOnly = !enabled;
        }

        public override void LoadBill(int billnumberId)
        {
            // The service answers asynchronously, so the form is filled inside the callback rather
            // than after this call returns.
            Service.LoadBill(billnumberId, delegate(IHashObject query1)
            {
                loadBill(query1);
            }
            );
        }

        private void loadBill(IHashObject data)
        {
            //给单据赋值
            if (data != null && data.Count > 0)
            {
                // A null or empty reply leaves the form as it was; otherwise the snapshot is
                // refreshed after binding, so a later rollback returns to the loaded out-stock
                // rather than the one seen at Initialize.
                Form.DataSource = data;
                beforModifyoutktypeid = Form.StockOut.Value.ToString();
                beforModifyoutkfullname = Form.StockOut.Text;
                CreatePopup();
            }
        }

        protected override bool doSaveCheckHeadByBill(Vch.Bill data)
        {
            // CheckAlert gets the equality test; when it returns true the save is refused and
            // focus moves to the out-stock selector.
            if (UIUtils.CheckAlert(data.inktypeid == data.outktypeid, "调入仓库和调出仓库不能一样！"))
            {
                Form.StockOut.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Last accepted out-stock id and display name, used to roll back a declined change; empty
        /// until Initialize runs.
        /// </summary>
        private string beforModifyoutktypeid = string.Empty, beforModifyoutkfullname = string.Empty;

        /// <summary>
        /// 仓库现在值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void doKtypeChange(object sender, EventArgs e)
        {
            XWSelectorEdit stock = (XWSelectorEdit)sender;
            if (stock.Name == "StockOut")   //调拨单根据调出仓库的改变更相应的商品数据
            {
                MessageBoxConfirmClosedHandler handler = null;
                System.Collections.IList grid = this.Form.Grid.SaveData();//判断加载数据
                // The prompt appears only if at least one row has a non-empty couponcode; for
                // example three rows with one coded row still prompt, while rows that only carry
                // quantities do not.
                if (grid != null && grid.Count > 0 && grid.Cast<IHashObject>().Where(item => !string.IsNullOrEmpty(item.GetValue<string>("couponcode"))).Count() > 0)//判断表体是否有数据
                {
                    string message = "表体已有券编码，切换仓库将清除表体所录入的券编码，是否继续？";
                    if (handler == null) handler = delegate(bool result)
                    {
                        if (result)
                        {
                            // On accept, base handling runs first, then the snapshot is updated
                            // and each row's couponcode is set to "" and qty to null before the
                            // same list is rebound to the grid.
                            base.doKtypeChange(sender, e);
                            beforModifyoutktypeid = Form.StockOut.Value.ToString();
                            beforModifyoutkfullname = Form.StockOut.Text;
                            foreach (IHashObject obj1 in grid)
                            {
                                obj1["couponcode"] = "";
                                obj1["qty"] = null;
                            }
                            Form.Grid.DataSource = grid;
                        }
                        else
                        {
                            //改回来
                            stock.Value = beforModifyoutktypeid;
                            // On decline, both the selector and the data controller fields behind
                            // it are reset to the snapshot, so the displayed value and the bound
                            // data agree.
                            stock.Text = beforModifyoutkfullname;
                            Form.DataController.SetValue(stock.DataField, beforModifyoutktypeid);
                            Form.DataController.SetValue(stock.DisplayField, beforModifyoutkfullname);
                        }
                    };
                    Galbenia.Windows.Common.MessageBox.Confirm(message, handler);
                }
                else
                {
                    // No coded rows, so the switch is applied at once and the snapshot follows it.
                    base.doKtypeChange(sender, e);
                    beforModifyoutktypeid = Form.StockOut.Value.ToString();
                    beforModifyoutkfullname = Form.StockOut.Text;
                }

            }
            else
            {
                // Any other stock selector, such as the in-stock, goes straight to base handling
                // and never touches the snapshot.
                base.doKtypeChange(sender, e);//调用基类方法
            }
        }

        public CouponAllotBillAction(CouponAllotBillForm form) : base(form) { }

        public CouponAllotBillAction() { }

        protected override CouponAllotBillForm CreateForm()
        {
            // Builds the form from its gaml layout.
            return GamlReader.LoadForm<CouponAllotBillForm>("Coupon/CouponAllotBill.gaml");
        }
    }
}

/*
 * Coupon picker dialog. doFilter reloads the grid with the filter text. doConfirm stores the
 * chosen coupon or coupons in ReturnValue and closes with Ok. The page parameter "ismul" switches
 * modes: in multi-select mode couponid and fullname hold comma-joined lists, and in single-select
 * mode they hold the selected row's own values. Double-click and Enter confirm only in
 * single-select mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Serialization;
using CarpaServer.Coupon.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Coupon {
    public class CouponSelectorAction : PageAction<CouponSelectorForm, CouponSelectorServiceProxy> {
        /// <summary>
        /// Null until doConfirm sets it; only this class can assign it.
        /// </summary>
        private IHashObject _ReturnValue;

        public IHashObject ReturnValue {
            get { return _ReturnValue; }
            private set { _ReturnValue = value; }
        }
        
        public override void Initialize() {
            base.Initialize();
            
        }

        internal void doFilter(object sender, System.EventArgs e) {
            IHashObject param = new HashObject();
            param["filter"] = Form.Filter.Text;
            Form.grid.Pager.Refresh(param);
        }
        
        public void doConfirm(object sender, System.EventArgs e) {
            if (this.PageParams.GetValue<bool>("ismul")) {
                IList rows = this.Form.grid.SelectedItems;
                UIUtils.CheckError(rows == null || rows.Count <= 0, "请选择优惠券信息！");
                StringBuilder _sb1 = new StringBuilder();
                StringBuilder _sb2 = new StringBuilder();
                
                // The lists are built comma-terminated, and Substring removes the final comma, so
                // "3,8," becomes "3,8".
                foreach (IHashObject dr in rows) {
                    _sb1.Append(dr.GetValue<string>("couponid") + ",");
                    _sb2.Append(dr.GetValue<string>("fullname") + ",");
                }
                
                IHashObject _ret = new HashObject();
                _ret["couponid"] = _sb1.ToString().Substring(0,_sb1.ToString().Length-1);
                _ret["fullname"] = _sb2.ToString().Substring(0,_sb2.ToString().Length-1);
                
                this.ReturnValue = _ret;
            } else {
                IHashObject hashobj = Form.grid.SelectedRowData;
                // An absent or empty selected row is reported as no selection.
                UIUtils.CheckError(hashobj == null || hashobj.Count < 1,"请选择优惠券信息！");
                
                IHashObject _ret = new HashObject();
                _ret["couponid"] = hashobj["couponid"];
                _ret["fullname"] = hashobj["fullname"];
                
                this.ReturnValue = _ret;
            }
            
            Form.DoOk();
        }

        internal void doRowDoubleClick(object sender, System.EventArgs e) {
            // Does nothing in multi-select mode, so there confirmation has to come through
            // doConfirm directly.
            if (this.PageParams.GetValue<bool>("ismul")) {
            } else {
                doConfirm(sender, e);
            }
        }

        internal void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e) {
            // Same rule as double-click: Enter confirms only in single-select mode.
            if (this.PageParams.GetValue<bool>("ismul")) {
            } else {
                doConfirm(sender, e);
            }
        }
        
        
        public CouponSelectorAction(): base() { }

        public CouponSelectorAction(CouponSelectorForm form): base(form) { }

        protected override CouponSelectorForm CreateForm() {
            return GamlReader.LoadForm<CouponSelectorForm>("Coupon/CouponSelector.gaml");
        }
    }
}

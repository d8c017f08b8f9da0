/*
 * Product-pick dialog whose result is read through ResultData. Confirm stores the grid's selected
 * items and closes with OK, or shows a message and stays open if nothing is selected. Cancel sets
 * the result to null and also closes with OK, so a null ResultData is what marks a cancel.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Coupon
{
    public class BillCouponInputSelectPtypeAction : PageAction<BillCouponInputSelectPtypeForm, CarpaServer.Coupon.Proxy.BillCouponInputSelectPtypeServiceProxy>
    {
        /// <summary>
        /// Null until confirm stores the selected items.
        /// </summary>
        private System.Collections.IList resultData;
        public System.Collections.IList ResultData
        {
            get
            {
                return resultData;
            }
            set
            {
                resultData = value;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var sItems = this.Form.grid.SelectedItems;
            // A null or empty selection leaves the dialog open.
            if (sItems == null || sItems.Count == 0)
            {
                MessageBox.Show("未选择任何商品信息！");
                return;
            }
            resultData = sItems;
            this.Form.DoOk();
        }

        internal void doCancel(object sender, EventArgs e)
        {
            resultData = null;
            // Cancel also closes through DoOk; only the null result tells it apart from confirm.
            this.Form.DoOk();
        }

        public BillCouponInputSelectPtypeAction(BillCouponInputSelectPtypeForm form) : base(form) { }

        public BillCouponInputSelectPtypeAction() : base() { }

        protected override BillCouponInputSelectPtypeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillCouponInputSelectPtypeForm>("Coupon/BillCouponInputSelectPtype.gaml");
        }
    }
}

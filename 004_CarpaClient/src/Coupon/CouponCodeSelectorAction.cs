/*
 * Lets the user pick coupon codes from a grid on a form loaded from a markup file, and hands the
 * picked rows back through a public property. The OK button and pressing Enter on a row both run
 * the same handler. That handler refuses an empty selection, stores the selection and then closes
 * the form. Checking a row's box is cancelled when the grid's selected list already counts over 50
 * items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Coupon.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Coupon
{
    public class CouponCodeSelectorAction : PageAction<CouponCodeSelectorForm, CouponCodeSelectorServiceProxy>
    {
        public CouponCodeSelectorAction(CouponCodeSelectorForm form)
            : base(form)
        {
        }

        public CouponCodeSelectorAction()
        {
        }

        protected override CouponCodeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<CouponCodeSelectorForm>("Coupon/CouponCodeSelector.gaml");
        }

    /// <summary>
    /// 多选择数据
    /// </summary>
         public IList multSelectedData { get; set; }

        /// <summary>
        /// 初始化时的方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
              
           
         }

        /// <summary>
        /// 按确定按钮后的事件
        /// </summary>
        public void DoBtnOkClick(object sender, EventArgs e) {
            // The local shadows the property, so a refused click leaves any earlier stored
            // selection untouched.
            IList multSelectedData = this.Form.grid.SequenceSelectedItems;
            if (multSelectedData == null || multSelectedData.Count == 0) {
                MessageBox.Show("没有选择信息！");
                return; 
            }
            // Stored before DoOk so the result is already in place when the form closes.
            this.multSelectedData = multSelectedData;
            this.Form.DoOk();
        }

        /// <summary>
        /// 数据行按回车事件
        /// </summary>
        public void DoRowEnterPress(Object sender, CancelEventArgs e) {
            // Enter on a row passes its CancelEventArgs on as plain EventArgs, so the same
            // empty-selection check applies.
            DoBtnOkClick(sender,e);
        }

        /// <summary>
        /// 单选事件
        /// </summary>
        public void DoCheckSelect(object sender,ColumnChangeEventArgs e){
            // Only checking a box is limited; unchecking never is. The cast assumes the column
            // value is a bool.
            if ((bool)e.Value)
            {
                var grid = this.Form.grid;

                IList multSelectedData = grid.SequenceSelectedItems; 

                if (multSelectedData.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                }
            }
        }
    }
}

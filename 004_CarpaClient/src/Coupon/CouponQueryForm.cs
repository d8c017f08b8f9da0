/*
 * Binds the Code and Name text boxes and a single button whose click runs
 * CouponQueryAction.DoConfirm.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon
{
    public class CouponQueryForm : Form
    {
        #region 设计器生成的代码
        internal TextEdit Code;
        internal TextEdit Name;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            this.Code = this.GetControl<TextEdit>("Code");

            this.Name = this.GetControl<TextEdit>("Name");

            Button __button1 = this.GetControl<Button>("__button1");

            var action = (CouponQueryAction)this.Action;

            // Typing in Code or Name triggers nothing here; only the button click reaches
            // DoConfirm.
            __button1.Click += action.DoConfirm;

        }
        #endregion
    }
}

/*
 * Fetches the controls of a coupon allot input form by name and stores them in fields. These are a
 * scheme panel with its grid and scheme buttons, a start and end DateEdit, five XWSelectorEdit
 * fields, three coupon-type check boxes and a default-scheme button. Only btnOk gets a handler in
 * this method, and it calls doConfirm on the form's CouponAllotBillInputAction.
 */
using CarpaClient.Coupon;
namespace SelneFen.Coupon
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class CouponAllotBillInputForm : Form
    {
        
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal DateEdit startDate;

        internal DateEdit endDate;

        internal XWSelectorEdit SType;

        internal XWSelectorEdit DType;

        internal XWSelectorEdit outStock;

        internal XWSelectorEdit inStock;

        /// <summary>
        /// The three coupon types are separate CheckBox fields, so each flag can be on or off on
        /// its own instead of being one exclusive choice.
        /// </summary>
        internal CheckBox ckCouponType1;

        internal CheckBox ckCouponType2;

        internal CheckBox ckCouponType3;

        internal XWSelectorEdit CouponType;

        internal Button defaultScheme;

        internal Button btnOk;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.schemePanel= this.GetControl<VPanel>("schemePanel");

            this.SchemeGrid= this.GetControl<DataGrid>("SchemeGrid");

            this.saveAsScheme= this.GetControl<Button>("saveAsScheme");

            this.delectScheme= this.GetControl<Button>("delectScheme");

            this.showScheme= this.GetControl<SpeedButton>("showScheme");

            this.startDate= this.GetControl<DateEdit>("startDate");

            this.endDate= this.GetControl<DateEdit>("endDate");

            this.SType= this.GetControl<XWSelectorEdit>("SType");

            this.DType= this.GetControl<XWSelectorEdit>("DType");

            this.outStock= this.GetControl<XWSelectorEdit>("outStock");

            this.inStock= this.GetControl<XWSelectorEdit>("inStock");

            this.ckCouponType1= this.GetControl<CheckBox>("ckCouponType1");

            this.ckCouponType2= this.GetControl<CheckBox>("ckCouponType2");

            this.ckCouponType3= this.GetControl<CheckBox>("ckCouponType3");

            this.CouponType= this.GetControl<XWSelectorEdit>("CouponType");

            this.defaultScheme= this.GetControl<Button>("defaultScheme");

            this.btnOk= this.GetControl<Button>("btnOk");
            // The cast throws InvalidCastException when Action is not a
            // CouponAllotBillInputAction.
            CouponAllotBillInputAction action = ((CouponAllotBillInputAction)(this.Action));

            // This is the only subscription. The scheme buttons and defaultScheme are stored in
            // fields, but no handler is attached to them in this method.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

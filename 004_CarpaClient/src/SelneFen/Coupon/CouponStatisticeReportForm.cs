/*
 * Fetches a coupon statistics condition form's scheme panel, scheme grid and buttons, a selector,
 * three coupon check boxes and a default-scheme button by name, and keeps each in a field. One
 * unnamed button, __button1, is looked up as a local and its Click is routed to doConfirm on the
 * form's CouponStatisticeReportAction.
 */
using CarpaClient.Coupon;
namespace SelneFen.Coupon
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class CouponStatisticeReportForm : Form
    {
        
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal HPanel stypePanel;

        internal XWSelectorEdit stypeFullName;

        /// <summary>
        /// Coupondjq, Couponzkq and Coupondhq are independent check boxes, so any mix of them,
        /// including none, can be set.
        /// </summary>
        internal CheckBox Coupondjq;

        internal CheckBox Couponzkq;

        internal CheckBox Coupondhq;

        internal Button defaultScheme;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.schemePanel= this.GetControl<VPanel>("schemePanel");

            this.SchemeGrid= this.GetControl<DataGrid>("SchemeGrid");

            this.saveAsScheme= this.GetControl<Button>("saveAsScheme");

            this.delectScheme= this.GetControl<Button>("delectScheme");

            this.showScheme= this.GetControl<SpeedButton>("showScheme");

            this.stypePanel= this.GetControl<HPanel>("stypePanel");

            this.stypeFullName= this.GetControl<XWSelectorEdit>("stypeFullName");

            this.Coupondjq= this.GetControl<CheckBox>("Coupondjq");

            this.Couponzkq= this.GetControl<CheckBox>("Couponzkq");

            this.Coupondhq= this.GetControl<CheckBox>("Coupondhq");

            this.defaultScheme= this.GetControl<Button>("defaultScheme");
            // __button1 gets no field, so it is reachable only through the handler attached below.
            Button __button1 = this.GetControl<Button>("__button1");
            // The cast throws InvalidCastException if Action is not a
            // CouponStatisticeReportAction.
            CouponStatisticeReportAction action = ((CouponStatisticeReportAction)(this.Action));

            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

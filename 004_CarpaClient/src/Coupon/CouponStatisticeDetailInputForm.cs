/*
 * Wires a criteria form to CouponStatisticeDetailInputAction. InitializeAction looks up
 * twenty-four controls by name. These are a scheme block (panel, DataGrid, and the save-as,
 * delete, show and default buttons), an HPanel and selector for stypeFullName, a CouponName
 * selector, a CouponCode text box, ten check boxes, three radio buttons and __button1. All of them
 * except __button1 are copied into internal fields of matching names. The one event routed to the
 * action is __button1's click, which goes to doConfirm. No code in this class reads the fields
 * afterwards.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Carpa.Silverlight.Action;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using System.ComponentModel;


namespace CarpaClient.Coupon
{
    /// <summary>
    /// Description for CouponStatisticeDetailInputForm
    /// </summary>
    [ActionContainer(typeof(CouponStatisticeDetailInputAction))]
    public class CouponStatisticeDetailInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        /// <summary>
        /// No Change handlers are attached to any of the check boxes or radio buttons. Their states
        /// matter only to code that reads these fields.
        /// </summary>
        internal CheckBox Coupondjq;
        internal CheckBox Couponzkq;
        internal CheckBox Coupondhq;
        internal XWSelectorEdit CouponName;
        internal TextEdit CouponCode;
        internal CheckBox zk;
        internal CheckBox ck;
        internal CheckBox stypeck;
        internal CheckBox xf;
        internal CheckBox xfhc;
        internal CheckBox xfth;
        /// <summary>
        /// Yes, NO and All are three separate RadioButton fields. This class does not group them or
        /// make them exclusive; any such behaviour belongs to the controls themselves.
        /// </summary>
        internal RadioButton Yes;
        internal RadioButton NO;
        internal RadioButton All;
        /// <summary>
        /// This check box is wired the same way as the others: it is looked up and stored, with no
        /// event handler.
        /// </summary>
        internal CheckBox iniconpon;
        internal Button defaultScheme;

        /// <summary>
        /// Initializes a new instance of the CouponStatisticeDetailInputForm class.
        /// </summary>
        public CouponStatisticeDetailInputForm()
        {

        }

        #region Initialize
        /// <summary>
        /// InitializeAction
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            
            var _schemePanel = GetControl<VPanel>("schemePanel");
            
            var _SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            
            var _saveAsScheme = GetControl<Button>("saveAsScheme");
            
            var _delectScheme = GetControl<Button>("delectScheme");
            
            var _showScheme = GetControl<SpeedButton>("showScheme");
            
            var _stypePanel = GetControl<HPanel>("stypePanel");
            
            var _stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            
            var _Coupondjq = GetControl<CheckBox>("Coupondjq");
            
            var _Couponzkq = GetControl<CheckBox>("Couponzkq");
            
            var _Coupondhq = GetControl<CheckBox>("Coupondhq");
            
            var _CouponName = GetControl<XWSelectorEdit>("CouponName");
            
            var _CouponCode = GetControl<TextEdit>("CouponCode");
            
            var _zk = GetControl<CheckBox>("zk");
            
            var _ck = GetControl<CheckBox>("ck");
            
            var _stypeck = GetControl<CheckBox>("stypeck");
            
            var _xf = GetControl<CheckBox>("xf");
            
            var _xfhc = GetControl<CheckBox>("xfhc");
            
            var _xfth = GetControl<CheckBox>("xfth");
            
            var _Yes = GetControl<RadioButton>("Yes");
            
            var _NO = GetControl<RadioButton>("NO");
            
            var _All = GetControl<RadioButton>("All");
            
            var _iniconpon = GetControl<CheckBox>("iniconpon");
            
            var _defaultScheme = GetControl<Button>("defaultScheme");
            
            // Fetched so its click can be wired at the end of the method. Unlike every other
            // control looked up here, it gets no field.
            var _button1 = GetControl<Button>("__button1");
            
            // This cast runs after all lookups and before any field is set. A mismatched Action
            // type throws here and leaves all twenty-three fields null.
            var action = ((CouponStatisticeDetailInputAction)(Action));
            this.schemePanel = _schemePanel;
            this.SchemeGrid = _SchemeGrid;
            this.saveAsScheme = _saveAsScheme;
            this.delectScheme = _delectScheme;
            this.showScheme = _showScheme;
            this.stypePanel = _stypePanel;
            this.stypeFullName = _stypeFullName;
            this.Coupondjq = _Coupondjq;
            this.Couponzkq = _Couponzkq;
            this.Coupondhq = _Coupondhq;
            this.CouponName = _CouponName;
            this.CouponCode = _CouponCode;
            this.zk = _zk;
            this.ck = _ck;
            this.stypeck = _stypeck;
            this.xf = _xf;
            this.xfhc = _xfhc;
            this.xfth = _xfth;
            this.Yes = _Yes;
            this.NO = _NO;
            this.All = _All;
            this.iniconpon = _iniconpon;
            this.defaultScheme = _defaultScheme;
            // This is the only event subscription on the form. Adding it with += again on the same
            // button object would make doConfirm run once per subscription.
            _button1.Click += action.doConfirm;
        
        }
        #endregion
    
    }
}

/*
 * Connects a detail form to CouponStatisticeDetailAction. InitializeAction fetches a label, an
 * XWGrid, an HSpacer and two buttons by name, and stores four of them in internal fields. It hooks
 * both button clicks to the action: __button1 to doInput and CouponTrace to doCouponTrace.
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
    /// Description for CouponStatisticeDetailForm
    /// </summary>
    [ActionContainer(typeof(CouponStatisticeDetailAction))]
    public class CouponStatisticeDetailForm : Form
    {
        internal Label stypefullname;
        internal XWGrid grid;
        internal HSpacer printPannel;
        internal Button CouponTrace;

        public CouponStatisticeDetailForm()
        {
        }

        #region Initialize
        /// <summary>
        /// InitializeAction
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            
            var _stypefullname = GetControl<Label>("stypefullname");
            
            var _grid = GetControl<XWGrid>("grid");
            
            var _printPannel = GetControl<HSpacer>("printPannel");
            
            var _button1 = GetControl<Button>("__button1");
            
            var _CouponTrace = GetControl<Button>("CouponTrace");
            
            // The cast comes before both subscriptions. If Action has a different type, the cast
            // throws here and neither button gets a handler.
            var action = ((CouponStatisticeDetailAction)(Action));
            this.stypefullname = _stypefullname;
            this.grid = _grid;
            this.printPannel = _printPannel;
            this.CouponTrace = _CouponTrace;
            _button1.Click += action.doInput;
            // CouponTrace is both kept in a field and given a handler. __button1 only gets its
            // handler.
            _CouponTrace.Click += action.doCouponTrace;
        
        }
        #endregion
    
    }
}

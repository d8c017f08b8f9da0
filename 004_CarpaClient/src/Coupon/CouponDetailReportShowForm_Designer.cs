/*
 * Looks up two labels, a grid, a spacer and a button by string key, then wires two events to the
 * form's CouponDetailReportShowAction: a grid row double-click goes to doShowDetail and a click on
 * __button1 goes to doQuery. The button is kept only as a local, and the fields stay null until
 * InitializeAction runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using System.Windows.Browser;
using CarpaClient.Coupon;

namespace CarpaClient.Coupon
{
    public partial class CouponDetailReportShowForm : Form 
    {
        #region Form 조쌘넥땍屢

        internal Galbenia.Windows.Controls.Label lblName;
        internal Galbenia.Windows.Controls.Label lblCode;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.HSpacer printPannel;

        #endregion

        #region Action錦뒈

        protected override void InitializeAction()
        {
            lblName = GetControl<Galbenia.Windows.Controls.Label>("lblName");
            lblCode = GetControl<Galbenia.Windows.Controls.Label>("lblCode");
            grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
            printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // This is an explicit cast, so a non-null Action of any other type throws
            // InvalidCastException here.
            CouponDetailReportShowAction action = (CouponDetailReportShowAction)Action;
            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            __button1.Click += new EventHandler(action.doQuery);

        }

        #endregion
    }
}

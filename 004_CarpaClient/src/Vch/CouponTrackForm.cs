/*
 * Fetches two date labels, a type label and a grid by name, then routes the grid's and two
 * buttons' events to a CouponTrackAction. The labels get no events here.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System.Windows;

namespace CarpaClient.Vch
{
    public class CouponTrackForm:Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button o_button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button o_button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            CouponTrackAction action = ((CouponTrackAction)(base.Action));
            // doShowBill is reached by two paths, a row double-click and the second button, so its
            // sender is either the grid or that button.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            // RowMouseEnter passes typed args, so doRowMouseEnter can respond as the pointer moves
            // onto a row.
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            o_button1.Click += new System.EventHandler(action.doExport);
            o_button2.Click += new System.EventHandler(action.doShowBill);
        }
    }
}

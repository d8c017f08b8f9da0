/*
 * Wires a bill list form to CombinationQueryTypeSaleOrderBillAction. It stores a hidden type
 * field, date labels, a text label, an RFGrid and a report action. It then sends grid row
 * double-clicks to doShowBill, row mouse-enter to doRowMouseEnter and the filter button to
 * doQuery.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Vch.Combination
{ 
    public class CombinationQueryTypeSaleOrderBillForm : Galbenia.Windows.Controls.Form
    {   
        /// <summary>
        /// The hidden type field is only stored, and none of its events are used here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.ReportAction CombinationQueryTypeSaleOrderInput;
        internal Galbenia.Windows.Controls.Button btnFilter;
        protected override void InitializeAction()
        {
            this.type = base.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.CombinationQueryTypeSaleOrderInput = base.GetControl<Galbenia.Windows.Controls.ReportAction>("CombinationQueryTypeSaleOrderInput");
            this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
        
            CombinationQueryTypeSaleOrderBillAction action = (CombinationQueryTypeSaleOrderBillAction)this.Action;
        
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // The filter button calls doQuery, so re-filtering runs through the action's query
            // method rather than a separate filter handler.
            this.btnFilter.Click += new EventHandler(action.doQuery);
        }
    }
}

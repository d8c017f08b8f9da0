/*
 * Binds the layout's named controls to typed fields, then routes their events to
 * Old_LendOrBorrowBillAction: the search button, two grids that each have a confirm button, and a
 * multi-select column on the first grid. All lookups run before any hookup, because each += reads
 * a field that must already hold its control. Every handler attached here is a method of the
 * action taken from base.Action, so the form itself holds no event logic.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Utils;
namespace CarpaClient.Common
{
    /// <summary>
    /// 欠款单(借出)
    /// </summary>
    public class Old_LendOrBorrowBillForm : Form
    {
        /// <summary>
        /// Hidden fields carry values in the layout without showing them; this class fetches them
        /// but never reads or writes them itself.
        /// </summary>
        internal HiddenField oldBillType;
        internal HiddenField limitCost;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit btypeid;
        internal XWSelectorEdit etypeid;
        internal TextEdit billcode;
        internal XWSelectorEdit ptypeid;
        internal XWSelectorEdit ktypeid;
        internal Button btnSearch;
        internal XWSelectorEdit areatypeid;
        internal XWSelectorEdit checkeFullName;
        internal TextEdit explain;
        internal TextEdit comment;
        internal XWGrid grid;
        internal Button btnConfirm;
        internal XWGrid grid1;
        internal Button btnConfirm1;

        protected override void InitializeAction()
        {
            this.oldBillType = base.GetControl<HiddenField>("oldBillType");
            this.limitCost = base.GetControl<HiddenField>("limitCost");
            this.startDate = base.GetControl<DateEdit>("startDate");
            this.endDate = base.GetControl<DateEdit>("endDate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stype = base.GetControl<XWSelectorEdit>("stype");
            this.btypeid = base.GetControl<XWSelectorEdit>("btypeid");
            this.etypeid = base.GetControl<XWSelectorEdit>("etypeid");
            this.billcode = base.GetControl<TextEdit>("billcode");
            this.ptypeid = base.GetControl<XWSelectorEdit>("ptypeid");
            this.ktypeid = base.GetControl<XWSelectorEdit>("ktypeid");
            this.btnSearch = base.GetControl<Button>("btnSearch");
            this.areatypeid = base.GetControl<XWSelectorEdit>("areatypeid");
            this.checkeFullName = base.GetControl<XWSelectorEdit>("checkeFullName");
            this.explain = base.GetControl<TextEdit>("explain");
            this.comment = base.GetControl<TextEdit>("comment");
            this.grid = base.GetControl<XWGrid>("grid");
            // The multi-select column stays a local because its only use here is attaching its
            // Change event to doChkChecked.
            MultiSelectColumn grid_multiSelectColumn1;
            grid_multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnConfirm = base.GetControl<Button>("btnConfirm");
            this.grid1 = base.GetControl<XWGrid>("grid1");
            this.btnConfirm1 = base.GetControl<Button>("btnConfirm1");
            // The cast to the concrete action type lets its handler methods be named; an action of
            // any other type makes it throw InvalidCastException.
            Old_LendOrBorrowBillAction action = (Old_LendOrBorrowBillAction)base.Action;
            this.btnSearch.Click += new EventHandler(action.doSearch);
            // Each grid runs its own routine after every data bind, selectAll for grid and
            // selectAllPtype for grid1, so every rebind triggers it again.
            this.grid.AfterDataBind += new EventHandler(action.selectAll);
            grid_multiSelectColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChkChecked);
            this.btnConfirm.Click += new EventHandler(action.doConfirm);
            this.grid1.AfterDataBind += new EventHandler(action.selectAllPtype);
            this.btnConfirm1.Click += new EventHandler(action.doConfirm1);
        }
    }
}

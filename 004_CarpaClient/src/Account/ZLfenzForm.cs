/*
 * Binds an end date, an sBtype selector and two grids, and wires selector, grid-column and button
 * events to ZLfenzAction. The sBtype selector raises two separate events, Change and
 * SelectorSelected, and each has its own handler. A number column inside zlfzgrid is fetched by
 * its control name so that its edits reach DayOnChange.
 */
using System;

using Galbenia.Windows;
using Galbenia.Windows.Controls;

using CarpaClient.Controls;


namespace CarpaClient.Account {
    public class ZLfenzForm : Form {
        internal HPanel BranchGroup;
        internal DateEdit enddate;
        internal XWSelectorEdit sBtype;
        internal XWGrid zlfzgrid;
        internal XWGrid khgrid;

        protected override void InitializeAction() {
            // BranchGroup is only bound; no event is attached to it here.
            BranchGroup = GetControl<HPanel>("BranchGroup");

            enddate = GetControl<DateEdit>("enddate");

            sBtype = GetControl<XWSelectorEdit>("sBtype");

            zlfzgrid = GetControl<XWGrid>("zlfzgrid");
            // The column is a control of its own, so its Change event is subscribed separately
            // from the grid's events.
            XWNumberColumn dayColumn = GetControl<XWNumberColumn>("__卍zlfzgrid卍xWNumberColumn1");
            khgrid = GetControl<XWGrid>("khgrid");
            Button __button1 = GetControl<Button>("__button1");
            Button __button2 = GetControl<Button>("__button2");
            Button __button3 = GetControl<Button>("__button3");
            ZLfenzAction Action = (ZLfenzAction)base.Action;
            this.sBtype.Change += new EventHandler(Action.OnBtypeChange);
            this.sBtype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(Action.OnSelected);
            dayColumn.Change += new EventHandler<ColumnChangeEventArgs>(Action.DayOnChange);
            // Buttons 1 to 3 map in order to DelSingle, DelAll and DoOk.
            __button1.Click += new EventHandler(Action.DelSingle);
            __button2.Click += new EventHandler(Action.DelAll);
            __button3.Click += new EventHandler(Action.DoOk);
        }
    }
} 

/*
 * Binds a purchase detail query screen. It holds a date range and the Branch, sKtype, Employee,
 * sPtype, sBtype, sCtype and sWtype selectors, eight sOtype selectors with eight otypeParentId
 * hidden fields, three drop-downs and a DressGrid. Only three events are wired to
 * QuerybuyDetailAction: the DressGridShowTotal checkbox, the rblDisplayMode radio list and the
 * query button. Every other control is bound to an internal field with no handler, so any use of
 * it goes through those fields rather than through events raised here.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Buy {
    public class QuerybuyDetailForm : Form {
        /// <summary>
        /// The eight hidden fields are numbered 1 to 8, like the sOtype selectors, and none gets a
        /// handler here.
        /// </summary>
        internal HiddenField otypeParentId1;
        internal HiddenField otypeParentId2;
        internal HiddenField otypeParentId3;
        internal HiddenField otypeParentId4;
        internal HiddenField otypeParentId5;
        internal HiddenField otypeParentId6;
        internal HiddenField otypeParentId7;
        internal HiddenField otypeParentId8;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sCtype;
        internal XWSelectorEdit sWtype;
        /// <summary>
        /// sOtype1 to sOtype8 are plain bound selectors; none has a Change or SelectorSelected
        /// handler on this form.
        /// </summary>
        internal XWSelectorEdit sOtype1;
        internal CheckBox DressGridShowTotal;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        internal XWSelectorEdit sOtype5;
        internal XWSelectorEdit sOtype6;
        internal RadioButtonList rblDisplayMode;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        internal DropDownEdit Filter;
        internal DropDownEdit Opid2;
        internal DropDownEdit Opid3;
        /// <summary>
        /// The grid is declared as DressGrid rather than XWGrid. The checkbox and radio list wired
        /// below have handlers named for its total display and display mode.
        /// </summary>
        internal DressGrid grid;

        protected override void InitializeAction() {
            otypeParentId1 = GetControl<HiddenField>("otypeParentId1");
            otypeParentId2 = GetControl<HiddenField>("otypeParentId2");
            otypeParentId3 = GetControl<HiddenField>("otypeParentId3");
            otypeParentId4 = GetControl<HiddenField>("otypeParentId4");
            otypeParentId5 = GetControl<HiddenField>("otypeParentId5");
            otypeParentId6 = GetControl<HiddenField>("otypeParentId6");
            otypeParentId7 = GetControl<HiddenField>("otypeParentId7");
            otypeParentId8 = GetControl<HiddenField>("otypeParentId8");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Branch = GetControl<XWSelectorEdit>("Branch");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            Employee = GetControl<XWSelectorEdit>("Employee");
            sPtype = GetControl<XWSelectorEdit>("sPtype");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            sCtype = GetControl<XWSelectorEdit>("sCtype");
            sWtype = GetControl<XWSelectorEdit>("sWtype");
            sOtype1 = GetControl<XWSelectorEdit>("sOtype1");
            DressGridShowTotal = GetControl<CheckBox>("DressGridShowTotal");
            sOtype2 = GetControl<XWSelectorEdit>("sOtype2");
            sOtype3 = GetControl<XWSelectorEdit>("sOtype3");
            sOtype4 = GetControl<XWSelectorEdit>("sOtype4");
            sOtype5 = GetControl<XWSelectorEdit>("sOtype5");
            sOtype6 = GetControl<XWSelectorEdit>("sOtype6");
            rblDisplayMode = GetControl<RadioButtonList>("rblDisplayMode");
            sOtype7 = GetControl<XWSelectorEdit>("sOtype7");
            sOtype8 = GetControl<XWSelectorEdit>("sOtype8");
            Filter = GetControl<DropDownEdit>("Filter");
            Opid2 = GetControl<DropDownEdit>("Opid2");
            Opid3 = GetControl<DropDownEdit>("Opid3");
            // The query button is held only as a local because nothing here refers to it after its
            // Click is attached.
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<DressGrid>("grid");
            // The cast throws InvalidCastException if the form's action is not a
            // QuerybuyDetailAction, and then no handler below is attached.
            QuerybuyDetailAction Action = (QuerybuyDetailAction)base.Action;
            DressGridShowTotal.Change += new System.EventHandler(Action.DoDressGridShowTotal);
            rblDisplayMode.Change += new System.EventHandler(Action.DoChangeDisplayMode);
            // ShowData is the only handler tied to a button; the checkbox and the radio list each
            // call their own separate method on change.
            __button1.Click += new System.EventHandler(Action.ShowData);
        }
    }
}

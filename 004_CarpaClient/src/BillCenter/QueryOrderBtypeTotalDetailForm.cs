/*
 * Collects the filter controls of a totals-and-detail query screen into fields and wires four
 * events to QueryOrderBtypeTotalDetailAction. The fields include two date ranges, eight numbered
 * sOtype selectors and eight numbered otypeParentId hidden fields, and the results grid is a
 * DressGrid from CarpaClient.Controls rather than an XWGrid. Toggling DressGridShowTotal and
 * changing rblDisplayMode each reach the action straight away, while __button1 runs ShowData. The
 * grid's own BeforeDataBind event is routed to doBeforeDataBind.
 */
namespace CarpaClient.BillCenter {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Controls;
    using System;

    public class QueryOrderBtypeTotalDetailForm : Form {
        /// <summary>
        /// otypeParentId1 to otypeParentId8 are numbered like sOtype1 to sOtype8. The code here
        /// only looks them up and never pairs them itself.
        /// </summary>
        internal HiddenField otypeParentId1;
        internal HiddenField otypeParentId2;
        internal HiddenField otypeParentId3;
        internal HiddenField otypeParentId4;
        internal HiddenField otypeParentId5;
        internal HiddenField otypeParentId6;
        internal HiddenField otypeParentId7;
        internal HiddenField otypeParentId8;
        /// <summary>
        /// Two separate date ranges are kept: startdate/enddate and Tostartdate/Toenddate, each
        /// endpoint its own DateEdit.
        /// </summary>
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DateEdit Tostartdate;
        internal DateEdit Toenddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sVtype;
        internal DropDownEdit Filter;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWSelectorEdit sCtype;
        internal XWSelectorEdit sWtype;
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        /// <summary>
        /// DressGridShowTotal and rblDisplayMode are the only filter controls whose changes are
        /// wired to the action. Every other selector and drop-down is only stored in its field
        /// here.
        /// </summary>
        internal CheckBox DressGridShowTotal;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        internal XWSelectorEdit sOtype5;
        internal RadioButtonList rblDisplayMode;
        internal XWSelectorEdit sOtype6;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        /// <summary>
        /// Of the controls fetched here, this DressGrid is the only one that needs the
        /// CarpaClient.Controls import.
        /// </summary>
        internal DressGrid grid;

        /// <summary>
        /// The subscriptions on DressGridShowTotal, rblDisplayMode and grid go through the fields,
        /// so each lookup must come before its subscription or it would dereference null. The cast
        /// of base.Action throws if the form was built with a different action type.
        /// </summary>
        protected override void InitializeAction() {
            this.otypeParentId1 = base.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2 = base.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3 = base.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4 = base.GetControl<HiddenField>("otypeParentId4");
            this.otypeParentId5 = base.GetControl<HiddenField>("otypeParentId5");
            this.otypeParentId6 = base.GetControl<HiddenField>("otypeParentId6");
            this.otypeParentId7 = base.GetControl<HiddenField>("otypeParentId7");
            this.otypeParentId8 = base.GetControl<HiddenField>("otypeParentId8");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Tostartdate = base.GetControl<DateEdit>("Tostartdate");
            this.Toenddate = base.GetControl<DateEdit>("Toenddate");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.sVtype = base.GetControl<XWSelectorEdit>("sVtype");
            this.Filter = base.GetControl<DropDownEdit>("Filter");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            this.sCtype = base.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<XWSelectorEdit>("sWtype");
            this.sOtype1 = base.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<XWSelectorEdit>("sOtype2");
            this.DressGridShowTotal = base.GetControl<CheckBox>("DressGridShowTotal");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sOtype3 = base.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<XWSelectorEdit>("sOtype4");
            this.sOtype5 = base.GetControl<XWSelectorEdit>("sOtype5");
            this.rblDisplayMode = base.GetControl<RadioButtonList>("rblDisplayMode");
            this.sOtype6 = base.GetControl<XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<XWSelectorEdit>("sOtype8");
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<DressGrid>("grid");
            QueryOrderBtypeTotalDetailAction action = (QueryOrderBtypeTotalDetailAction) base.Action;
            // Checkbox toggles go straight to DoDressGridShowTotal, and radio changes go to
            // DoChangeDisplayMode, without waiting for __button1.
            this.DressGridShowTotal.Change += new EventHandler(action.DoDressGridShowTotal);
            this.rblDisplayMode.Change += new EventHandler(action.DoChangeDisplayMode);
            button.Click += new EventHandler(action.ShowData);
            // BeforeDataBind is raised by the grid itself, so doBeforeDataBind is reached on the
            // grid's binding path rather than from a button press.
            this.grid.BeforeDataBind += new EventHandler(action.doBeforeDataBind);
        }
    }
}

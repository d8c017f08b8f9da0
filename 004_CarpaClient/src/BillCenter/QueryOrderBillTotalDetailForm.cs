/*
 * Gathers the query inputs into internal fields and then hooks four events to
 * QueryOrderBillTotalDetailAction. The inputs are eight numbered hidden fields, two pairs of
 * DateEdit controls, a set of selector edits, a filter drop-down, a display-mode radio list and a
 * total checkbox. Only the button click, the checkbox and radio list changes, and the grid's
 * BeforeDataBind reach the action; every other control is just stored.
 */
namespace CarpaClient.BillCenter
{
    using CarpaClient.Controls;
    using System;
    using Galbenia.Windows.Controls;

    public class QueryOrderBillTotalDetailForm : Form
    {
        /// <summary>
        /// These are eight parallel hidden fields numbered one to eight; their numbering matches
        /// the sOtype1 to sOtype8 selectors below, but nothing in this form links them.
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
        /// Two date ranges are held, startdate/enddate and Tostartdate/Toenddate, and this form
        /// sets no ordering rule between them.
        /// </summary>
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DateEdit Tostartdate;
        internal DateEdit Toenddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit mVtype;
        internal DropDownEdit Filter;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sCtype;
        internal XWSelectorEdit sWtype;
        internal XWSelectorEdit sOtype1;
        /// <summary>
        /// This field is declared between sOtype1 and sOtype2; the declaration order here follows
        /// the lookup order in InitializeAction.
        /// </summary>
        internal CheckBox DressGridShowTotal;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        internal XWSelectorEdit sOtype5;
        internal RadioButtonList rblDisplayMode;
        internal XWSelectorEdit sOtype6;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        internal DressGrid grid;

        /// <summary>
        /// Every control must be fetched before its event is subscribed below, because the fields
        /// start as null and += on a null field throws NullReferenceException.
        /// </summary>
        protected override void InitializeAction()
        {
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
            this.mVtype = base.GetControl<XWSelectorEdit>("mVtype");
            this.Filter = base.GetControl<DropDownEdit>("Filter");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sCtype = base.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<XWSelectorEdit>("sWtype");
            this.sOtype1 = base.GetControl<XWSelectorEdit>("sOtype1");
            this.DressGridShowTotal = base.GetControl<CheckBox>("DressGridShowTotal");
            this.sOtype2 = base.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<XWSelectorEdit>("sOtype4");
            this.sOtype5 = base.GetControl<XWSelectorEdit>("sOtype5");
            this.rblDisplayMode = base.GetControl<RadioButtonList>("rblDisplayMode");
            this.sOtype6 = base.GetControl<XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<XWSelectorEdit>("sOtype8");
            // The button is kept only as a local because it is needed just to attach ShowData.
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<DressGrid>("grid");
            // This cast ties the form to QueryOrderBillTotalDetailAction; any other action type
            // makes it throw InvalidCastException.
            QueryOrderBillTotalDetailAction base2 = (QueryOrderBillTotalDetailAction) base.Action;
            this.DressGridShowTotal.Change += new EventHandler(base2.DoDressGridShowTotal);
            this.rblDisplayMode.Change += new EventHandler(base2.DoChangeDisplayMode);
            button.Click += new EventHandler(base2.ShowData);
            // BeforeDataBind is the only grid event hooked, and it is tied to doBeforeDataBind
            // independently of the button.
            this.grid.BeforeDataBind += new EventHandler(base2.doBeforeDataBind);
        }
    }
}

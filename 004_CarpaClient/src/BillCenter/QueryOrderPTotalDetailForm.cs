namespace CarpaClient.BillCenter
{
    using CarpaClient.Controls;
    using Carpa.Collections;
    using System;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Resources;

    public class QueryOrderPTotalDetailForm : Form
    {
        /// <summary>
        /// Eight hidden fields, each bound by its own name. No events are attached to them.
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
        /// <summary>
        /// The selector fields get no handlers here and only hold the user's choices.
        /// </summary>
        internal XWSelectorEdit sVtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWSelectorEdit sCtype;
        internal XWSelectorEdit sWtype;
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        /// <summary>
        /// rblDisplayMode is declared and fetched between sOtype4 and sOtype5. Lookups go by name
        /// only, so this position does not change which control any field holds.
        /// </summary>
        internal RadioButtonList rblDisplayMode;
        internal XWSelectorEdit sOtype5;
        internal XWSelectorEdit sOtype6;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        /// <summary>
        /// grid is typed as DressGrid, not XWGrid, so the control named "grid" must be of that type
        /// for the generic lookup to give it.
        /// </summary>
        internal DressGrid grid;

        [DebuggerNonUserCode]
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
            this.sVtype = base.GetControl<XWSelectorEdit>("sVtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            this.sCtype = base.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<XWSelectorEdit>("sWtype");
            this.sOtype1 = base.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<XWSelectorEdit>("sOtype4");
            // It must be fetched here, before the Change subscription below uses it.
            this.rblDisplayMode = base.GetControl<RadioButtonList>("rblDisplayMode");
            this.sOtype5 = base.GetControl<XWSelectorEdit>("sOtype5");
            this.sOtype6 = base.GetControl<XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<XWSelectorEdit>("sOtype8");
            // The only button, kept in a local, so only its Click subscription refers to it
            // afterwards.
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<DressGrid>("grid");
            // The cast throws InvalidCastException if the form's Action is not a
            // QueryOrderPTotalDetailAction.
            QueryOrderPTotalDetailAction action = (QueryOrderPTotalDetailAction)this.Action;
            // A mode change goes straight to DoChangeDisplayMode, separate from the ShowData query
            // on the button.
            this.rblDisplayMode.Change += new EventHandler(action.DoChangeDisplayMode);
            button1.Click += new EventHandler(action.ShowData);
        }

        public QueryOrderPTotalDetailForm()
        {
        }
    }
}

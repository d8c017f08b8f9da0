/*
 * Binds a provider stock analysis list screen's filters and grid to fields and hooks its two
 * buttons to StockAnalyseForProviderListAction: __button1 calls ShowData and __button2 calls
 * Detail. Filter, Opid2 and Opid3 are drop-downs and DisplayStoped is a checkbox. None of them
 * raise events handled here; their values sit in internal fields for code in the same assembly.
 */
namespace CarpaClient.Buy {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class StockAnalyseForProviderListForm : Form {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sBtype;
        internal CheckBox DisplayStoped;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sPtype;
        internal DropDownEdit Filter;
        internal DropDownEdit Opid2;
        internal DropDownEdit Opid3;
        internal XWGrid grid;

        /// <summary>
        /// Only the two Click events are subscribed, so no filter control on this form notifies the
        /// action when it changes.
        /// </summary>
        protected override void InitializeAction() {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.DisplayStoped = base.GetControl<CheckBox>("DisplayStoped");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.Filter = base.GetControl<DropDownEdit>("Filter");
            this.Opid2 = base.GetControl<DropDownEdit>("Opid2");
            this.Opid3 = base.GetControl<DropDownEdit>("Opid3");
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // Both buttons stay local and are used only to attach their Click handlers below.
            Button button2 = base.GetControl<Button>("__button2");
            StockAnalyseForProviderListAction action = (StockAnalyseForProviderListAction) base.Action;
            button.Click += new EventHandler(action.ShowData);
            button2.Click += new EventHandler(action.Detail);
        }
    }
}

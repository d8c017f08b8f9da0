/*
 * Connects a detail statistics form to NBPHPtypeOrderDetailAction. InitializeAction stores dates,
 * selectors, drop-downs, a check box, a radio list and a grid of the project's own DressGrid type.
 * It then wires three change events, for the show-total check box, the phid drop-down and the
 * display-mode list, plus two generated buttons that run doStat and ShowBCtypeOrder.
 */
namespace CarpaClient.PH {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class NBPHPtypeOrderDetailForm : Form {
        
        internal DateEdit startdate;
        
        internal DateEdit enddate;
        
        internal DateEdit jhstartdate;
        
        internal DateEdit jhenddate;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit Branch2;
        
        internal XWSelectorEdit Branch;
        
        internal XWSelectorEdit sOParenttype;
        
        internal XWSelectorEdit sOChildtype;
        
        /// <summary>
        /// Toggling DressGridShowTotal calls DoDressGridShowTotal. This is the only check box in
        /// the form.
        /// </summary>
        internal CheckBox DressGridShowTotal;
        
        internal DropDownEdit Filter;
        
        /// <summary>
        /// phid is the one drop-down with a handler; Filter, Opid1 and Opid3 are only stored.
        /// </summary>
        internal DropDownEdit phid;
        
        internal DropDownEdit Opid1;
        
        internal DropDownEdit Opid3;
        
        internal RadioButtonList rblDisplayMode;
        
        /// <summary>
        /// grid is looked up with the fully qualified CarpaClient.Controls.DressGrid type, so the
        /// layout control must be of that type.
        /// </summary>
        internal global::CarpaClient.Controls.DressGrid grid;
        
        /// <summary>
        /// All lookups precede the cast to NBPHPtypeOrderDetailAction. A different Action type
        /// throws InvalidCastException before wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.jhstartdate = base.GetControl<DateEdit>("jhstartdate");
            this.jhenddate = base.GetControl<DateEdit>("jhenddate");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.Branch2 = base.GetControl<XWSelectorEdit>("Branch2");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            this.DressGridShowTotal = base.GetControl<CheckBox>("DressGridShowTotal");
            this.Filter = base.GetControl<DropDownEdit>("Filter");
            this.phid = base.GetControl<DropDownEdit>("phid");
            this.Opid1 = base.GetControl<DropDownEdit>("Opid1");
            this.Opid3 = base.GetControl<DropDownEdit>("Opid3");
            this.rblDisplayMode = base.GetControl<RadioButtonList>("rblDisplayMode");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<global::CarpaClient.Controls.DressGrid>("grid");
            Button __button2 = base.GetControl<Button>("__button2");
            NBPHPtypeOrderDetailAction action = ((NBPHPtypeOrderDetailAction)(this.Action));
            this.DressGridShowTotal.@Change += new System.EventHandler(action.DoDressGridShowTotal);
            this.phid.@Change += new System.EventHandler(action.doPHchange);
            this.rblDisplayMode.@Change += new System.EventHandler(action.DoChangeDisplayMode);
            __button1.@Click += new System.EventHandler(action.doStat);
            __button2.@Click += new System.EventHandler(action.ShowBCtypeOrder);
        }
    }
}

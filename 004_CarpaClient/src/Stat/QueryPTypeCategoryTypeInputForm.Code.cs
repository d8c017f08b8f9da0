/*
 * Sets up a query input form for a statistics report. InitializeAction collects hidden fields, a
 * scheme list with its buttons, two date editors, many selector edits, grouping panels and a check
 * box into fields. It then wires just three events to QueryPTypeCategoryTypeInputAction. The
 * bill-type selector sends both its button click and its selection to the action, and the OK
 * button sends doConfirm. Every other control gets no handler here, so its value is only reachable
 * through these internal fields.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Stat
{ 
    public class QueryPTypeCategoryTypeInputForm : Galbenia.Windows.Controls.Form
    {   
        /// <summary>
        /// These hidden fields are only stored, and nothing in this class reads or writes them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField bTypeLx;
        internal Galbenia.Windows.Controls.HiddenField flag;
        internal Galbenia.Windows.Controls.HiddenField inputType;
        internal Galbenia.Windows.Controls.Label lblReport;
        /// <summary>
        /// The scheme panel, its grid and the saveAsScheme, delectScheme, showScheme and
        /// defaultScheme buttons are fetched but never subscribed in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        /// <summary>
        /// The two date editors are stored as fields only, with no change handler attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit tstartData;
        internal Galbenia.Windows.Controls.DateEdit tendData;
        internal Galbenia.Windows.Controls.HPanel Hstype;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
        internal Galbenia.Windows.Controls.XWSelectorEdit statpc;
        internal Galbenia.Windows.Controls.HPanel btypeHPanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit dealbtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit etype;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktype;
        internal Galbenia.Windows.Controls.XWSelectorEdit dtype;
        /// <summary>
        /// sbillType is a plain SelectorEdit, unlike the XWSelectorEdit used for every other
        /// selector here. It is also the only selector whose events are wired.
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit sbillType;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.HPanel Hchkpf;
        internal Galbenia.Windows.Controls.CheckBox chkBoxpf;
        internal Galbenia.Windows.Controls.HPanel smpanel;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;
        protected override void InitializeAction()
        {
            this.bTypeLx = base.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
            this.flag = base.GetControl<Galbenia.Windows.Controls.HiddenField>("flag");
            this.inputType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("inputType");
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.tstartData = base.GetControl<Galbenia.Windows.Controls.DateEdit>("tstartData");
            this.tendData = base.GetControl<Galbenia.Windows.Controls.DateEdit>("tendData");
            this.Hstype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hstype");
            this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.ptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.statpc = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("statpc");
            this.btypeHPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("btypeHPanel");
            this.btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.dealbtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dealbtype");
            this.etype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
            this.ktype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktype");
            this.dtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtype");
            this.sbillType = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("sbillType");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.Hchkpf = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hchkpf");
            this.chkBoxpf = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chkBoxpf");
            this.smpanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("smpanel");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
        
            // The cast throws InvalidCastException if the form's Action is of another type. It
            // runs after every lookup, so the handlers below attach to controls that have already
            // been fetched.
            QueryPTypeCategoryTypeInputAction action = (QueryPTypeCategoryTypeInputAction)this.Action;
        
            // One selector gets two handlers. ButtonClick goes to doBillSelect, and
            // SelectorSelected, which carries SelectorSelectedEventArgs, goes to
            // doBillSelectSelected.
            this.sbillType.ButtonClick += new EventHandler(action.doBillSelect);
            this.sbillType.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doBillSelectSelected);
        
            // btnOk is the only button with a handler in this class.
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}

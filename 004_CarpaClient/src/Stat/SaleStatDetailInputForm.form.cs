/*
 * Binds the many named controls of a sales statistics input form into fields. These include a
 * report label, a scheme panel with its grid and buttons, a start and end date, a set of selectors
 * and a check box. Three events are wired to SaleStatDetailInputAction: the bill type selector's
 * ButtonClick goes to doBillSelect, its SelectorSelected to doBillSelectSelected, and btnOk's
 * Click to doConfirm. Every other control gets no handler in this method and is reached through
 * its internal field.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Stat
{
    public class SaleStatDetailInputForm : Form
    {
        internal Label lblReport;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit tstartData;
        internal DateEdit tendData;
        internal HPanel Hstype;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit ptypecategory;
        internal XWSelectorEdit ptype;
        internal DropDownEdit ptypeproperty;
        internal HPanel btypeHPanel;
        internal XWSelectorEdit btype;
        internal XWSelectorEdit dealbtype;
        internal XWSelectorEdit etype;
        internal XWSelectorEdit ktype;
        internal XWSelectorEdit dtype;
        /// <summary>
        /// sbillType is a SelectorEdit, not an XWSelectorEdit like its neighbours, and it is the
        /// one selector whose events this form subscribes.
        /// </summary>
        internal SelectorEdit sbillType;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal HPanel Hchkpf;
        internal CheckBox chkBoxpf;
        internal HPanel smpanel;
        internal Button defaultScheme;
        internal Button btnOk;
        protected override void InitializeAction()
        {
            // Each lookup goes by the control's name string, which here matches the field name.
            this.lblReport = GetControl<Label>("lblReport");
            this.schemePanel = GetControl<VPanel>("schemePanel");
            this.SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = GetControl<Button>("saveAsScheme");
            this.delectScheme = GetControl<Button>("delectScheme");
            this.showScheme = GetControl<SpeedButton>("showScheme");
            this.tstartData = GetControl<DateEdit>("tstartData");
            this.tendData = GetControl<DateEdit>("tendData");
            this.Hstype = GetControl<HPanel>("Hstype");
            this.stype = GetControl<XWSelectorEdit>("stype");
            this.ptypecategory = GetControl<XWSelectorEdit>("ptypecategory");
            this.ptype = GetControl<XWSelectorEdit>("ptype");
            this.ptypeproperty = GetControl<DropDownEdit>("ptypeproperty");
            this.btypeHPanel = GetControl<HPanel>("btypeHPanel");
            this.btype = GetControl<XWSelectorEdit>("btype");
            this.dealbtype = GetControl<XWSelectorEdit>("dealbtype");
            this.etype = GetControl<XWSelectorEdit>("etype");
            this.ktype = GetControl<XWSelectorEdit>("ktype");
            this.dtype = GetControl<XWSelectorEdit>("dtype");
            this.sbillType = GetControl<SelectorEdit>("sbillType");
            this.Explain = GetControl<XWSelectorEdit>("Explain");
            this.Comment = GetControl<XWSelectorEdit>("Comment");
            this.Hchkpf = GetControl<HPanel>("Hchkpf");
            this.chkBoxpf = GetControl<CheckBox>("chkBoxpf");
            this.smpanel = GetControl<HPanel>("smpanel");
            this.defaultScheme = GetControl<Button>("defaultScheme");
            this.btnOk = GetControl<Button>("btnOk");






            // Casting after all the lookups means sbillType and btnOk are assigned before the
            // subscriptions dereference them. An Action of another type makes the cast throw
            // InvalidCastException.
            SaleStatDetailInputAction theAction = (SaleStatDetailInputAction)this.Action;


            // Both sbillType events are needed: dropping either one leaves that step of choosing a
            // bill type without a handler.
            this.sbillType.ButtonClick += theAction.doBillSelect;
            this.sbillType.SelectorSelected += theAction.doBillSelectSelected;
            // The order of these three subscriptions does not matter, because each one targets a
            // different event.
            this.btnOk.Click += theAction.doConfirm;
        }
    }
}

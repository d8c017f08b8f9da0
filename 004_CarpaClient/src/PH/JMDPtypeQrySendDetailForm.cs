/*
 * Connects a query form's controls to a JMDPtypeQrySendDetailAction. InitializeAction fetches each
 * control by name into internal fields, then casts Action and subscribes three handlers. The check
 * box and the radio-button list send their Change events to the action, and the single button
 * sends its click to ShowData. The date, selector and drop-down controls get no handlers here and
 * are only stored.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using Carpa;

namespace CarpaClient.PH
{
    public class JMDPtypeQrySendDetailForm : Form
    {

        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sendBranch;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal CheckBox DressGridShowTotal;
        internal XWSelectorEdit sPtype;
        internal DropDownEdit drftState;
        /// <summary>
        /// cmbDisplayMode and rblDisplayMode are separate controls. Only rblDisplayMode's Change
        /// event is routed to DoChangeDisplayMode.
        /// </summary>
        internal DropDownEdit cmbDisplayMode;
        internal DropDownEdit Opid1;
        internal DropDownEdit Opid3;
        internal RadioButtonList rblDisplayMode;
        internal DressGrid grid;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate  = this.GetControl<DateEdit>("startdate");
            this.enddate  = this.GetControl<DateEdit>("enddate");
            this.sendBranch  = this.GetControl<XWSelectorEdit>("sendBranch");
            this.Branch  = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype  = this.GetControl<XWSelectorEdit>("sKtype");
            this.DressGridShowTotal  = this.GetControl<CheckBox>("DressGridShowTotal");
            this.sPtype  = this.GetControl<XWSelectorEdit>("sPtype");
            this.drftState  = this.GetControl<DropDownEdit>("drftState");
            this.cmbDisplayMode  = this.GetControl<DropDownEdit>("cmbDisplayMode");
            this.Opid1  = this.GetControl<DropDownEdit>("Opid1");
            this.Opid3  = this.GetControl<DropDownEdit>("Opid3");
            this.rblDisplayMode  = this.GetControl<RadioButtonList>("rblDisplayMode");
            // The button is kept only in a local, so its Click subscription is the form's sole
            // link to it.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Button>("__button1");
            this.grid  = this.GetControl<DressGrid>("grid");
            // This cast fails with InvalidCastException unless Action is a
            // JMDPtypeQrySendDetailAction.
            JMDPtypeQrySendDetailAction action = (JMDPtypeQrySendDetailAction) this.Action;
this.DressGridShowTotal.Change += new System.EventHandler(action.DoDressGridShowTotal);
this.rblDisplayMode.Change += new System.EventHandler(action.DoChangeDisplayMode);
button1.Click += new System.EventHandler(action.ShowData);
        }

    }
}

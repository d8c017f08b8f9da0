/*
 * Connects a query form to a UQueryRetailSaleAction. InitializeAction stores a panel, three check
 * boxes, a date range, five selector edits, a grid, two layer buttons and three other buttons in
 * internal fields, and keeps the first button in a local. It then subscribes four click handlers:
 * the first button to doStat, and btnLine, btnCSMx and btnMx to doShowLine, doCSMx and doShowMx.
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

namespace CarpaClient.SaleSystem
{
    public class UQueryRetailSaleForm : Form
    {

        internal HPanel BranchGroup;
        /// <summary>
        /// ifstop, ifxiaopiao and ifdraft get no Change handlers in this method.
        /// </summary>
        internal CheckBox ifstop;
        internal CheckBox ifxiaopiao;
        internal CheckBox ifdraft;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWGrid grid;
        /// <summary>
        /// btnPre and btnNext are XWPrevLayerButton and XWNextLayerButton controls. This method
        /// stores them but attaches no Click handler to either.
        /// </summary>
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnLine;
        internal Button btnCSMx;
        internal Button btnMx;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.BranchGroup  = this.GetControl<HPanel>("BranchGroup");
            this.ifstop  = this.GetControl<CheckBox>("ifstop");
            this.ifxiaopiao  = this.GetControl<CheckBox>("ifxiaopiao");
            this.ifdraft  = this.GetControl<CheckBox>("ifdraft");
            this.startdate  = this.GetControl<DateEdit>("startdate");
            this.enddate  = this.GetControl<DateEdit>("enddate");
            this.sPtype  = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype  = this.GetControl<XWSelectorEdit>("sBtype");
            this.sKtype  = this.GetControl<XWSelectorEdit>("sKtype");
            this.sOParenttype  = this.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype  = this.GetControl<XWSelectorEdit>("sOChildtype");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Button>("__button1");
            this.grid  = this.GetControl<XWGrid>("grid");
            this.btnPre  = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext  = this.GetControl<XWNextLayerButton>("btnNext");
            this.btnLine  = this.GetControl<Button>("btnLine");
            this.btnCSMx  = this.GetControl<Button>("btnCSMx");
            this.btnMx  = this.GetControl<Button>("btnMx");
            // This cast throws InvalidCastException unless Action is a UQueryRetailSaleAction.
            UQueryRetailSaleAction action = (UQueryRetailSaleAction) this.Action;
button1.Click += new System.EventHandler(action.doStat);
this.btnLine.Click += new System.EventHandler(action.doShowLine);
// Each of these three buttons goes to its own handler, and none shares a method with the first
// button.
this.btnCSMx.Click += new System.EventHandler(action.doCSMx);
this.btnMx.Click += new System.EventHandler(action.doShowMx);
        }

    }
}

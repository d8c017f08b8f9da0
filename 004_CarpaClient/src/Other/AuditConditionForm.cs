/*
 * Binds an audit condition dialog's check boxes, drop-downs, panels and number edits to fields. It
 * then routes three events to an AuditConditionAction: the form's Loaded event, a click on CkAll
 * and a click on a button held only in a local. No other control event is subscribed here, so the
 * remaining fields just expose their controls to code in this assembly.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class AuditConditionForm:Form
    {
        internal VPanel CkPanel;
        internal CheckBox CkAll;
        internal CheckBox CkCostPrice;
        internal HPanel PricePanel;
        internal CheckBox CkPrice;
        internal DropDownEdit drpDx;
        internal DropDownEdit drpPrice;
        internal HPanel TotalPanel;
        internal CheckBox CkTotal;
        internal NumberEdit total1;
        internal NumberEdit total2;
        internal HPanel QtyPanel;
        internal CheckBox CkQty;
        internal NumberEdit qty1;
        internal NumberEdit qty2;
        internal HPanel MlPanel;
        internal CheckBox CkMl;
        internal NumberEdit ml1;
        internal NumberEdit ml2;
        internal CheckBox CkXy;
        internal CheckBox CkYs;

        #region InitializeAction
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            CkPanel = this.GetControl<VPanel>("CkPanel");
            // CkAll is the only check box with a handler; DoAll runs on its click, and the other
            // check boxes are not subscribed here.
            CkAll = this.GetControl<CheckBox>("CkAll");
            CkCostPrice = this.GetControl<CheckBox>("CkCostPrice");
            PricePanel = this.GetControl<HPanel>("PricePanel");
            CkPrice = this.GetControl<CheckBox>("CkPrice");
            drpDx = this.GetControl<DropDownEdit>("drpDx");
            drpPrice = this.GetControl<DropDownEdit>("drpPrice");
            TotalPanel = this.GetControl<HPanel>("TotalPanel");
            CkTotal = this.GetControl<CheckBox>("CkTotal");
            total1 = this.GetControl<NumberEdit>("total1");
            total2 = this.GetControl<NumberEdit>("total2");
            QtyPanel = this.GetControl<HPanel>("QtyPanel");
            CkQty = this.GetControl<CheckBox>("CkQty");
            qty1 = this.GetControl<NumberEdit>("qty1");
            qty2 = this.GetControl<NumberEdit>("qty2");
            MlPanel = this.GetControl<HPanel>("MlPanel");
            CkMl = this.GetControl<CheckBox>("CkMl");
            ml1 = this.GetControl<NumberEdit>("ml1");
            ml2 = this.GetControl<NumberEdit>("ml2");
            CkXy = this.GetControl<CheckBox>("CkXy");
            CkYs = this.GetControl<CheckBox>("CkYs");
            // This button is kept in a local only to attach DoOK below.
            GraspButton __graspButton1 = this.GetControl<GraspButton>("__graspButton1");
            // If Action is not an AuditConditionAction, this cast throws and leaves every field
            // set but no event subscribed.
            AuditConditionAction act = (AuditConditionAction)this.Action;
            // Loaded is subscribed before the click handlers, but the order of subscription to
            // different events does not change when each one fires.
            this.Loaded += new System.EventHandler(act.DoLoaded);
            CkAll.Click += new System.EventHandler(act.DoAll);
            __graspButton1.Click += new System.EventHandler(act.DoOK);
        }
        #endregion
    }
}

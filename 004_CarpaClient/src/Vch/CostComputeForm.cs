/*
 * Binds a tabbed form to CostComputeAction: a PageControl with a Main tab, a name box, three date
 * editors, two selectors and a check box. Only the SType selector and an unnamed button are wired;
 * changing SType calls DoLoadPeriod and clicking the button calls OnCostCompute. The dates, PType
 * and chkComputePtype get no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
    public class CostComputeForm : Form
    {
        protected override void InitializeAction()
        {
            this.PageTab = (global::Galbenia.Windows.Controls.PageControl)base.GetControl("PageTab");
            this.Main = (global::Galbenia.Windows.Controls.TabPage)base.GetControl("Main");
            this.CostingName = (global::Galbenia.Windows.Controls.TextEdit)base.GetControl("CostingName");
            // startDate, beginDate and lastDate are three separate DateEdit controls, each looked
            // up by its own name string; swapping two names would still compile and bind the wrong
            // editor to the field.
            this.startDate = (global::Galbenia.Windows.Controls.DateEdit)base.GetControl("startDate");
            this.beginDate = (global::Galbenia.Windows.Controls.DateEdit)base.GetControl("beginDate");
            this.lastDate = (global::Galbenia.Windows.Controls.DateEdit)base.GetControl("lastDate");
            this.SType = (global::Galbenia.Windows.Controls.XWSelectorEdit)base.GetControl("SType");
            this.PType = (global::Galbenia.Windows.Controls.XWSelectorEdit)base.GetControl("PType");
            this.chkComputePtype = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("chkComputePtype");
            global::Galbenia.Windows.Controls.Button __button1 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button1");
            CostComputeAction action = ((CostComputeAction)(this.Action));
            // Only SType's Change is subscribed; PType, the other XWSelectorEdit, has no Change
            // handler in this method.
            this.SType.Change += new System.EventHandler(action.DoLoadPeriod);
            // The button stays a local, so the Click subscription to OnCostCompute is its only
            // link to the action.
            __button1.Click += new System.EventHandler(action.OnCostCompute);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.PageControl PageTab;

        internal global::Galbenia.Windows.Controls.TabPage Main;

        internal global::Galbenia.Windows.Controls.TextEdit CostingName;

        internal global::Galbenia.Windows.Controls.DateEdit startDate;

        internal global::Galbenia.Windows.Controls.DateEdit beginDate;

        internal global::Galbenia.Windows.Controls.DateEdit lastDate;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit SType;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit PType;

        internal global::Galbenia.Windows.Controls.CheckBox chkComputePtype;

        #endregion
    }
}

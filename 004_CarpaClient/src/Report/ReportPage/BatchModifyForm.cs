/*
 * Binds a batch-modify form. InitializeAction looks up a value panel, a ColumnName drop-down and a
 * set of text, number, selector and drop-down edits by name. It also looks up the cbWeight
 * checkbox, its cbWeightp block and the LabHint label. Only two events are wired: ColumnName's
 * Change goes to DoChange and the OK button's Click goes to DoOK. Both handlers belong to a
 * BatchModifyAction from the SelneFen.Report.ReportPage namespace, not from this form's own
 * namespace.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;
using Carpa;
using Galbenia.Windows.Controls.Primitives;
using SelneFen.Report.ReportPage;

namespace CarpaClient.Report.ReportPage
{
    public class BatchModifyForm : Form
    {
        /// <summary>
        /// Each looked-up control is exposed through an internal field to code in this assembly;
        /// all of them are null until InitializeAction runs.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel ValuePanel;
        internal Galbenia.Windows.Controls.DropDownEdit ColumnName;
        internal GraspControls.GraspTextEdit Standard;
        internal GraspControls.GraspTextEdit Model;
        internal GraspControls.GraspTextEdit Area;
        internal GraspControls.GraspNumberEdit Usefullifeday;
        internal GraspControls.GraspXWSelectorEdit ReplacePtype;
        internal GraspControls.GraspXWSelectorEdit PPtype;
        internal GraspControls.GraspTextEdit Comment;
        internal GraspControls.GraspXWSelectorEdit Handlers;
        internal GraspControls.GraspXWSelectorEdit AreaFullname;
        internal GraspControls.GraspNumberEdit SettlementDate;
        internal GraspControls.GraspNumberEdit BarterDate;
        internal GraspControls.GraspNumberEdit BarterRate;
        internal GraspControls.GraspDropDownEdit SuitPrice;
        internal Galbenia.Windows.Controls.VBlock cbWeightp;
        internal Galbenia.Windows.Controls.CheckBox cbWeight;
        internal Galbenia.Windows.Controls.Label LabHint;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // Each lookup depends on the name string matching the control exactly; the compiler
            // does not check these strings.
            this.ValuePanel = this.GetControl<VPanel>("ValuePanel");
            this.ColumnName = this.GetControl<DropDownEdit>("ColumnName");
            this.Standard = this.GetControl<GraspControls.GraspTextEdit>("Standard");
            this.Model = this.GetControl<GraspControls.GraspTextEdit>("Model");
            this.Area = this.GetControl<GraspControls.GraspTextEdit>("Area");
            this.Usefullifeday = this.GetControl<GraspControls.GraspNumberEdit>("Usefullifeday");
            this.ReplacePtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("ReplacePtype");
            this.PPtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("PPtype");
            this.Comment = this.GetControl<GraspControls.GraspTextEdit>("Comment");
            this.Handlers = this.GetControl<GraspControls.GraspXWSelectorEdit>("Handlers");
            this.AreaFullname = this.GetControl<GraspControls.GraspXWSelectorEdit>("AreaFullname");
            this.SettlementDate = this.GetControl<GraspControls.GraspNumberEdit>("SettlementDate");
            this.BarterDate = this.GetControl<GraspControls.GraspNumberEdit>("BarterDate");
            this.BarterRate = this.GetControl<GraspControls.GraspNumberEdit>("BarterRate");
            this.SuitPrice = this.GetControl<GraspControls.GraspDropDownEdit>("SuitPrice");
            this.cbWeightp = this.GetControl<Galbenia.Windows.Controls.VBlock>("cbWeightp");
            this.cbWeight = this.GetControl<Galbenia.Windows.Controls.CheckBox>("cbWeight");
            this.LabHint = this.GetControl<Galbenia.Windows.Controls.Label>("LabHint");
            // The OK button is held only in a local, so after its Click is attached the form keeps
            // no field for it.
            GraspControls.GraspOkButton okButton = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            // The global:: prefix resolves the action type from the root namespace, and the cast
            // throws if Action is some other type. The two subscriptions that follow cast
            // ColumnName to EditBase and okButton to ButtonBase, naming the types through which
            // Change and Click are attached.
            global::SelneFen.Report.ReportPage.BatchModifyAction __action = (global::SelneFen.Report.ReportPage.BatchModifyAction)this.Action;
            ((Galbenia.Windows.Controls.EditBase)(this.ColumnName)).Change += new System.EventHandler(__action.DoChange);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(okButton)).Click += new System.EventHandler(__action.DoOK);
        }
    }
}

/*
 * Gathers the filter controls of an invoice bill search form into typed internal fields and
 * connects its one button to InvoiceBillSearchAction.DoOK. The controls are text edits, a
 * drop-down, six selector edits, two date edits and a SaveData check box, each looked up by its
 * name string. Only the button gets a handler here. The internal fields let code in the same
 * assembly reach the entered number, types, summary, comment and date range.
 */
namespace CarpaClient.Bill.InvoiceBill
{
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System;
	using Galbenia.Windows.Controls;

    public class InvoiceBillSearchForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit Number;
        internal GraspControls.GraspDropDownEdit InvoiceType;
        internal GraspControls.GraspXWSelectorEdit Btype;
        internal GraspControls.GraspXWSelectorEdit Etype;
        internal GraspControls.GraspXWSelectorEdit Dtype;
        internal GraspControls.GraspXWSelectorEdit Ptype;
        internal GraspControls.GraspXWSelectorEdit Ktype;
        internal Galbenia.Windows.Controls.TextEdit Summary;
        internal GraspControls.GraspXWSelectorEdit Mtype;
        internal Galbenia.Windows.Controls.TextEdit Comment;
        internal GraspControls.GraspDateEdit BeginDate;
        internal GraspControls.GraspDateEdit EndDate;
        /// <summary>
        /// CheckBox is written in full because System.Windows.Controls, also imported, declares a
        /// CheckBox too, so the bare name would be ambiguous.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox SaveData;

        protected override void InitializeAction()
        {
            this.Number = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Number");
            this.InvoiceType = this.GetControl<GraspControls.GraspDropDownEdit>("InvoiceType");
            this.Btype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
            this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.Dtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Dtype");
            this.Ptype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ptype");
            this.Ktype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
            this.Summary = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Summary");
            this.Mtype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Mtype");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
            this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.SaveData = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
            // The button goes into a local rather than a field because it is needed only long
            // enough to attach DoOK.
            var graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            #region event
            // Handlers are attached only after every lookup above, so the button is already
            // fetched before it is subscribed to. The cast throws InvalidCastException if Action
            // is not an InvoiceBillSearchAction.
            var action = (InvoiceBillSearchAction)this.Action;
            graspButton1.Click += new EventHandler(action.DoOK);
            #endregion
        }
    }
}

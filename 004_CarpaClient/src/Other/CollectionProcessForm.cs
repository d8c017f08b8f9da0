/*
 * Fills a collection-process form with labels and text labels for a bill's details, a ProcessGrid
 * and a ProcessBill button. Each control is stored in an internal field. The button's click is
 * then sent to CollectionProcessAction.DoProcessBillClick.
 */
namespace CarpaClient.Other
{
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System;
	using Galbenia.Windows.Controls;
	using Label = Galbenia.Windows.Controls.Label;

    /// <summary>
    /// Unlike most buttons in these forms, ProcessBill is kept as a field, and the handler is
    /// attached through that field.
    /// </summary>
    public class CollectionProcessForm : Form
    {
        internal Galbenia.Windows.Controls.Label Header;
        internal Galbenia.Windows.Controls.Label Situation;
        internal Galbenia.Windows.Controls.Label BName;
        internal TextLabel BFullName;
        internal Galbenia.Windows.Controls.Label TotalMoney;
        internal Galbenia.Windows.Controls.Label BillDate;
        internal Galbenia.Windows.Controls.Label ClassName;
        internal Galbenia.Windows.Controls.Label Money;
        internal Galbenia.Windows.Controls.Label BillNumber;
        internal TextLabel Abstract;
        internal Galbenia.Windows.Controls.Label ProcessName;
        internal XWGrid ProcessGrid;
        internal GraspControls.GraspButton ProcessBill;

        protected override void InitializeAction()
        {
            // GetControl<Label> resolves to the Galbenia label through the alias at the top of the
            // namespace. System.Windows.Controls also declares a Label, so the bare name would
            // otherwise be ambiguous.
            this.Header = this.GetControl<Label>("Header");
            this.Situation = this.GetControl<Label>("Situation");
            this.BName = this.GetControl<Label>("BName");
            this.BFullName = this.GetControl<TextLabel>("BFullName");
            this.TotalMoney = this.GetControl<Label>("TotalMoney");
            this.BillDate = this.GetControl<Label>("BillDate");
            this.ClassName = this.GetControl<Label>("ClassName");
            this.Money = this.GetControl<Label>("Money");
            this.BillNumber = this.GetControl<Label>("BillNumber");
            this.Abstract = this.GetControl<TextLabel>("Abstract");
            this.ProcessName = this.GetControl<Label>("ProcessName");
            this.ProcessGrid = this.GetControl<XWGrid>("ProcessGrid");
            this.ProcessBill = this.GetControl<GraspControls.GraspButton>("ProcessBill");

            #region event
            var action = (CollectionProcessAction)this.Action;
            // ProcessBill is the only control given a handler; the grid and the labels get none in
            // this method.
            this.ProcessBill.Click += new EventHandler(action.DoProcessBillClick);
            #endregion
                    }
    }
}

/*
 * Binds a small message form. InitializeAction looks up a page control, five labels and an OK
 * button by name, then routes the button's Click to AcMonthEndAction.DoOK.
 */
namespace CarpaClient.Report.ReportPage
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    using System;
    using System.Windows;

    public class AcMonthEndForm : Form
    {
        internal PageControl PageControl;
        internal Label Message;
        internal Label times1;
        internal Label lable1;
        internal Label Message2;
        internal Label times2;
        internal GraspButton OkBut;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.PageControl = base.GetControl<PageControl>("PageControl");
            this.Message = base.GetControl<Label>("Message");
            this.times1 = base.GetControl<Label>("times1");
            this.lable1 = base.GetControl<Label>("lable1");
            this.Message2 = base.GetControl<Label>("Message2");
            this.times2 = base.GetControl<Label>("times2");
            this.OkBut = base.GetControl<GraspButton>("OkBut");
            // The explicit cast throws if Action is not an AcMonthEndAction. The subscription must
            // follow the lookups because it reads OkBut.
            AcMonthEndAction action = (AcMonthEndAction) base.Action;
            this.OkBut.Click += new EventHandler(action.DoOK);
        }
    }
}

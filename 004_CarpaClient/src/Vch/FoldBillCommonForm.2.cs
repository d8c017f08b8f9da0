/*
 * Binds the form's title label, radio list, two grids and buttons to fields and sends their events
 * to FoldBillCommonAction. The search button is kept only as the local searchBtn, found under the
 * name __graspButton1.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Vch
{
    public class FoldBillCommonForm : Form
    {
        internal Label MarkTitle;
        /// <summary>
        /// rgpDraft and MarkTitle are only looked up; none of their events are wired here.
        /// </summary>
        internal RadioButtonList rgpDraft;
        internal GraspGrid GridBill;
        internal GraspGrid GridDetails;
        internal GraspButton QRCodeScan;
        internal GraspButton BtnOK;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            MarkTitle = base.GetControl<Galbenia.Windows.Controls.Label>("MarkTitle");
            rgpDraft = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rgpDraft");
            GridBill = base.GetControl<GraspControls.GraspGrid>("GridBill");
            GridDetails = base.GetControl<GraspControls.GraspGrid>("GridDetails");
            GraspButton searchBtn = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            QRCodeScan = base.GetControl<GraspControls.GraspButton>("QRCodeScan");
            BtnOK = base.GetControl<GraspControls.GraspButton>("BtnOK");
            FoldBillCommonAction actionCasted = ((FoldBillCommonAction)(this.Action));
            this.Loaded += new System.EventHandler(actionCasted.FormLoaded);
            this.Loading += new System.EventHandler(actionCasted.FormLoading);
            // DoRowClick is tied to SelectionChanged, not to a click, so it runs whenever the bill
            // grid's selection moves, whatever moves it.
            GridBill.SelectionChanged += new System.EventHandler(actionCasted.DoRowClick);
            GridBill.RowDoubleClick += new System.EventHandler(actionCasted.DoRowDoubleClick);
            // RowEnterPress passes CancelEventArgs on both grids, so DoBillEnterPress and
            // DoDetailsEnterPress can set Cancel for the grid to read.
            GridBill.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(actionCasted.DoBillEnterPress);
            GridDetails.RowDoubleClick += new System.EventHandler(actionCasted.DoDetailsDoubleClick);
            GridDetails.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(actionCasted.DoDetailsEnterPress);
            searchBtn.Click += new System.EventHandler(actionCasted.DoSearch);
            QRCodeScan.Click += new System.EventHandler(actionCasted.DoScan);
            BtnOK.Click += new System.EventHandler(actionCasted.DoOK);
        }
    }
}

namespace CarpaClient.Vch
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class FoldBillProdTaskForm : Galbenia.Windows.Controls.Form
{
    public FoldBillProdTaskForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.Label MarkTitle;
    internal GraspControls.GraspGrid GridBill;
    internal GraspControls.GraspGrid GridDetails;
    internal GraspControls.GraspButton AllSelect;
    internal GraspControls.GraspButton CancelSelect;
    internal GraspControls.GraspButton QRCodeScan;
    internal GraspControls.GraspButton BtnOK;
    protected override void InitializeAction()
    {
        this.MarkTitle = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("MarkTitle")));
        this.GridBill = ((GraspControls.GraspGrid)(this.GetControl<GraspControls.GraspGrid>("GridBill")));
        this.GridDetails = ((GraspControls.GraspGrid)(this.GetControl<GraspControls.GraspGrid>("GridDetails")));
        GraspControls.GraspButton __graspButton1 = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("__graspButton1")));
        this.AllSelect = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("AllSelect")));
        this.CancelSelect = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("CancelSelect")));
        this.QRCodeScan = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("QRCodeScan")));
        this.BtnOK = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("BtnOK")));
        FoldBillProdTaskAction __卍卍action = ((FoldBillProdTaskAction)(this.Action));
        this.Loading += new System.EventHandler(__卍卍action.FormLoading);
        this.GridBill.SelectionChanged += new System.EventHandler(__卍卍action.DoRowClick);
        this.GridBill.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__卍卍action.DoBillEnterPress);
        this.GridBill.RowDoubleClick += new System.EventHandler(__卍卍action.DoRowDoubleClick);
        this.GridDetails.RowDoubleClick += new System.EventHandler(__卍卍action.DoDetailsDoubleClick);
        this.GridDetails.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__卍卍action.DoDetailsEnterPress);
        __graspButton1.Click += new System.EventHandler(__卍卍action.DoSearch);
        this.AllSelect.Click += new System.EventHandler(__卍卍action.DoAllSelect);
        this.CancelSelect.Click += new System.EventHandler(__卍卍action.DoCancelSelect);
        this.QRCodeScan.Click += new System.EventHandler(__卍卍action.DoScan);
        this.BtnOK.Click += new System.EventHandler(__卍卍action.DoOK);
    }
}
}

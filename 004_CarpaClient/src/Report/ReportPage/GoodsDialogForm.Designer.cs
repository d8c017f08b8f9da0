namespace CarpaClient.Report.ReportPage
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class GoodsDialogForm : Galbenia.Windows.Controls.Form
{
    public GoodsDialogForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.TextEdit Pfullname;
    internal Galbenia.Windows.Controls.TextEdit UserCode;
    internal GraspControls.GraspButton Confirm;
    protected override void InitializeAction()
    {
        this.Pfullname = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("Pfullname")));
        this.UserCode = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("UserCode")));
        this.Confirm = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("Confirm")));
        GoodsDialogAction __卍卍action = ((GoodsDialogAction)(this.Action));
        this.Confirm.Click += new System.EventHandler(__卍卍action.DoConfirm);
    }
}
}

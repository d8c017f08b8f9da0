namespace CarpaClient.Report.ReportPage
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class FixedWorkLoadQryForm : Galbenia.Windows.Controls.Form
{
    public FixedWorkLoadQryForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.DropDownEdit sYear;
    internal Galbenia.Windows.Controls.DropDownEdit sMonth;
    internal Galbenia.Windows.Controls.DropDownEdit eYear;
    internal Galbenia.Windows.Controls.DropDownEdit eMonth;
    internal GraspControls.GraspXWSelectorEdit FixedAssets;
    internal GraspControls.GraspButton SaveBtn;
    protected override void InitializeAction()
    {
        this.sYear = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sYear")));
        this.sMonth = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sMonth")));
        this.eYear = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("eYear")));
        this.eMonth = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("eMonth")));
        this.FixedAssets = ((GraspControls.GraspXWSelectorEdit)(this.GetControl<GraspControls.GraspXWSelectorEdit>("FixedAssets")));
        this.SaveBtn = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("SaveBtn")));
        FixedWorkLoadQryAction __卍卍action = ((FixedWorkLoadQryAction)(this.Action));
        this.SaveBtn.Click += new System.EventHandler(__卍卍action.DoOKClick);
    }
}
}

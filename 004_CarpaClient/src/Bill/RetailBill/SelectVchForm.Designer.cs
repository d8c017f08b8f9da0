namespace CarpaClient.Bill.RetailBill
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class SelectVchForm : Galbenia.Windows.Controls.Form
{
    public SelectVchForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.XWGrid Grid;
    internal Galbenia.Windows.Controls.XWGrid Grid2;
    internal Galbenia.Windows.Controls.HPanel panel1;
    internal GraspControls.GraspButton Select;
    internal Galbenia.Windows.Controls.HPanel panel2;
    internal GraspControls.GraspCancelButton BtnBack;
    protected override void InitializeAction()
    {
        this.Grid = ((Galbenia.Windows.Controls.XWGrid)(this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid")));
        this.Grid2 = ((Galbenia.Windows.Controls.XWGrid)(this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid2")));
        this.panel1 = ((Galbenia.Windows.Controls.HPanel)(this.GetControl<Galbenia.Windows.Controls.HPanel>("panel1")));
        this.Select = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("Select")));
        this.panel2 = ((Galbenia.Windows.Controls.HPanel)(this.GetControl<Galbenia.Windows.Controls.HPanel>("panel2")));
        GraspControls.GraspButton __graspButton1 = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("__graspButton1")));
        GraspControls.GraspButton __graspButton2 = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("__graspButton2")));
        GraspControls.GraspButton __graspButton3 = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("__graspButton3")));
        this.BtnBack = ((GraspControls.GraspCancelButton)(this.GetControl<GraspControls.GraspCancelButton>("BtnBack")));
        SelectVchAction __卍卍action = ((SelectVchAction)(this.Action));
        this.Loading += new System.EventHandler(__卍卍action.FormLoading);
        this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__卍卍action.DoClosing);
        this.Grid.RowDoubleClick += new System.EventHandler(__卍卍action.DoSelect);
        this.Grid2.RowDoubleClick += new System.EventHandler(__卍卍action.DoSelected);
        this.Select.Click += new System.EventHandler(__卍卍action.DoSelect);
        __graspButton1.Click += new System.EventHandler(__卍卍action.DoAll);
        __graspButton2.Click += new System.EventHandler(__卍卍action.DoNotAll);
        __graspButton3.Click += new System.EventHandler(__卍卍action.DoOk);
    }
}
}

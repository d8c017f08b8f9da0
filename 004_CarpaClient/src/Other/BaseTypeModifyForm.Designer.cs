namespace CarpaClient.Other
{
using Carpa;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class BaseTypeModifyForm : Galbenia.Windows.Controls.Form
{
    public BaseTypeModifyForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.Label title;
    internal GraspControls.GraspTextEdit ModifyText;
    protected override void InitializeAction()
    {
        this.title = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("title")));
        this.ModifyText = ((GraspControls.GraspTextEdit)(this.GetControl<GraspControls.GraspTextEdit>("ModifyText")));
        GraspControls.GraspButton __graspButton1 = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("__graspButton1")));
        BaseTypeModifyAction __卍卍action = ((BaseTypeModifyAction)(this.Action));
        __graspButton1.Click += new System.EventHandler(__卍卍action.DoOK);
    }
}
}

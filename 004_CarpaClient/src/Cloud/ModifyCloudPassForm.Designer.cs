namespace CarpaClient.Cloud
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class ModifyCloudPassForm : Galbenia.Windows.Controls.Form
{
    public ModifyCloudPassForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.Label ID;
    internal Galbenia.Windows.Controls.Label iisname;
    internal Galbenia.Windows.Controls.TextEdit PassWord;
    internal GraspControls.GraspButton OK;
    internal GraspControls.GraspCancelButton Cancel;
    protected override void InitializeAction()
    {
        this.ID = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("ID")));
        this.iisname = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("iisname")));
        this.PassWord = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("PassWord")));
        this.OK = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("OK")));
        this.Cancel = ((GraspControls.GraspCancelButton)(this.GetControl<GraspControls.GraspCancelButton>("Cancel")));
        ModifyCloudPassAction __卍卍action = ((ModifyCloudPassAction)(this.Action));
        this.OK.Click += new System.EventHandler(__卍卍action.DoOk);
    }
}
}

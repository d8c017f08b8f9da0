namespace CarpaClient.Other
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class FrmSendsmsForm : Galbenia.Windows.Controls.Form
{
    public FrmSendsmsForm() : base()
    {
    }

    internal GraspControls.GraspNumberEdit Num;
    internal GraspControls.GraspButton DW;
    internal GraspControls.GraspButton ZY;
    internal Galbenia.Windows.Controls.XWGrid Grid;
    internal Galbenia.Windows.Controls.MemoEdit Comment;
    internal GraspControls.GraspButton UseSet;
    internal GraspControls.GraspButton Del;
    internal GraspControls.GraspButton Send;
    protected override void InitializeAction()
    {
        this.Num = ((GraspControls.GraspNumberEdit)(this.GetControl<GraspControls.GraspNumberEdit>("Num")));
        this.DW = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("DW")));
        this.ZY = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("ZY")));
        this.Grid = ((Galbenia.Windows.Controls.XWGrid)(this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid")));
        this.Comment = ((Galbenia.Windows.Controls.MemoEdit)(this.GetControl<Galbenia.Windows.Controls.MemoEdit>("Comment")));
        this.UseSet = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("UseSet")));
        this.Del = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("Del")));
        this.Send = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("Send")));
        FrmSendsmsAction __卍卍action = ((FrmSendsmsAction)(this.Action));
        this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__卍卍action.DoFormClosing);
        this.DW.Click += new System.EventHandler(__卍卍action.DoDWClick);
        this.ZY.Click += new System.EventHandler(__卍卍action.DoZYClick);
        UseSet.Click += new System.EventHandler(__卍卍action.DoUseSetClick);
        this.Del.Click += new System.EventHandler(__卍卍action.DoDelClick);
        this.Send.Click += new System.EventHandler(__卍卍action.DoSendClick);
    }
}
}

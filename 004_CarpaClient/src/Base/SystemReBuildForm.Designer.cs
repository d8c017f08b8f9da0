namespace CarpaClient.Base
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class SystemReBuildForm : Galbenia.Windows.Controls.Form
{
    public SystemReBuildForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.Image img1;
    internal Galbenia.Windows.Controls.Label lb1;
    internal Galbenia.Windows.Controls.Label lb2;
    internal Galbenia.Windows.Controls.Label lb3;
    internal Galbenia.Windows.Controls.Label lb4;
    internal Galbenia.Windows.Controls.Label lb5;
    internal Galbenia.Windows.Controls.CheckBox Begin_Box;
    internal Galbenia.Windows.Controls.CheckBox Draft_Box;
    internal Galbenia.Windows.Controls.DropDownEdit OrderBill_Box;
    internal Galbenia.Windows.Controls.DropDownEdit PromoBill_Box;
    internal Galbenia.Windows.Controls.DropDownEdit AQPriceBill_Box;
    internal Galbenia.Windows.Controls.DropDownEdit ApplyGoods_Box;
    internal GraspControls.GraspButton SysOk;
    internal GraspControls.GraspCancelButton SysCancel;
    protected override void InitializeAction()
    {
        this.img1 = ((Galbenia.Windows.Controls.Image)(this.GetControl<Galbenia.Windows.Controls.Image>("img1")));
        this.lb1 = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("lb1")));
        this.lb2 = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("lb2")));
        this.lb3 = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("lb3")));
        this.lb4 = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("lb4")));
        this.lb5 = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("lb5")));
        this.Begin_Box = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("Begin_Box")));
        this.Draft_Box = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("Draft_Box")));
        this.OrderBill_Box = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OrderBill_Box")));
        this.PromoBill_Box = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PromoBill_Box")));
        this.AQPriceBill_Box = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("AQPriceBill_Box")));
        this.ApplyGoods_Box = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ApplyGoods_Box")));
        this.SysOk = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("SysOk")));
        this.SysCancel = ((GraspControls.GraspCancelButton)(this.GetControl<GraspControls.GraspCancelButton>("SysCancel")));
        SystemReBuildAction __卍卍action = ((SystemReBuildAction)(this.Action));
        this.SysOk.Click += new System.EventHandler(__卍卍action.OnSysOK);
    }
}
}

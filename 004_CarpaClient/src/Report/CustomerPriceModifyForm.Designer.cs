namespace CarpaClient.Report
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class CustomerPriceModifyForm : Galbenia.Windows.Controls.Form
{
    public CustomerPriceModifyForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.NumberEdit Costprice;
    internal Galbenia.Windows.Controls.NumberEdit Saleprice;
    internal Galbenia.Windows.Controls.NumberEdit Buydiscount;
    internal Galbenia.Windows.Controls.NumberEdit Salediscount;
    internal GraspControls.GraspButton Confirm;
    protected override void InitializeAction()
    {
        this.Costprice = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Costprice")));
        this.Saleprice = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Saleprice")));
        this.Buydiscount = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Buydiscount")));
        this.Salediscount = ((Galbenia.Windows.Controls.NumberEdit)(this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Salediscount")));
        this.Confirm = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("Confirm")));
        Hotkey __hotkey1 = ((Hotkey)(this.GetControl<Hotkey>("__hotkey1")));
        Hotkey __hotkey2 = ((Hotkey)(this.GetControl<Hotkey>("__hotkey2")));
        CustomerPriceModifyAction __卍卍action = ((CustomerPriceModifyAction)(this.Action));
        this.Confirm.Click += new System.EventHandler(__卍卍action.DoConfirm);
        __hotkey1.Execute += new System.EventHandler(__卍卍action.DoConfirm);
        __hotkey2.Execute += new System.EventHandler(__卍卍action.DoAltC);
    }
}
}

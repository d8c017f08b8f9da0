using SelneFen.Common;
namespace CarpaClient.Common
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class frmQueryTermForm : Galbenia.Windows.Controls.Form
{
    public frmQueryTermForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.VPanel BaseTypePanel;
    internal GraspControls.GraspXWSelectorEdit Vtype;
    internal GraspControls.GraspXWSelectorEdit Ptype;
    internal GraspControls.GraspXWSelectorEdit Btype;
    internal GraspControls.GraspXWSelectorEdit Etype;
    internal GraspControls.GraspXWSelectorEdit Ktype;
    internal GraspControls.GraspXWSelectorEdit Ktype2;
    internal GraspControls.GraspXWSelectorEdit Atype;
    internal GraspControls.GraspXWSelectorEdit Rtype;
    internal Galbenia.Windows.Controls.TextEdit Batch;
    internal GraspControls.GraspDateEdit BeginDate;
    internal GraspControls.GraspDateEdit EndDate;
    internal Galbenia.Windows.Controls.CheckBox SaveData;
    internal Galbenia.Windows.Controls.VPanel DataPanel;
    internal Galbenia.Windows.Controls.VPanel ChoseBuyBill;
    internal Galbenia.Windows.Controls.CheckBox BillBuy;
    internal Galbenia.Windows.Controls.CheckBox BillBuySale;
    internal Galbenia.Windows.Controls.CheckBox BillBuySwitch;
    internal Galbenia.Windows.Controls.CheckBox BillBorrowBuy;
    internal Galbenia.Windows.Controls.CheckBox BillEntrustedBuy;
    internal Galbenia.Windows.Controls.VPanel ChoseSaleBill;
    internal Galbenia.Windows.Controls.CheckBox BillSale;
    internal Galbenia.Windows.Controls.CheckBox BillSaleSale;
    internal Galbenia.Windows.Controls.CheckBox BillSaleSwitch;
    internal Galbenia.Windows.Controls.CheckBox BillBorrowSale;
    internal Galbenia.Windows.Controls.CheckBox BillEntrustedSale;
    protected override void InitializeAction()
    {
        this.BaseTypePanel = ((Galbenia.Windows.Controls.VPanel)(this.GetControl<Galbenia.Windows.Controls.VPanel>("BaseTypePanel")));
        this.Vtype = ((GraspControls.GraspXWSelectorEdit)(this.GetControl<GraspControls.GraspXWSelectorEdit>("Vtype")));
        this.Ptype = ((GraspControls.GraspXWSelectorEdit)(this.GetControl<GraspControls.GraspXWSelectorEdit>("Ptype")));
        this.Btype = ((GraspControls.GraspXWSelectorEdit)(this.GetControl<GraspControls.GraspXWSelectorEdit>("Btype")));
        this.Etype = ((GraspControls.GraspXWSelectorEdit)(this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype")));
        this.Ktype = ((GraspControls.GraspXWSelectorEdit)(this.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype")));
        this.Ktype2 = ((GraspControls.GraspXWSelectorEdit)(this.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype2")));
        this.Atype = ((GraspControls.GraspXWSelectorEdit)(this.GetControl<GraspControls.GraspXWSelectorEdit>("Atype")));
        this.Rtype = ((GraspControls.GraspXWSelectorEdit)(this.GetControl<GraspControls.GraspXWSelectorEdit>("Rtype")));
        this.Batch = ((Galbenia.Windows.Controls.TextEdit)(this.GetControl<Galbenia.Windows.Controls.TextEdit>("Batch")));
        this.BeginDate = ((GraspControls.GraspDateEdit)(this.GetControl<GraspControls.GraspDateEdit>("BeginDate")));
        this.EndDate = ((GraspControls.GraspDateEdit)(this.GetControl<GraspControls.GraspDateEdit>("EndDate")));
        this.SaveData = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData")));
        this.DataPanel = ((Galbenia.Windows.Controls.VPanel)(this.GetControl<Galbenia.Windows.Controls.VPanel>("DataPanel")));
        this.ChoseBuyBill = ((Galbenia.Windows.Controls.VPanel)(this.GetControl<Galbenia.Windows.Controls.VPanel>("ChoseBuyBill")));
        this.BillBuy = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuy")));
        this.BillBuySale = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuySale")));
        this.BillBuySwitch = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuySwitch")));
        this.BillBorrowBuy = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBorrowBuy")));
        this.BillEntrustedBuy = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillEntrustedBuy")));
        this.ChoseSaleBill = ((Galbenia.Windows.Controls.VPanel)(this.GetControl<Galbenia.Windows.Controls.VPanel>("ChoseSaleBill")));
        this.BillSale = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSale")));
        this.BillSaleSale = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSaleSale")));
        this.BillSaleSwitch = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSaleSwitch")));
        this.BillBorrowSale = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBorrowSale")));
        this.BillEntrustedSale = ((Galbenia.Windows.Controls.CheckBox)(this.GetControl<Galbenia.Windows.Controls.CheckBox>("BillEntrustedSale")));
        GraspControls.GraspOkButton __graspOkButton1 = ((GraspControls.GraspOkButton)(this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1")));
        frmQueryTermAction __卍卍action = ((frmQueryTermAction)(this.Action));
        __graspOkButton1.Click += new System.EventHandler(__卍卍action.DoOK);
    }
}
}

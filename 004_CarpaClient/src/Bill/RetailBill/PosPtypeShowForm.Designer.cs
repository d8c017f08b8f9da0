namespace CarpaClient.Bill.RetailBill
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class PosPtypeShowForm : Galbenia.Windows.Controls.Form
{
    public PosPtypeShowForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.XWGrid grid;
    internal Galbenia.Windows.Controls.Label AddTotal;
    internal GraspControls.GraspButton BtnOk;
    internal GraspControls.GraspCancelButton CloseBtn;
    protected override void InitializeAction()
    {
        this.grid = ((Galbenia.Windows.Controls.XWGrid)(this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid")));
        MultiSelectColumn __卍grid卍multiSelectColumn1 = ((MultiSelectColumn)(this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1")));
        this.AddTotal = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("AddTotal")));
        this.BtnOk = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("BtnOk")));
        this.CloseBtn = ((GraspControls.GraspCancelButton)(this.GetControl<GraspControls.GraspCancelButton>("CloseBtn")));
        PosPtypeShowAction __卍卍action = ((PosPtypeShowAction)(this.Action));
        this.Loading += new System.EventHandler(__卍卍action.FormLoading);
        this.grid.RowDoubleClick += new System.EventHandler(__卍卍action.DoDoubleClick);
        this.grid.PopopMenuLoaded += new System.EventHandler<Galbenia.Windows.Controls.XWGridPopopMenuEventArgs>(__卍卍action.DoPopopMenuLoaded);
        __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__卍卍action.DoMultChange);
        this.BtnOk.Click += new System.EventHandler(__卍卍action.DoOK);
    }
}
}

namespace CarpaClient.Other
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class BillPtypeUnitForm : Galbenia.Windows.Controls.Form
{
    public BillPtypeUnitForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.XWGrid Grid;
    internal GraspControls.GraspButton OK;
    protected override void InitializeAction()
    {
        this.Grid = ((Galbenia.Windows.Controls.XWGrid)(this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid")));
        this.OK = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("OK")));
        BillPtypeUnitAction __卍卍action = ((BillPtypeUnitAction)(this.Action));
        this.Grid.RowDoubleClick += new System.EventHandler(__卍卍action.doGirdDoubleClick);
        this.Grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__卍卍action.doGirdDoubleClick);
        this.Grid.AfterDataBind += new System.EventHandler(__卍卍action.DoAfterDataBind);
        this.OK.Click += new System.EventHandler(__卍卍action.doGirdDoubleClick);
    }
}
}

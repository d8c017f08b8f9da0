namespace CarpaClient.Report
{
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient;
using System.Windows.Browser;
using System;
using System.Windows;
using System.Windows.Controls;

public class JMDApplyGoodsForm : Galbenia.Windows.Controls.Form
{
    public JMDApplyGoodsForm() : base()
    {
    }

    internal Galbenia.Windows.Controls.HiddenField limit;
    internal Galbenia.Windows.Controls.HiddenField limittype;
    internal Galbenia.Windows.Controls.VBlock FormPanle;
    internal Galbenia.Windows.Controls.Label PageTitle;
    internal Galbenia.Windows.Controls.HPanel SecongRight;
    internal Galbenia.Windows.Controls.DropDownEdit AuditState;
    internal Galbenia.Windows.Controls.DropDownEdit Filter;
    internal GraspControls.GraspGrid BillGrid;
    internal GraspControls.GraspGrid GoodsGrid;
    internal Galbenia.Windows.Controls.VBlock AuditPanel;
    internal Galbenia.Windows.Controls.TextLabel AuditOne;
    internal Galbenia.Windows.Controls.TextLabel AuditThree;
    internal Galbenia.Windows.Controls.TextLabel AuditFive;
    internal Galbenia.Windows.Controls.TextLabel AuditTwo;
    internal Galbenia.Windows.Controls.TextLabel AuditFour;
    internal Galbenia.Windows.Controls.HPanel BottomLeft;
    internal GraspControls.GraspButton bQuery;
    internal GraspControls.GraspButton bAdd;
    internal GraspControls.GraspButton bModify;
    internal GraspControls.GraspButton bDelete;
    internal GraspControls.GraspButton bComplete;
    internal GraspControls.GraspButton bBuild;
    internal GraspControls.GraspButton bAudit;
    internal GraspControls.GraspButton bBillView;
    internal Galbenia.Windows.Controls.HPanel BottomRightLeft;
    internal GraspControls.GraspButton Help;
    internal GraspControls.GraspXWPrintButton Print;
    internal Galbenia.Windows.Controls.ReportAction PrintReport;
    internal GraspControls.GraspCancelButton Close;
    internal Galbenia.Windows.Controls.HPanel BottomRightRight;
    protected override void InitializeAction()
    {
        this.limit = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit")));
        this.limittype = ((Galbenia.Windows.Controls.HiddenField)(this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype")));
        Hotkey __hotkey1 = ((Hotkey)(this.GetControl<Hotkey>("__hotkey1")));
        this.FormPanle = ((Galbenia.Windows.Controls.VBlock)(this.GetControl<Galbenia.Windows.Controls.VBlock>("FormPanle")));
        this.PageTitle = ((Galbenia.Windows.Controls.Label)(this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle")));
        this.SecongRight = ((Galbenia.Windows.Controls.HPanel)(this.GetControl<Galbenia.Windows.Controls.HPanel>("SecongRight")));
        this.AuditState = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("AuditState")));
        this.Filter = ((Galbenia.Windows.Controls.DropDownEdit)(this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter")));
        this.BillGrid = ((GraspControls.GraspGrid)(this.GetControl<GraspControls.GraspGrid>("BillGrid")));
        this.GoodsGrid = ((GraspControls.GraspGrid)(this.GetControl<GraspControls.GraspGrid>("GoodsGrid")));
        this.AuditPanel = ((Galbenia.Windows.Controls.VBlock)(this.GetControl<Galbenia.Windows.Controls.VBlock>("AuditPanel")));
        this.AuditOne = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("AuditOne")));
        this.AuditThree = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("AuditThree")));
        this.AuditFive = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("AuditFive")));
        this.AuditTwo = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("AuditTwo")));
        this.AuditFour = ((Galbenia.Windows.Controls.TextLabel)(this.GetControl<Galbenia.Windows.Controls.TextLabel>("AuditFour")));
        this.BottomLeft = ((Galbenia.Windows.Controls.HPanel)(this.GetControl<Galbenia.Windows.Controls.HPanel>("BottomLeft")));
        this.bQuery = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("bQuery")));
        this.bAdd = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("bAdd")));
        this.bModify = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("bModify")));
        this.bDelete = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("bDelete")));
        this.bComplete = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("bComplete")));
        this.bBuild = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("bBuild")));
        this.bAudit = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("bAudit")));
        this.bBillView = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("bBillView")));
        this.BottomRightLeft = ((Galbenia.Windows.Controls.HPanel)(this.GetControl<Galbenia.Windows.Controls.HPanel>("BottomRightLeft")));
        this.Help = ((GraspControls.GraspButton)(this.GetControl<GraspControls.GraspButton>("Help")));
        this.Print = ((GraspControls.GraspXWPrintButton)(this.GetControl<GraspControls.GraspXWPrintButton>("Print")));
        this.PrintReport = ((Galbenia.Windows.Controls.ReportAction)(this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport")));
        this.Close = ((GraspControls.GraspCancelButton)(this.GetControl<GraspControls.GraspCancelButton>("Close")));
        this.BottomRightRight = ((Galbenia.Windows.Controls.HPanel)(this.GetControl<Galbenia.Windows.Controls.HPanel>("BottomRightRight")));
        JMDApplyGoodsAction __卍卍action = ((JMDApplyGoodsAction)(this.Action));
        this.Loading += new System.EventHandler(__卍卍action.DoLoading);
        this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__卍卍action.DoFormClosing);
        this.Loaded += new System.EventHandler(__卍卍action.DoLoaded);
        __hotkey1.Execute += new System.EventHandler(__卍卍action.DoF5);
        this.AuditState.Change += new System.EventHandler(__卍卍action.DoFilterChange);
        this.Filter.Change += new System.EventHandler(__卍卍action.DoFilterChange);
        this.BillGrid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__卍卍action.DoBillGridRowRendering);
        this.GoodsGrid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__卍卍action.DoGoodsGridRowRendering);
        this.bQuery.Click += new System.EventHandler(__卍卍action.DoQuery);
        this.bAdd.Click += new System.EventHandler(__卍卍action.DoAdd);
        this.bModify.Click += new System.EventHandler(__卍卍action.DoModify);
        this.bDelete.Click += new System.EventHandler(__卍卍action.DoDelete);
        this.bComplete.Click += new System.EventHandler(__卍卍action.DoComplete);
        this.bBuild.Click += new System.EventHandler(__卍卍action.DoBuild);
        this.bAudit.Click += new System.EventHandler(__卍卍action.DoAudit);
        this.bBillView.Click += new System.EventHandler(__卍卍action.DoBillView);
        this.Help.Click += new System.EventHandler(__卍卍action.DoHelp);
    }
}
}

namespace CarpaClient.Report {
    using System;
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    
    public partial class GroupPtypeListForm : Form {
        
        /// <summary>
        /// 控件 limit
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField limit;
        
        /// <summary>
        /// 控件 limittype
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField limittype;
        
        /// <summary>
        /// 控件 FormPanle
        /// </summary>
        internal Galbenia.Windows.Controls.VBlock FormPanle;
        
        /// <summary>
        /// 控件 PageTitle
        /// </summary>
        internal Galbenia.Windows.Controls.Label PageTitle;
        
        /// <summary>
        /// 控件 LabName
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel LabName;
        
        /// <summary>
        /// 控件 LabValue
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel LabValue;
        
        /// <summary>
        /// 控件 SecongRight
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel SecongRight;
        
        /// <summary>
        /// 控件 BillGrid
        /// </summary>
        internal GraspGrid BillGrid;
        
        /// <summary>
        /// 控件 GoodsGrid
        /// </summary>
        internal GraspGrid GoodsGrid;
        
        /// <summary>
        /// 控件 AuditPanel
        /// </summary>
        internal Galbenia.Windows.Controls.VBlock AuditPanel;
        
        /// <summary>
        /// 控件 BottomLeft
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel BottomLeft;
        
        /// <summary>
        /// 控件 bAdd
        /// </summary>
        internal GraspButton bAdd;
        
        /// <summary>
        /// 控件 bModify
        /// </summary>
        internal GraspButton bModify;
        
        /// <summary>
        /// 控件 bDelete
        /// </summary>
        internal GraspButton bDelete;
        
        /// <summary>
        /// 控件 bStop
        /// </summary>
        internal GraspButton bStop;
        
        /// <summary>
        /// 控件 bQuery
        /// </summary>
        internal GraspButton bQuery;
        
        /// <summary>
        /// 控件 BottomRightLeft
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel BottomRightLeft;
        
        /// <summary>
        /// 控件 Help
        /// </summary>
        internal GraspButton Help;
        
        /// <summary>
        /// 控件 Print
        /// </summary>
        internal GraspXWPrintButton Print;
        
        /// <summary>
        /// 控件 PrintReport
        /// </summary>
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        
        /// <summary>
        /// 控件 Close
        /// </summary>
        internal GraspCancelButton Close;
        
        /// <summary>
        /// 控件 BottomRightRight
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel BottomRightRight;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.FormPanle = this.GetControl<Galbenia.Windows.Controls.VBlock>("FormPanle");
            this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.LabName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("LabName");
            this.LabValue = this.GetControl<Galbenia.Windows.Controls.TextLabel>("LabValue");
            this.SecongRight = this.GetControl<Galbenia.Windows.Controls.HPanel>("SecongRight");
            this.BillGrid = this.GetControl<GraspControls.GraspGrid>("BillGrid");
            this.GoodsGrid = this.GetControl<GraspControls.GraspGrid>("GoodsGrid");
            this.AuditPanel = this.GetControl<Galbenia.Windows.Controls.VBlock>("AuditPanel");
            this.BottomLeft = this.GetControl<Galbenia.Windows.Controls.HPanel>("BottomLeft");
            this.bAdd = this.GetControl<GraspControls.GraspButton>("bAdd");
            this.bModify = this.GetControl<GraspControls.GraspButton>("bModify");
            this.bDelete = this.GetControl<GraspControls.GraspButton>("bDelete");
            this.bStop = this.GetControl<GraspControls.GraspButton>("bStop");
            this.bQuery = this.GetControl<GraspControls.GraspButton>("bQuery");
            this.BottomRightLeft = this.GetControl<Galbenia.Windows.Controls.HPanel>("BottomRightLeft");
            this.Help = this.GetControl<GraspControls.GraspButton>("Help");
            this.Print = this.GetControl<GraspControls.GraspXWPrintButton>("Print");
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            this.BottomRightRight = this.GetControl<Galbenia.Windows.Controls.HPanel>("BottomRightRight");
            var action = (GroupPtypeListAction)this.Action;
            this.Loading+= new EventHandler(action.DoLoading);
            this.Closing+= new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormClosing);
			__hotkey1.Execute+= new EventHandler(action.DoF5);
			this.BillGrid.RowRendering+= new EventHandler<DataGridRowRenderingEventArgs>(action.DoBillGridRowRendering);
			this.GoodsGrid.RowRendering+= new EventHandler<DataGridRowRenderingEventArgs>(action.DoBillGridRowRendering);
			this.bAdd.Click+= new EventHandler(action.DoAdd);
			this.bModify.Click+= new EventHandler(action.DoModify);
			this.bDelete.Click+= new EventHandler(action.DoDelete);
			this.bStop.Click+= new EventHandler(action.DoStop);
			this.bQuery.Click+= new EventHandler(action.DoQuery);
			this.Help.Click+= new EventHandler(action.DoHelp);
        }
    }
}

namespace CarpaClient.Service {
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using CarpaClient.Service;
    using Galbenia.Windows.Controls;
    
    
    public class DataTransfer_YhForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField dbName;
        
        internal Galbenia.Windows.Controls.XWGrid gridSource;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton sourcePre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton sourceNext;
        
        internal Galbenia.Windows.Controls.XWGrid gridTarget;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton targetPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton targetNext;
        
        internal Galbenia.Windows.Controls.RadioButtonList option;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.dbName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("dbName");
            this.gridSource = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridSource");
            Galbenia.Windows.Controls.MultiSelectColumn 卍gridSource卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridSource卍multiSelectColumn1");
            this.sourcePre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("sourcePre");
            this.sourceNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("sourceNext");
            this.gridTarget = this.GetControl<Galbenia.Windows.Controls.XWGrid>("gridTarget");
            this.targetPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPre");
            this.targetNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNext");
            Galbenia.Windows.Controls.Button 卍BillApproveBase卍button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button 卍SubjectTreeRootParentInput卍okButton1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.option = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("option");
            CarpaClient.Service.DataTransfer_YhAction action = ((CarpaClient.Service.DataTransfer_YhAction)(this.Action));
           
            this.gridSource.SelectionChanged += new System.EventHandler(action.doSelectSource);
            this.gridSource.AfterDataBind += new System.EventHandler(action.bindAfterSource);
            this.gridSource.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.doLayerChage);
            this.gridSource.LayerChange += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangeEventArgs>(action.doLayerChange);
            this.gridSource.RowDoubleClick += new System.EventHandler(action.doDoubleSource);
            this.gridSource.BeforeDataBind += new System.EventHandler(action.bindHistoryData);
            this.gridSource.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);            
            卍gridSource卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);

            this.gridTarget.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            this.gridTarget.SelectionChanged += new System.EventHandler( action.doSelectTarget);

            卍BillApproveBase卍button1.Click += new System.EventHandler(action.doSpecialInfo);
            卍SubjectTreeRootParentInput卍okButton1.Click += new System.EventHandler(action.doTransfer);
		}
	}
}

using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.OtherInOutBill
{
    // <summary>
    // 其它出入库单类型一览
    // </summary>
    public class OtherOperationSortListForm : Form
    {
        #region AUTO GENERATED CODE. DO NOT EDIT OR REMOVE THIS COMMENT!
    
        // field declaration
        internal Galbenia.Windows.Controls.Label typename;
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btndelete;
        internal Galbenia.Windows.Controls.Button btnAdd;
        internal Galbenia.Windows.Controls.Button btnEdi;
        internal Galbenia.Windows.Controls.HSpacer HSpacerAdd;

        // initialize UI
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
        
            this.typename = GetControl<Galbenia.Windows.Controls.Label>("typename");
            this.filter = GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btndelete = GetControl<Galbenia.Windows.Controls.Button>("btndelete");
            this.btnAdd = GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnEdi = GetControl<Galbenia.Windows.Controls.Button>("btnEdi");
            this.HSpacerAdd = GetControl<Galbenia.Windows.Controls.HSpacer>("HSpacerAdd");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
    
            // cast action
            OtherOperationSortListAction realAction = (OtherOperationSortListAction) this.Action;
            
            // attach events
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(realAction.doSerch);
            button1.Click += new System.EventHandler(realAction.doSerch);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(realAction.doBtnSelectClick);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(realAction.doRending);
            this.btndelete.Click += new System.EventHandler(realAction.dodelete);
            this.btnAdd.Click += new System.EventHandler(realAction.doAdd);
            this.btnEdi.Click += new System.EventHandler(realAction.doEdi);
            button2.Click += new System.EventHandler(realAction.doBtnSelectClick);
        }
        #endregion
    }

}

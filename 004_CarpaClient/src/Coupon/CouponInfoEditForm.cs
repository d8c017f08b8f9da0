/*
 * Looks up the controls of a coupon editing form from its XML layout and wires their events to a
 * CouponInfoEditAction. They include a page control and a base-information panel of text, radio,
 * drop-down, number and date editors. There are also three groups, each made of a TabPage, an
 * RFGrid with a multi-select column, and three buttons. InitializeAction resolves everything by
 * name, including grid columns kept only as locals. It then casts the form's Action and subscribes
 * handlers, many of which are shared by all three grids.
 */
namespace CarpaClient.Coupon {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    
    
    /// <summary>
    /// 优惠券输入窗体
    /// </summary>
    public class CouponInfoEditForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.PageControl pageControl;
        
        internal Galbenia.Windows.Controls.VPanel BaseInfoPanel;
        
        internal Galbenia.Windows.Controls.TextEdit usercode;
        
        internal Galbenia.Windows.Controls.TextEdit fullname;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        /// <summary>
        /// styperad1 and styperad2 are separate RadioButton fields with separate Click handlers, so
        /// each option calls its own action method.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton styperad1;
        
        internal Galbenia.Windows.Controls.RadioButton styperad2;
        
        internal Galbenia.Windows.Controls.HPanel suitableptype;
        
        /// <summary>
        /// The ptyperad pair follows the same pattern: the first button goes to doSelectPTypeAll
        /// and the second to doSelectPTypeDep.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton ptyperad1;
        
        internal Galbenia.Windows.Controls.RadioButton ptyperad2;
        
        /// <summary>
        /// qlx, mz, sxfs, sxfsdrop and sxks are drop-down editors, but only qlx, sxfs and sxks get
        /// Change handlers in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit qlx;
        
        internal Galbenia.Windows.Controls.DropDownEdit mz;
        
        internal Galbenia.Windows.Controls.NumberEdit mzje;
        
        internal Galbenia.Windows.Controls.DropDownEdit sxfs;
        
        internal Galbenia.Windows.Controls.Label sxfsLabel;
        
        internal Galbenia.Windows.Controls.DropDownEdit sxfsdrop;
        
        internal Galbenia.Windows.Controls.NumberEdit mlhje;
        
        internal Galbenia.Windows.Controls.Label djqhbq;
        
        /// <summary>
        /// Every change to discount's value passes through doValidDiscount, whereas mzje, mlhje and
        /// sxqx are number editors that get no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit discount;
        
        internal Galbenia.Windows.Controls.DateEdit sxsj;
        
        internal Galbenia.Windows.Controls.DropDownEdit sxks;
        
        internal Galbenia.Windows.Controls.DateEdit sxksdate;
        
        internal Galbenia.Windows.Controls.NumberEdit sxqx;
        
        /// <summary>
        /// Unlike the styperad and ptyperad pairs, the three sxqxrad buttons get no Click handler
        /// in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton sxqxrad1;
        
        internal Galbenia.Windows.Controls.RadioButton sxqxrad2;
        
        internal Galbenia.Windows.Controls.RadioButton sxqxrad3;

        internal Galbenia.Windows.Controls.VPanel zkqPanel;

        internal Galbenia.Windows.Controls.CheckBox cxcl;

        internal Galbenia.Windows.Controls.CheckBox hyjf;
        
        internal Galbenia.Windows.Controls.TabPage stypeTab;
        
        /// <summary>
        /// gridSt, gridSp and gridExp are RFGrid controls from the CarpaClient.Controls namespace,
        /// while the form's other controls come from the Galbenia library.
        /// </summary>
        internal CarpaClient.Controls.RFGrid gridSt;
        
        /// <summary>
        /// All three button trios call the same doAllCheck, doAllUnCheck and batchDel methods, so
        /// those handlers get only the sender to tell which trio was clicked.
        /// </summary>
        internal Galbenia.Windows.Controls.Button doAllCheckS;
        
        internal Galbenia.Windows.Controls.Button doAllUnCheckS;
        
        internal Galbenia.Windows.Controls.Button batchDelS;
        
        internal Galbenia.Windows.Controls.TabPage ptypeTab;
        
        internal CarpaClient.Controls.RFGrid gridSp;
        
        internal Galbenia.Windows.Controls.Button doAllCheckSp;
        
        internal Galbenia.Windows.Controls.Button doAllUnCheckSp;
        
        internal Galbenia.Windows.Controls.Button batchDelSp;

        internal Galbenia.Windows.Controls.TabPage exchangePtypeTab;

        internal CarpaClient.Controls.RFGrid gridExp;

        internal Galbenia.Windows.Controls.Button doAllCheckP;

        internal Galbenia.Windows.Controls.Button doAllUnCheckP;

        internal Galbenia.Windows.Controls.Button batchDelP;

        internal Galbenia.Windows.Controls.Button doOk;

        /// <summary>
        /// Marked as non-user code, so a debugger steps over this wiring by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        // 从 XML 中初始化布局。
        protected override void InitializeAction() {
            this.pageControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
            this.BaseInfoPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("BaseInfoPanel");
            this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.styperad1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("styperad1");
            this.styperad2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("styperad2");
            this.suitableptype = this.GetControl<Galbenia.Windows.Controls.HPanel>("suitableptype");
            this.ptyperad1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("ptyperad1");
            this.ptyperad2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("ptyperad2");
            this.qlx = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("qlx");
            this.mz = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("mz");
            this.mzje = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("mzje");
            this.sxfs = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sxfs");
            this.sxfsLabel = this.GetControl<Galbenia.Windows.Controls.Label>("sxfsLabel");
            this.sxfsdrop = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sxfsdrop");
            this.mlhje = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("mlhje");
            this.djqhbq = this.GetControl<Galbenia.Windows.Controls.Label>("djqhbq");
            this.discount = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("discount");
            this.sxsj = this.GetControl<Galbenia.Windows.Controls.DateEdit>("sxsj");
            this.sxks = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("sxks");
            this.sxksdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("sxksdate");
            this.sxqx = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("sxqx");
            this.sxqxrad1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("sxqxrad1");
            this.sxqxrad2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("sxqxrad2");
            this.sxqxrad3 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("sxqxrad3");
            this.zkqPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("zkqPanel");
            this.cxcl = this.GetControl<Galbenia.Windows.Controls.CheckBox>("cxcl");
            this.hyjf = this.GetControl<Galbenia.Windows.Controls.CheckBox>("hyjf");
            this.stypeTab = this.GetControl<Galbenia.Windows.Controls.TabPage>("stypeTab");
            this.gridSt = this.GetControl<CarpaClient.Controls.RFGrid>("gridSt");
            // Column keys join the grid name and the column name between 卍 marks. That is how the
            // same column name, multiSelectColumn1, resolves to a different column in each of the
            // three grids. The column is held only in a local and is used only for its Change
            // subscription below.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridSt卍multiSelectColumn1");
            this.doAllCheckS = this.GetControl<Galbenia.Windows.Controls.Button>("doAllCheckS");
            this.doAllUnCheckS = this.GetControl<Galbenia.Windows.Controls.Button>("doAllUnCheckS");
            this.batchDelS = this.GetControl<Galbenia.Windows.Controls.Button>("batchDelS");
            this.ptypeTab = this.GetControl<Galbenia.Windows.Controls.TabPage>("ptypeTab");
            this.gridSp = this.GetControl<CarpaClient.Controls.RFGrid>("gridSp");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn2 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridSp卍multiSelectColumn1");
            this.doAllCheckSp = this.GetControl<Galbenia.Windows.Controls.Button>("doAllCheckSp");
            this.doAllUnCheckSp = this.GetControl<Galbenia.Windows.Controls.Button>("doAllUnCheckSp");
            this.batchDelSp = this.GetControl<Galbenia.Windows.Controls.Button>("batchDelSp");
            this.exchangePtypeTab = this.GetControl<Galbenia.Windows.Controls.TabPage>("exchangePtypeTab");
            this.gridExp = this.GetControl<CarpaClient.Controls.RFGrid>("gridExp");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn3 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍gridExp卍multiSelectColumn1");
            // Only gridExp has number columns. Their Change events go to three distinct handlers,
            // while EnterPress from all three goes to doEnterPress.
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍gridExp卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍gridExp卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍gridExp卍xWNumberColumn3");
            this.doAllCheckP = this.GetControl<Galbenia.Windows.Controls.Button>("doAllCheckP");
            this.doAllUnCheckP = this.GetControl<Galbenia.Windows.Controls.Button>("doAllUnCheckP");
            this.batchDelP = this.GetControl<Galbenia.Windows.Controls.Button>("batchDelP");
            this.doOk = this.GetControl<Galbenia.Windows.Controls.Button>("doOk");
            // The form's Action must be a CouponInfoEditAction, or the cast throws
            // InvalidCastException before any subscription is made.
            CouponInfoEditAction action = ((CouponInfoEditAction)(this.Action));
            // doFormLoaded is attached here, so it runs only for Loaded events raised after this
            // method. Because += appends, a second run of InitializeAction would also call it
            // twice.
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            // Subscriptions for the base-information editors come first, followed by one block per
            // grid in the order the grids were looked up.
            this.styperad1.Click += new System.EventHandler(action.doSelectSTypeAll);
            this.styperad2.Click += new System.EventHandler(action.doSelectSTypeDep);
            this.ptyperad1.Click += new System.EventHandler(action.doSelectPTypeAll);
            this.ptyperad2.Click += new System.EventHandler(action.doSelectPTypeDep);
            this.qlx.Change += new System.EventHandler(action.doQlxChange);
            this.sxfs.Change += new System.EventHandler(action.doSxfsChange);
            this.discount.Change += new System.EventHandler(action.doValidDiscount);
            this.sxks.Change += new System.EventHandler(action.doSxKsChange);
            // doNewRecord and doSelectionBeforeChanged are attached to all three grids, so any
            // per-grid behaviour inside them has to come from the sender argument.
            this.gridSt.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.gridSt.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            // RowRendering is wired for gridSt and gridSp only; gridExp gets CellBeginEdit
            // instead, which the other two grids lack.
            this.gridSt.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            // The single IsCheck method serves all three multi-select columns and receives
            // ColumnChangeEventArgs from whichever column changed.
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.IsCheck);
            this.doAllCheckS.Click += new System.EventHandler(action.doAllCheck);
            this.doAllUnCheckS.Click += new System.EventHandler(action.doAllUnCheck);
            this.batchDelS.Click += new System.EventHandler(action.batchDel);
            this.gridSp.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.gridSp.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.gridSp.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            multiSelectColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.IsCheck);
            this.doAllCheckSp.Click += new System.EventHandler(action.doAllCheck);
            this.doAllUnCheckSp.Click += new System.EventHandler(action.doAllUnCheck);
            this.batchDelSp.Click += new System.EventHandler(action.batchDel);
            this.gridExp.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.gridExp.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            // onCellBeginEdit receives DataGridCellBeginEditEventArgs and is attached only to
            // gridExp, so edits starting in the other two grids do not reach it.
            this.gridExp.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.onCellBeginEdit);
            multiSelectColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.IsCheck);
            // Each number column reports value changes to its own method, but all three share
            // doEnterPress for the Enter key.
            xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            xWNumberColumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.NumberColumnEnterPressEventArgs>(action.doEnterPress);
            xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCurmSalePriceChange);
            xWNumberColumn2.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.NumberColumnEnterPressEventArgs>(action.doEnterPress);
            xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNSaleTotalChange);
            xWNumberColumn3.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.NumberColumnEnterPressEventArgs>(action.doEnterPress);
            this.doAllCheckP.Click += new System.EventHandler(action.doAllCheck);
            this.doAllUnCheckP.Click += new System.EventHandler(action.doAllUnCheck);
            this.batchDelP.Click += new System.EventHandler(action.batchDel);
            // The field doOk is the button, and the action method it is wired to happens to have
            // the same name, doOk.
            this.doOk.Click += new System.EventHandler(action.doOk);
        }
    }
}

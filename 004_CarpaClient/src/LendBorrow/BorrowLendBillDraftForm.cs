/*
 * Binds a generated draft-bill list window to BorrowLendBillDraftAction. InitializeAction looks up
 * each control by name, keeps the ones other code may need as internal fields, and sends each
 * control event to a method on the action. The form holds no logic of its own: the select-all,
 * query, copy, modify, delete and batch-pass work all runs in the action when the user triggers
 * the matching control. The lookups must come before the subscriptions, because each += reads a
 * control that was fetched above.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.LendBorrow
{
    /// <summary>
    ///根据FormSchemaTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class BorrowLendBillDraftForm: Form 
	{

		/// <summary>
		/// 控件：复选框            
		/// </summary>
        internal CheckBox selall;
        /// <summary>
        /// 控件：表格            
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        /// <summary>
        /// 控件：打印按钮            
        /// </summary>
        internal XWPrintButton btnPrint;
        /// <summary>
        /// 控件：横向间隔            
        /// </summary>
        internal HSpacer printPannel;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button btnedit;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button btnBatchDelete;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button btnBatchPass;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // Controls are fetched by a string name. The field name and the string are separate,
            // so renaming one does not rename the other.
            selall = GetControl<CheckBox>("selall");
            grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
            // The multi-select column and the five numbered buttons are kept only in locals. They
            // are needed here just to attach handlers, and no field exposes them afterwards.
            MultiSelectColumn __卍grid卍multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button __button1 = GetControl<Button>("__button1");
            Button __button2 = GetControl<Button>("__button2");
            Button __button3 = GetControl<Button>("__button3");
            Button __button4 = GetControl<Button>("__button4");
            Button __button5 = GetControl<Button>("__button5");
            btnedit = GetControl<Button>("btnedit");
            btnBatchDelete = GetControl<Button>("btnBatchDelete");
            btnBatchPass = GetControl<Button>("btnBatchPass");
            // The explicit cast fixes which action type this form pairs with. If Action holds any
            // other type, the cast throws InvalidCastException before any handler is attached.
            BorrowLendBillDraftAction act = (BorrowLendBillDraftAction)Action;

            // Each delegate is bound to this act instance. If Action is replaced later, these
            // controls still call the old instance.
            selall.Change += new System.EventHandler(act.doSelAll);
            // doShowBill is reached two ways, by double-clicking a grid row and by clicking
            // __button3, so any change to it affects both.
            grid.RowDoubleClick += new System.EventHandler(act.doShowBill);
            // BeforeDataBind and AfterDataBind fall on either side of a grid bind, so the action
            // can run code before and after it.
            grid.BeforeDataBind += new System.EventHandler(act.doBindHistoryData);
            grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            grid.AfterDataBind += new System.EventHandler(act.doAfterDataBind);
            // The checkbox column's Change event carries ColumnChangeEventArgs, unlike the plain
            // EventHandler used by selall. For that reason doChange and doSelAll need different
            // signatures.
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(act.doChange);
            __button1.Click += new System.EventHandler(act.doGridPagerRefresh);
            __button2.Click += new System.EventHandler(act.doQuery);
            __button3.Click += new System.EventHandler(act.doShowBill);
            __button4.Click += new System.EventHandler(act.doCopy);
            __button5.Click += new System.EventHandler(act.doCopyOtherBill);
            // These three named buttons are kept as fields, unlike __button1 to __button5, so
            // other code in the same assembly can reach them.
            btnedit.Click += new System.EventHandler(act.doModify);
            btnBatchDelete.Click += new System.EventHandler(act.doDelete);
            btnBatchPass.Click += new System.EventHandler(act.doBatchPass);
        }
        /// <summary>
        /// BorrowLendBillDraft的构造函数
        /// 创建BorrowLendBillDraftForm对象
        /// </summary>
        public BorrowLendBillDraftForm()
        {
        }
	}
}

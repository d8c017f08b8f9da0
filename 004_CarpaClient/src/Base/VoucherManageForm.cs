/*
 * Sets up a voucher style management list. It has a grid, a print button, a report action, a
 * spacer and buttons for add, edit, delete and default. Grid double-clicks and row rendering go to
 * VoucherManageAction, as does each button's click.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
namespace CarpaClient.Base
{
    /// <summary>
    /// 单据样式管理-表单视图
    /// </summary>
    public class VoucherManageForm : Form
    {
    	internal Galbenia.Windows.Controls.XWGrid grid;
    	internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
    	internal Galbenia.Windows.Controls.ReportAction VoucherManage;
    	internal Galbenia.Windows.Controls.HSpacer printPannel;
    	internal Galbenia.Windows.Controls.Button btnAddNew;
    	internal Galbenia.Windows.Controls.Button btnEdit;
    	internal Galbenia.Windows.Controls.Button btnDelete;
    	
    	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction()
    	{
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            VoucherManage = base.GetControl<Galbenia.Windows.Controls.ReportAction>("VoucherManage");
            printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            btnAddNew = base.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            
            // The default button has no field. Its click runs doDefault.
            Galbenia.Windows.Controls.Button ____button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            VoucherManageAction action = ((VoucherManageAction)(this.Action));
            grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            // Drawing a row raises RowRendering, and doRending receives
            // DataGridRowRenderingEventArgs for it. Any per-row display change comes from that
            // method.
            grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            btnAddNew.Click += new System.EventHandler(action.doAdd);
            btnEdit.Click += new System.EventHandler(action.doEdit);
            btnDelete.Click += new System.EventHandler(action.doDelete);
            ____button1.Click += new System.EventHandler(action.doDefault);
        }
    }
}

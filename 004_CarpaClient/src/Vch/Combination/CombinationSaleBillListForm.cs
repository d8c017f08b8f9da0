/*
 * Wires a list form built around an RFGrid to a CombinationSaleBillListAction. InitializeAction
 * fetches each named control by name, including a hidden field, a print button and a ReportAction.
 * It then attaches the form's Loading event, four grid events and eight button clicks to methods
 * of the action. Every handler subscribed here is an action method, so behaviour changes belong in
 * the action rather than in this class.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Controls;

namespace CarpaClient.Vch.Combination
{
    /// <summary>
    /// CombinationSaleBillListForm 窗口。
    /// </summary>
    public class CombinationSaleBillListForm : Form
    {
        #region IDE Generated Controls (自动产生的控件。请勿删除该:IDE Generated Controls区块中的代码)
        #region Private Variables
		internal HiddenField type;
		internal Label lblReport;
		internal RFGrid grid;
		internal XWPrintButton btnPrint;
		/// <summary>
		/// tReport is fetched through GetControl like the visual controls, so the object registered
		/// under "tReport" must be castable to ReportAction or the cast throws.
		/// </summary>
		internal ReportAction tReport;
		internal HSpacer printPannel;
		internal Button btnConfig;
		internal Button btnDel;
		internal Button btnStop;
		internal Button btnFreeStop;
		internal Button btnStopDetails;
		internal Button btnEdit;
		internal Button btnLock;
		internal Button btnEditcomment;
        #endregion

        #region User Defined Methods (请勿修改方法名)
		/// 这是由 IDE 自动生成的方法。
		/// 请勿修改该方法的名称。否则， Visual Studio 将无法正常工作。
		/// 若要访问设计器生成的控件，请将控件的 Modifiers 属性更改为 Protected。
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
			type = (HiddenField)GetControl("type");
			lblReport = (Label)GetControl("lblReport");
			grid = (RFGrid)GetControl("grid");
			btnPrint = (XWPrintButton)GetControl("btnPrint");
			tReport = (ReportAction)GetControl("tReport");
			// printPannel is cast to HSpacer, and nothing in this method subscribes to its events.
			printPannel = (HSpacer)GetControl("printPannel");
			btnConfig = (Button)GetControl("btnConfig");
			btnDel = (Button)GetControl("btnDel");
			btnStop = (Button)GetControl("btnStop");
			btnFreeStop = (Button)GetControl("btnFreeStop");
			btnStopDetails = (Button)GetControl("btnStopDetails");
			btnEdit = (Button)GetControl("btnEdit");
			btnLock = (Button)GetControl("btnLock");
			btnEditcomment = (Button)GetControl("btnEditcomment");
			CombinationSaleBillListAction action = (CombinationSaleBillListAction)Action;
			// This form subscribes to Loading, whereas TransferCostInputForm uses Loaded, so a
			// handler moved between the two forms would attach to a different event.
			this.Loading += new System.EventHandler(action.doFormLoading);
			grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
			grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
			grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			// A row double-click goes to doShowBill, which takes plain EventArgs, unlike the two
			// row and cell events above that use typed argument classes.
			grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			// Handler names do not always match button names, for example btnConfig goes to
			// doInput, so look up behaviour in the action by handler name.
			btnConfig.Click += new System.EventHandler(action.doInput);
			btnDel.Click += new System.EventHandler(action.doDel);
			btnStop.Click += new System.EventHandler(action.doStop);
			btnFreeStop.Click += new System.EventHandler(action.doFreeStop);
			btnStopDetails.Click += new System.EventHandler(action.doStopDetails);
			btnEdit.Click += new System.EventHandler(action.doEdit);
			btnLock.Click += new System.EventHandler(action.doLock);
			btnEditcomment.Click += new System.EventHandler(action.doEditcomment);            
		}
        #endregion
        #endregion

        public CombinationSaleBillListForm()
            : base()
        {
        }
    }
}

/*
 * Holds two form classes that bind named controls to their actions. FactStockDefaultBillDetailForm
 * wires a bill list: a select-all check box, an RFGrid with a multi-select column and nine
 * buttons, fifteen subscriptions in all, including the form's own Loading event.
 * PosAllotApplyQueryConditionForm fetches twelve condition and scheme controls into fields but
 * attaches only one handler, doConfirm on an unnamed button. In both classes the controls are
 * fetched first and the action is cast afterwards, so a mismatched control or action type throws
 * before anything is subscribed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Binds a grid-based bill list to FactStockDefaultBillDetailAction; the two hidden fields
    /// xgtrcg and myid are fetched into fields but get no handler here.
    /// </summary>
    public class FactStockDefaultBillDetailForm : Form
    {
        protected override void InitializeAction()
        {
            this.xgtrcg = (global::Galbenia.Windows.Controls.HiddenField)base.GetControl("xgtrcg");
            this.myid = (global::Galbenia.Windows.Controls.HiddenField)base.GetControl("myid");
            this.selall = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("selall");
            // grid is typed as RFGrid from CarpaClient.Controls rather than XWGrid, so the control
            // under that name must be an RFGrid or derive from it, otherwise the cast throws.
            this.grid = (global::CarpaClient.Controls.RFGrid)base.GetControl("grid");
            global::Galbenia.Windows.Controls.MultiSelectColumn 卍grid卍multiSelectColumn1 = (global::Galbenia.Windows.Controls.MultiSelectColumn)base.GetControl("__卍grid卍multiSelectColumn1");
            this.printPannel = (global::Galbenia.Windows.Controls.HSpacer)base.GetControl("printPannel");
            // Six buttons are known only by the generated names __button1 to __button6 and held in
            // locals, so the class keeps no reference to them once this method returns.
            global::Galbenia.Windows.Controls.Button __button1 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button1");
            global::Galbenia.Windows.Controls.Button __button2 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button2");
            global::Galbenia.Windows.Controls.Button __button3 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button3");
            global::Galbenia.Windows.Controls.Button __button4 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button4");
            global::Galbenia.Windows.Controls.Button __button5 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button5");
            this.btnCopyBill = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnCopyBill");
            global::Galbenia.Windows.Controls.Button __button6 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button6");
            this.btnPass = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnPass");
            this.btnDelBill = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnDelBill");
            FactStockDefaultBillDetailAction action = ((FactStockDefaultBillDetailAction)(this.Action));
            // The form's own Loading event goes to doFormLoading; it is the only form-level
            // subscription in this class.
            this.Loading += new System.EventHandler(action.doFormLoading);
            this.selall.Change += new System.EventHandler(action.doSelAll);
            // doBillDouble is attached twice, to RowDoubleClick and to __button6's Click, so a row
            // double-click and that button run the same code; both events use the plain
            // EventHandler signature.
            this.grid.RowDoubleClick += new System.EventHandler(action.doBillDouble);
            this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            // The multi-select column's Change carries ColumnChangeEventArgs, unlike selall's
            // plain EventHandler Change, so the two selection paths reach different handlers,
            // doChange and doSelAll.
            卍grid卍multiSelectColumn1.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            __button1.Click += new System.EventHandler(action.doInput);
            __button2.Click += new System.EventHandler(action.doSort);
            __button3.Click += new System.EventHandler(action.doQueryChecke);
            __button4.Click += new System.EventHandler(action.doFilterAudit);
            __button5.Click += new System.EventHandler(action.doShowAuditHistory);
            this.btnCopyBill.Click += new System.EventHandler(action.doCopyBill);
            __button6.Click += new System.EventHandler(action.doBillDouble);
            // btnPass and btnDelBill, unlike the numbered buttons, are also stored in fields, so
            // other code in the assembly can reach them directly.
            this.btnPass.Click += new System.EventHandler(action.doBatchPass);
            this.btnDelBill.Click += new System.EventHandler(action.doBatDelDraft);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.HiddenField xgtrcg;

        internal global::Galbenia.Windows.Controls.HiddenField myid;

        internal global::Galbenia.Windows.Controls.CheckBox selall;

        internal global::CarpaClient.Controls.RFGrid grid;

        internal global::Galbenia.Windows.Controls.HSpacer printPannel;

        internal global::Galbenia.Windows.Controls.Button btnCopyBill;

        internal global::Galbenia.Windows.Controls.Button btnPass;

        internal global::Galbenia.Windows.Controls.Button btnDelBill;

        #endregion
    }

    /// <summary>
    /// Fetches a query-condition panel's controls into twelve internal fields and wires a single
    /// event; the scheme buttons, date editors, selector and check-box lists have no handlers
    /// attached in this method.
    /// </summary>
    public class PosAllotApplyQueryConditionForm : Form
    {
        protected override void InitializeAction()
        {
            this.schemePanel = (global::Galbenia.Windows.Controls.VPanel)base.GetControl("schemePanel");
            this.SchemeGrid = (global::Galbenia.Windows.Controls.DataGrid)base.GetControl("SchemeGrid");
            this.saveAsScheme = (global::Galbenia.Windows.Controls.Button)base.GetControl("saveAsScheme");
            this.delectScheme = (global::Galbenia.Windows.Controls.Button)base.GetControl("delectScheme");
            this.showScheme = (global::Galbenia.Windows.Controls.SpeedButton)base.GetControl("showScheme");
            this.startdate = (global::Galbenia.Windows.Controls.DateEdit)base.GetControl("startdate");
            this.enddate = (global::Galbenia.Windows.Controls.DateEdit)base.GetControl("enddate");
            this.stypePanel = (global::Galbenia.Windows.Controls.HPanel)base.GetControl("stypePanel");
            this.etype = (global::Galbenia.Windows.Controls.XWSelectorEdit)base.GetControl("etype");
            this.billstate = (global::Galbenia.Windows.Controls.CheckBoxList)base.GetControl("billstate");
            this.billexec = (global::Galbenia.Windows.Controls.CheckBoxList)base.GetControl("billexec");
            this.defaultScheme = (global::Galbenia.Windows.Controls.Button)base.GetControl("defaultScheme");
            // The unnamed button is the only control whose event reaches
            // PosAllotApplyQueryConditionAction here, through doConfirm.
            global::Galbenia.Windows.Controls.Button __button1 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button1");
            PosAllotApplyQueryConditionAction action = ((PosAllotApplyQueryConditionAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.VPanel schemePanel;

        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal global::Galbenia.Windows.Controls.Button saveAsScheme;

        internal global::Galbenia.Windows.Controls.Button delectScheme;

        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;

        internal global::Galbenia.Windows.Controls.DateEdit startdate;

        internal global::Galbenia.Windows.Controls.DateEdit enddate;

        internal global::Galbenia.Windows.Controls.HPanel stypePanel;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit etype;

        internal global::Galbenia.Windows.Controls.CheckBoxList billstate;

        internal global::Galbenia.Windows.Controls.CheckBoxList billexec;

        internal global::Galbenia.Windows.Controls.Button defaultScheme;

        #endregion
    }
}

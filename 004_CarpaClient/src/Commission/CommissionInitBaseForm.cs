/*
 * Prepares the commission initialization form for CommissionInitBaseAction. Ten hidden fields, a
 * label, two selector edits, a grid, report and print parts, layer navigation buttons and a set of
 * action buttons are resolved by name and stored, while three unnamed buttons are kept only as
 * locals. The method then subscribes the action to the form's Loading and Loaded events, to the
 * selection and change events of the selectors, to two grid events and to twelve button clicks.
 * All lookups come before the cast and the subscriptions, so every control used in a += is already
 * assigned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 

namespace CarpaClient.Commission 
{
    /// <summary>
    /// 提成考核初始化操作表单
    /// </summary>
    public class CommissionInitBaseForm : Form
    {
        #region SubControl reference
        /// <summary>
        /// The ten hidden fields carry values for the form without displaying them, and none of
        /// them is bound to an event here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.HiddenField usercode;
        internal Galbenia.Windows.Controls.HiddenField fullname;
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.HiddenField bTypeLx;
        internal Galbenia.Windows.Controls.HiddenField ktypeid;
        internal Galbenia.Windows.Controls.HiddenField showZero;
        internal Galbenia.Windows.Controls.HiddenField inicanmodify;
        internal Galbenia.Windows.Controls.HiddenField editStartEnabled;
        internal Galbenia.Windows.Controls.HiddenField importHidden;
        internal Galbenia.Windows.Controls.Label commissionLabel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeid;
        internal Galbenia.Windows.Controls.Button btnOk;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.ReportAction btnReportName;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        /// <summary>
        /// The layer navigation buttons, btnReportName and printPannel are stored without any
        /// handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button btnShowZero;
        internal Galbenia.Windows.Controls.Button btnSerialDist;
        internal Galbenia.Windows.Controls.Button btnPDistOne;
        internal Galbenia.Windows.Controls.Button btnPDistAll;
        internal Galbenia.Windows.Controls.Button btnEditSerial;
        internal Galbenia.Windows.Controls.Button btnInitImport;
        internal Galbenia.Windows.Controls.Button btnCheckSerial;
        internal Galbenia.Windows.Controls.Button btnClearInit;

        /// <summary>
        /// Runs under DebuggerNonUserCode, so stepping in the debugger skips it; until it runs,
        /// every field above is null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.parid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.usercode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("usercode");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.bTypeLx = this.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
            this.ktypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeid");
            this.showZero = this.GetControl<Galbenia.Windows.Controls.HiddenField>("showZero");
            this.inicanmodify = this.GetControl<Galbenia.Windows.Controls.HiddenField>("inicanmodify");
            this.editStartEnabled = this.GetControl<Galbenia.Windows.Controls.HiddenField>("editStartEnabled");
            this.importHidden = this.GetControl<Galbenia.Windows.Controls.HiddenField>("importHidden");
            this.commissionLabel = this.GetControl<Galbenia.Windows.Controls.Label>("commissionLabel");
            this.stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            // btypeid is a selector edit, unlike ktypeid above, which is a hidden field; only the
            // selector takes part in the event wiring.
            this.btypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeid");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnReportName = this.GetControl<Galbenia.Windows.Controls.ReportAction>("btnReportName");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnShowZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            this.btnSerialDist = this.GetControl<Galbenia.Windows.Controls.Button>("btnSerialDist");
            this.btnPDistOne = this.GetControl<Galbenia.Windows.Controls.Button>("btnPDistOne");
            this.btnPDistAll = this.GetControl<Galbenia.Windows.Controls.Button>("btnPDistAll");
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnEditSerial = this.GetControl<Galbenia.Windows.Controls.Button>("btnEditSerial");
            Galbenia.Windows.Controls.Button @__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button @__button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.btnInitImport = this.GetControl<Galbenia.Windows.Controls.Button>("btnInitImport");
            this.btnCheckSerial = this.GetControl<Galbenia.Windows.Controls.Button>("btnCheckSerial");
            this.btnClearInit = this.GetControl<Galbenia.Windows.Controls.Button>("btnClearInit");
            // The cast fails with InvalidCastException if Action is not a
            // CommissionInitBaseAction, and it does so before any handler is attached.
            CommissionInitBaseAction action = ((CommissionInitBaseAction)(this.Action));
            // Loading and Loaded are both subscribed, each to a different handler, so the action
            // gets a hook at each stage.
            this.Loading+=action.doLoading;
            this.Loaded+=action.doLoaded;
            // stype has two subscribers: a selection goes to doBillDataSelectorSelected, and a
            // change goes to doChangeImportBtn.
            this.stype.SelectorSelected+=action.doBillDataSelectorSelected;
            this.stype.Change+=action.doChangeImportBtn;
            // btypeid shares doBillDataSelectorSelected with stype, so that handler runs for
            // selections in either selector.
            this.btypeid.SelectorSelected+=action.doBillDataSelectorSelected;
            this.btnOk.Click+=action.doOk;
            // doEditStart is reached both from the grid's NonNextLayerDoubleClick event and from
            // the first unnamed button below, so the two paths share its behaviour.
            this.grid.NonNextLayerDoubleClick+=action.doEditStart;
            this.grid.RowMouseEnter+=action.doRowMouseEnter;
            this.btnShowZero.Click+=action.doShowZero;
            this.btnSerialDist.Click+=action.doSerialDist;
            this.btnPDistOne.Click+=action.doPDistOne;
            this.btnPDistAll.Click+=action.doPDistAll;
            @__button1.Click+=action.doEditStart;
            this.btnEditSerial.Click+=action.doEditSerial;
            // The second and third unnamed buttons go to doQueryCond and doTishi; as locals, they
            // cannot be reached by name after this method.
            @__button2.Click+=action.doQueryCond;
            @__button3.Click+=action.doTishi;
            this.btnInitImport.Click+=action.doInitInport;
            this.btnCheckSerial.Click+=action.doShowInitSerialDeal;
            this.btnClearInit.Click+=action.ClearInit;
        }
        #endregion

    }
}

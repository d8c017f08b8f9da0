/*
 * Wires a data-entry form on a page control: text, selector, date and number editors are fetched
 * by name into fields, together with a grid, print controls, submit and cancel buttons and a
 * hotkey. The depreciation method drop-down, the name box and most of the numeric editors have
 * their Change routed to FixedAssetsAction. NetValue, MonthDepreciation and PerUnitDepreciation
 * are left without handlers here. Form loading, voucher display, submit and the insert hotkey
 * complete the wiring, and two pairs of editors share one handler per pair.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
namespace CarpaClient.Report
{
    public class FixedAssetsForm : Form
    {
        /// <summary>
        /// limit and limittype are hidden fields; they are fetched like the visible controls and
        /// get no handler.
        /// </summary>
        internal HiddenField limit;
        internal HiddenField limittype;
        internal PageControl Pages;
        internal VPanel FixedAssetsPanel;
        internal GraspTextEdit FixedAssetsName;
        internal GraspTextEdit FixedAssetsCode;
        internal GraspTextEdit FdaName;
        internal GraspTextEdit FdaNamePy;
        internal GraspTextEdit Standard;
        internal GraspXWSelectorEdit Dtype;
        internal GraspTextEdit Location;
        internal GraspXWSelectorEdit Fixedtypeid;
        internal GraspXWSelectorEdit Fixeduseofid;
        internal GraspXWSelectorEdit FixedChangeTypeid;
        internal GraspDateEdit Date;
        internal NumberEdit OriginalValue;
        internal NumberEdit AccumulateDepreciation;
        internal NumberEdit Impairment;
        internal NumberEdit NetValue;
        internal NumberEdit ResidualRate;
        internal NumberEdit Residual;
        internal DropDownEdit DepreciationMethod;
        internal GraspXWSelectorEdit Atype;
        internal GraspXWSelectorEdit Ftype;
        internal NumberEdit ExpectedUse;
        /// <summary>
        /// ExpectedUse1 and Accrued1 pair with ExpectedUse and Accrued; each pair shares a single
        /// Change handler below.
        /// </summary>
        internal NumberEdit ExpectedUse1;
        internal NumberEdit Accrued;
        internal NumberEdit Accrued1;
        internal NumberEdit MonthDepreciationRate;
        internal GraspTextEdit WorkUnit;
        internal NumberEdit MonthDepreciation;
        internal NumberEdit PerUnitDepreciation;
        internal GraspTextEdit Comment;
        internal GraspGrid Grid;
        internal GraspXWPrintButton XWPrint;
        /// <summary>
        /// PrintReport is a ReportAction rather than a visible control; the generic GetControl
        /// fetches it through the same name lookup.
        /// </summary>
        internal ReportAction PrintReport;
        internal GraspButton ShowVoucher;
        internal GraspButton Submit;
        internal GraspCancelButton Quit;
        internal Hotkey KeyIns;
        /// <summary>
        /// The fields are all assigned before the first subscription, because every subscription
        /// line dereferences a field filled above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.limit = this.GetControl<HiddenField>("limit");
            this.limittype = this.GetControl<HiddenField>("limittype");
            this.Pages = this.GetControl<PageControl>("Pages");
            this.FixedAssetsPanel = this.GetControl<VPanel>("FixedAssetsPanel");
            this.FixedAssetsName = this.GetControl<GraspTextEdit>("FixedAssetsName");
            this.FixedAssetsCode = this.GetControl<GraspTextEdit>("FixedAssetsCode");
            this.FdaName = this.GetControl<GraspTextEdit>("FdaName");
            this.FdaNamePy = this.GetControl<GraspTextEdit>("FdaNamePy");
            this.Standard = this.GetControl<GraspTextEdit>("Standard");
            this.Dtype = this.GetControl<GraspXWSelectorEdit>("Dtype");
            this.Location = this.GetControl<GraspTextEdit>("Location");
            this.Fixedtypeid = this.GetControl<GraspXWSelectorEdit>("Fixedtypeid");
            this.Fixeduseofid = this.GetControl<GraspXWSelectorEdit>("Fixeduseofid");
            this.FixedChangeTypeid = this.GetControl<GraspXWSelectorEdit>("FixedChangeTypeid");
            this.Date = this.GetControl<GraspDateEdit>("Date");
            this.OriginalValue = this.GetControl<NumberEdit>("OriginalValue");
            this.AccumulateDepreciation = this.GetControl<NumberEdit>("AccumulateDepreciation");
            this.Impairment = this.GetControl<NumberEdit>("Impairment");
            this.NetValue = this.GetControl<NumberEdit>("NetValue");
            this.ResidualRate = this.GetControl<NumberEdit>("ResidualRate");
            this.Residual = this.GetControl<NumberEdit>("Residual");
            this.DepreciationMethod = this.GetControl<DropDownEdit>("DepreciationMethod");
            this.Atype = this.GetControl<GraspXWSelectorEdit>("Atype");
            this.Ftype = this.GetControl<GraspXWSelectorEdit>("Ftype");
            this.ExpectedUse = this.GetControl<NumberEdit>("ExpectedUse");
            this.ExpectedUse1 = this.GetControl<NumberEdit>("ExpectedUse1");
            this.Accrued = this.GetControl<NumberEdit>("Accrued");
            this.Accrued1 = this.GetControl<NumberEdit>("Accrued1");
            this.MonthDepreciationRate = this.GetControl<NumberEdit>("MonthDepreciationRate");
            this.WorkUnit = this.GetControl<GraspTextEdit>("WorkUnit");
            this.MonthDepreciation = this.GetControl<NumberEdit>("MonthDepreciation");
            this.PerUnitDepreciation = this.GetControl<NumberEdit>("PerUnitDepreciation");
            this.Comment = this.GetControl<GraspTextEdit>("Comment");
            this.Grid = this.GetControl<GraspGrid>("Grid");
            this.XWPrint = this.GetControl<GraspXWPrintButton>("XWPrint");
            this.PrintReport = this.GetControl<ReportAction>("PrintReport");
            this.ShowVoucher = this.GetControl<GraspButton>("ShowVoucher");
            this.Submit = this.GetControl<GraspButton>("Submit");
            this.Quit = this.GetControl<GraspCancelButton>("Quit");
            this.KeyIns = this.GetControl<Hotkey>("KeyIns");
            // The cast fixes the action type to FixedAssetsAction; a mismatched Action throws
            // InvalidCastException here, and no handlers are attached.
            FixedAssetsAction action = (FixedAssetsAction)this.Action;
            base.Loading += new EventHandler(action.DoLoading);
            this.FixedAssetsName.Change += new EventHandler(action.DoFixedAssetsNameChange);
            // OriginalValue, AccumulateDepreciation, Impairment, ResidualRate and Residual each
            // get their own handler, so an edit to any one of them calls exactly one action
            // method. NetValue has none, so typing into it directly triggers nothing wired here.
            this.OriginalValue.Change += new EventHandler(action.DoOriginalValueChange);
            this.AccumulateDepreciation.Change += new EventHandler(action.DoAccumulateDepreciationChange);
            this.Impairment.Change += new EventHandler(action.DoImpairmentChange);
            this.ResidualRate.Change += new EventHandler(action.DoResidualRateChange);
            this.Residual.Change += new EventHandler(action.DoResidualChange);
            // DepreciationMethod is the only drop-down hooked; Dtype, Atype, Ftype and the other
            // selectors get no Change handler.
            this.DepreciationMethod.Change += new EventHandler(action.DoDepreciationMethodChange);
            this.ExpectedUse.Change += new EventHandler(action.DoExpectedUseChange);
            // ExpectedUse1 reuses DoExpectedUseChange, so an edit in either editor reaches the
            // same method, and only sender distinguishes the two.
            this.ExpectedUse1.Change += new EventHandler(action.DoExpectedUseChange);
            this.Accrued.Change += new EventHandler(action.DoAccruedChange);
            // The same sharing applies to Accrued and Accrued1 through DoAccruedChange.
            this.Accrued1.Change += new EventHandler(action.DoAccruedChange);
            this.MonthDepreciationRate.Change += new EventHandler(action.DoMonthDepreciationRateChange);
            // ShowVoucher and Submit are the only buttons wired; Quit and XWPrint receive no Click
            // handler in this method.
            this.ShowVoucher.Click += new EventHandler(action.DoShowVoucher);
            this.Submit.Click += new EventHandler(action.DoOk);
            // KeyIns is a Hotkey, so it is its Execute event, not a Click, that drives
            // DoKeyInsert.
            this.KeyIns.Execute += new EventHandler(action.DoKeyInsert);
        }
    }
}

/*
 * Fills the sales-analysis view's fields from its named controls and wires four events to
 * UBtypeSaleAnalyseAction: a change of OpTypeID runs doOpTypeChange, button1 runs doStat, btnLine
 * runs doShowLine and btnMx runs doShowMX. The date, selector and drop-down fields are internal,
 * so other code in the assembly can reach them. Every field is assigned before the first handler
 * is attached, since the += lines act on the controls those fields hold.
 */
namespace CarpaClient.SaleSystem
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class UBtypeSaleAnalyseForm : Form
    {

        internal HPanel BranchGroup;

        internal DateEdit startdate;

        internal DateEdit enddate;

        internal XWSelectorEdit sPtype;

        internal XWSelectorEdit sKtype;

        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Dtype;

        internal DropDownEdit OpTypeID;

        internal DropDownEdit OpID;

        internal XWGrid grid;

        internal XWPrevLayerButton btnPre;

        internal XWNextLayerButton btnNext;

        internal Button btnLine;

        internal Button btnMx;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Dtype = this.GetControl<XWSelectorEdit>("Dtype");
            this.OpTypeID = this.GetControl<DropDownEdit>("OpTypeID");
            this.OpID = this.GetControl<DropDownEdit>("OpID");
            // button1 stays a local, and only its Click subscription outlives this method.
            Button button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            // btnPre and btnNext are stored but get no handler in this method.
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            this.btnLine = this.GetControl<Button>("btnLine");
            this.btnMx = this.GetControl<Button>("btnMx");
            UBtypeSaleAnalyseAction action = ((UBtypeSaleAnalyseAction)(this.Action));
            // OpTypeID is the only control here wired on Change rather than Click, so
            // doOpTypeChange runs on the drop-down's Change event.
            this.OpTypeID.Change += new System.EventHandler(action.doOpTypeChange);
            button1.Click += new System.EventHandler(action.doStat);
            this.btnLine.Click += new System.EventHandler(action.doShowLine);
            this.btnMx.Click += new System.EventHandler(action.doShowMX);
        }
    }
}

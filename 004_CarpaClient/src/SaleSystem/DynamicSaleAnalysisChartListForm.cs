/*
 * Fetches a panel, two radio buttons, a date range, thirteen selector edits (eight of them
 * numbered) and a grid into internal fields. It then hooks only the two radio buttons and the
 * submit button to DynamicSaleAnalysisChartListAction.
 */
namespace CarpaClient.SaleSystem
{
    using System;
    using Galbenia.Windows.Controls;

    public class DynamicSaleAnalysisChartListForm : Form
    {
        internal HPanel hpanelBranch;
        /// <summary>
        /// osbNB and osbJM share CheckTopBrand, so a change on either radio button runs the same
        /// handler.
        /// </summary>
        internal RadioButton osbNB;
        internal RadioButton osbJM;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sCtype;
        internal XWSelectorEdit sWtype;
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        internal XWSelectorEdit sOtype5;
        internal XWSelectorEdit sOtype6;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        /// <summary>
        /// The grid is stored, but no grid event is hooked in this form.
        /// </summary>
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            this.hpanelBranch = base.GetControl<HPanel>("hpanelBranch");
            this.osbNB = base.GetControl<RadioButton>("osbNB");
            this.osbJM = base.GetControl<RadioButton>("osbJM");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sCtype = base.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<XWSelectorEdit>("sWtype");
            this.sOtype1 = base.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = base.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3 = base.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = base.GetControl<XWSelectorEdit>("sOtype4");
            this.sOtype5 = base.GetControl<XWSelectorEdit>("sOtype5");
            this.sOtype6 = base.GetControl<XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<XWSelectorEdit>("sOtype8");
            // The button is looked up just before the grid and kept as a local, because only its
            // Click to ClickBtnSubmit is needed.
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // The cast fixes the action type; with any other action, InvalidCastException is
            // thrown here before any handler is attached.
            DynamicSaleAnalysisChartListAction base2 = (DynamicSaleAnalysisChartListAction) base.Action;
            this.osbNB.Change += new EventHandler(base2.CheckTopBrand);
            this.osbJM.Change += new EventHandler(base2.CheckTopBrand);
            button.Click += new EventHandler(base2.ClickBtnSubmit);
        }
    }
}

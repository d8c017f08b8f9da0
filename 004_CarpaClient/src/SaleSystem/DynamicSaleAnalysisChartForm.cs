/*
 * Sets up a sales analysis chart screen whose filters, grid and layer buttons are fetched by name
 * and whose events are handled by DynamicSaleAnalysisChartAction. Changing either radio button or
 * the Branch selector notifies the action. __button1 calls ClickBtnSubmit and __button2 calls
 * BtnListView. The other selectors, the date range, the grid and the layer buttons are only stored
 * in fields. Control lookups come first because the subscriptions at the end read the fields they
 * fill.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.SaleSystem
{
    public class DynamicSaleAnalysisChartForm : Form
    {
        internal HPanel hpanelBranch;
        internal RadioButton osbNB;
        internal RadioButton osbJM;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype4;
        internal XWSelectorEdit sOtype5;
        internal XWSelectorEdit sOtype6;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        internal XWSelectorEdit sOtype9;
        internal XWGrid grid;
        internal XWPrevLayerButton pbtn;
        internal XWNextLayerButton nbtn;

        [System.Diagnostics.DebuggerNonUserCode]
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
            // __button1 is fetched between sPtype and sOtype3 and kept only as a local variable
            // for its Click subscription.
            Button __button1 = base.GetControl<Button>("__button1");
            this.sOtype3 = base.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype2 = base.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype4 = base.GetControl<XWSelectorEdit>("sOtype4");
            this.sOtype5 = base.GetControl<XWSelectorEdit>("sOtype5");
            this.sOtype6 = base.GetControl<XWSelectorEdit>("sOtype6");
            this.sOtype7 = base.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = base.GetControl<XWSelectorEdit>("sOtype8");
            this.sOtype9 = base.GetControl<XWSelectorEdit>("sOtype9");
            this.grid = base.GetControl<XWGrid>("grid");
            // The previous and next layer buttons get no handler bound in this method.
            this.pbtn = base.GetControl<XWPrevLayerButton>("pbtn");
            this.nbtn = base.GetControl<XWNextLayerButton>("nbtn");
            Button __button2 = base.GetControl<Button>("__button2");
            DynamicSaleAnalysisChartAction DynamicSaleAnalysisChartAction = (DynamicSaleAnalysisChartAction) this.Action;
            // osbNB and osbJM both feed CheckTopBrand, so that handler runs for a change on either
            // button. If it needs to know which one changed, it has to tell them apart from its
            // sender.
            this.osbNB.Change += new EventHandler(DynamicSaleAnalysisChartAction.CheckTopBrand);
            this.osbJM.Change += new EventHandler(DynamicSaleAnalysisChartAction.CheckTopBrand);
            // Among all the selectors, only Branch reports a change to the action, through
            // dochange.
            this.Branch.Change += new EventHandler(DynamicSaleAnalysisChartAction.dochange);
            __button1.Click += new EventHandler(DynamicSaleAnalysisChartAction.ClickBtnSubmit);
            __button2.Click += new EventHandler(DynamicSaleAnalysisChartAction.BtnListView);
        }
    }
}

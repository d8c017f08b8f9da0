/*
 * Wires a purchase price analysis form. It has a selector with a query button, a grid, four price
 * text labels, trend and bill buttons, and three hidden fields. doFormLoaded runs on Loaded, and
 * the query button runs doQuery. Bills can be reached either from a grid row or from the showbill
 * button.
 */
namespace CarpaClient.QP.Vch
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class BuyPriceAnalysisForm : Form
    {
        internal XWSelectorEdit stypeFullName;
        
        internal XWGrid grid;
        
        internal TextLabel recsaleprice;
        
        internal TextLabel recbuyprice;
        
        internal TextLabel maxprice;
        
        internal TextLabel minprice;
        
        internal Button showtrend;
        
        internal Button showbill;
        
        /// <summary>
        /// The three hidden fields hold values that are not shown to the user. The action reaches
        /// them through these fields.
        /// </summary>
        internal HiddenField hrecbuyprice;
        
        internal HiddenField hcostprice;

        internal HiddenField goodsbaseunitprice;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            // The query button is kept only as a local, used just to attach doQuery.
            Button _btnQuery = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.recsaleprice = this.GetControl<TextLabel>("recsaleprice");
            this.recbuyprice = this.GetControl<TextLabel>("recbuyprice");
            this.maxprice = this.GetControl<TextLabel>("maxprice");
            this.minprice = this.GetControl<TextLabel>("minprice");
            this.showtrend = this.GetControl<Button>("showtrend");
            this.showbill = this.GetControl<Button>("showbill");
            this.hrecbuyprice = this.GetControl<HiddenField>("hrecbuyprice");
            this.hcostprice = this.GetControl<HiddenField>("hcostprice");
            this.goodsbaseunitprice = this.GetControl<HiddenField>("goodsbaseunitprice");
            BuyPriceAnalysisAction action = ((BuyPriceAnalysisAction)(this.Action));
            // Loaded is used here, not Loading as in StatReportForm, so doFormLoaded runs after
            // the form has loaded.
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            _btnQuery.Click += new System.EventHandler(action.doQuery);
            // Double-clicking a grid row and clicking showbill both call doShowbill, so the two
            // gestures lead to the same handler.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowbill);
            // showtrend and showbill are used without this., and they refer to the same fields
            // assigned above.
            showtrend.Click += new System.EventHandler(action.dotrend);
            showbill.Click += new System.EventHandler(action.doShowbill);
        }
    }
}

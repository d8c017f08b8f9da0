namespace CarpaClient.PriceInfo
{
    using System;
    using Carpa;
    using Galbenia.Web;
    using Galbenia.Windows.Controls;
    
    
    public class PriceTrackOptionsForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.PageControl tab;
        
        internal Galbenia.Windows.Controls.CheckBox buypricetrack;

        internal Galbenia.Windows.Controls.RadioButtonList buypricetracktype;
        
        internal Galbenia.Windows.Controls.DropDownEdit askpricetrack;
        
        internal Galbenia.Windows.Controls.DropDownEdit buyorderpricetrack;
        
        internal Galbenia.Windows.Controls.DropDownEdit zangupricetrack;
        
        internal Galbenia.Windows.Controls.RadioButtonList buypricetrackddetails;
        
        internal Galbenia.Windows.Controls.CheckBox askpricebill;
        
        internal Galbenia.Windows.Controls.CheckBox buyorderbill;
        
        internal Galbenia.Windows.Controls.CheckBox buybill;
        
        internal Galbenia.Windows.Controls.CheckBox buybackbill;
        
        internal Galbenia.Windows.Controls.CheckBox buygoodsexchangebill;
        
        internal Galbenia.Windows.Controls.CheckBox commissionbill1;
        
        internal Galbenia.Windows.Controls.CheckBox commissionbill2;
        
        internal Galbenia.Windows.Controls.CheckBox commissionbill3;


        internal Galbenia.Windows.Controls.HPanel appraisalbillpanel;

        internal Galbenia.Windows.Controls.CheckBox appraisalbill;

        internal Galbenia.Windows.Controls.CheckBox appraisalBackbill;

        internal Galbenia.Windows.Controls.CheckBox recbuypricetrack;

        internal Galbenia.Windows.Controls.CheckBox buystypepricetrack;

        internal Galbenia.Windows.Controls.CheckBox buystyperecpricetrack;

        internal Galbenia.Windows.Controls.CheckBox salepricetrack;
        
        internal Galbenia.Windows.Controls.RadioButtonList salepricetracktype;
        
        internal Galbenia.Windows.Controls.DropDownEdit quotepricetrack;
        
        internal Galbenia.Windows.Controls.DropDownEdit saleorderpricetrack;
        
        internal Galbenia.Windows.Controls.DropDownEdit fachupricetrack;
        
        internal Galbenia.Windows.Controls.RadioButtonList salepricetrackddetails;
        
        internal Galbenia.Windows.Controls.CheckBox quotepricebill;
        
        internal Galbenia.Windows.Controls.CheckBox saleorderbill;
        
        internal Galbenia.Windows.Controls.CheckBox salebill;
        
        internal Galbenia.Windows.Controls.CheckBox combinationorderbill;
        
        internal Galbenia.Windows.Controls.CheckBox combinationsalebill;
        
        internal Galbenia.Windows.Controls.CheckBox combinationsalebackbill;

        internal Galbenia.Windows.Controls.CheckBox retailbill;

        internal Galbenia.Windows.Controls.CheckBox salebackbill;

        internal Galbenia.Windows.Controls.CheckBox commissionbill5;

        internal Galbenia.Windows.Controls.CheckBox commissionbill6;

        internal Galbenia.Windows.Controls.CheckBox commissionbill7;
        
        internal Galbenia.Windows.Controls.CheckBox salegoodsexchangebills;

        internal Galbenia.Windows.Controls.HPanel sendbillpanel;

        internal Galbenia.Windows.Controls.CheckBox sendbill;

        internal Galbenia.Windows.Controls.CheckBox sendBackbill;

        internal Galbenia.Windows.Controls.CheckBox salerecentlypricetrack;

        internal Galbenia.Windows.Controls.CheckBox salestypepricetrack;

        internal Galbenia.Windows.Controls.CheckBox salestyperecpricetrack;

        internal Galbenia.Windows.Controls.TabPage StockPriceTrack;

        internal Galbenia.Windows.Controls.CheckBox dbckpricetrack;
        
        internal Galbenia.Windows.Controls.CheckBox dbrkpricetrack;

        internal Galbenia.Windows.Controls.Button Sure;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.tab = this.GetControl<Galbenia.Windows.Controls.PageControl>("tab");
            this.buypricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("buypricetrack");
            this.buypricetracktype = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("buypricetracktype");
            this.askpricetrack = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("askpricetrack");
            this.buyorderpricetrack = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("buyorderpricetrack");
            this.zangupricetrack = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("zangupricetrack");
            this.buypricetrackddetails = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("buypricetrackddetails");
            this.askpricebill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("askpricebill");
            this.buyorderbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("buyorderbill");
            this.buybill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("buybill");
            this.buybackbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("buybackbill");
            this.buygoodsexchangebill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("buygoodsexchangebill");
            this.commissionbill1 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("commissionbill1");
            this.commissionbill2 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("commissionbill2");
            this.commissionbill3 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("commissionbill3");
            this.appraisalbillpanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("appraisalbillpanel");
            this.appraisalbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("appraisalbill");
            this.appraisalBackbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("appraisalBackbill");
            this.recbuypricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("recbuypricetrack");
            this.buystypepricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("buystypepricetrack");
            this.buystyperecpricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("buystyperecpricetrack");
            this.salepricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("salepricetrack");
            this.salepricetracktype = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("salepricetracktype");
            this.quotepricetrack = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("quotepricetrack");
            this.saleorderpricetrack = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("saleorderpricetrack");
            this.fachupricetrack = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("fachupricetrack");
            this.salepricetrackddetails = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("salepricetrackddetails");
            this.quotepricebill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("quotepricebill");
            this.saleorderbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("saleorderbill");
            this.salebill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("salebill");
            this.combinationorderbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("combinationorderbill");
            this.combinationsalebill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("combinationsalebill");
            this.combinationsalebackbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("combinationsalebackbill");
            this.retailbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("retailbill");
            this.salebackbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("salebackbill");
            this.commissionbill5 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("commissionbill5");
            this.commissionbill6 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("commissionbill6");
            this.commissionbill7 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("commissionbill7");
            this.salegoodsexchangebills = this.GetControl<Galbenia.Windows.Controls.CheckBox>("salegoodsexchangebills");
            this.sendbillpanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("sendbillpanel");
            this.sendbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("sendbill");
            this.sendBackbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("sendBackbill");
            this.salerecentlypricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("salerecentlypricetrack");
            this.salestypepricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("salestypepricetrack");
            this.salestyperecpricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("salestyperecpricetrack");
            this.StockPriceTrack = this.GetControl<Galbenia.Windows.Controls.TabPage>("StockPriceTrack");
            this.dbckpricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("dbckpricetrack");
            this.dbrkpricetrack = this.GetControl<Galbenia.Windows.Controls.CheckBox>("dbrkpricetrack");
            this.Sure = this.GetControl<Galbenia.Windows.Controls.Button>("Sure");

            PriceTrackOptionsAction action = (PriceTrackOptionsAction)this.Action;

            this.buypricetrack.Click += new System.EventHandler(action.doBuyPriceTrackCheck);
            this.buystypepricetrack.Click += new System.EventHandler(action.doBuyPriceTrackCheck);

            this.salepricetrack.Click += new System.EventHandler(action.doSalePriceTrackCheck);
            this.salestypepricetrack.Click += new System.EventHandler(action.doSalePriceTrackCheck);

            this.Sure.Click += new System.EventHandler(action.save);
        }
    }
}

/*
 * Binds a tree-style search form for other out bills: two date labels, a TextLabel, a grid, a
 * print button, layer navigation buttons and three unnamed buttons. The grid's
 * NonNextLayerDoubleClick and the buttons are routed to the form's SearchOtherOutBillTreeAction,
 * and two of these paths share doShowDetail.
 */
using CarpaClient.OtherInOutBill;
namespace SelneFen.OtherInOutBill
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class SearchOtherOutBillTreeForm : Form
    {
        
        internal Label startdate;
        
        internal Label enddate;
        
        internal TextLabel stype;
        
        internal XWGrid grid;

        internal XWPrintButton print;

        internal XWPrevLayerButton btnPre;

        internal XWNextLayerButton btnNext;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.startdate= this.GetControl<Label>("startdate");

            this.enddate= this.GetControl<Label>("enddate");

            this.stype= this.GetControl<TextLabel>("stype");

            this.grid= this.GetControl<XWGrid>("grid");

            this.print= this.GetControl<XWPrintButton>("print");
            // The three unnamed buttons are numbered in lookup order and stay locals. Only their
            // subscriptions below use them.
            Button __button1 = this.GetControl<Button>("__button1");

            this.btnPre= this.GetControl<XWPrevLayerButton>("btnPre");

            this.btnNext= this.GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            SearchOtherOutBillTreeAction action = ((SearchOtherOutBillTreeAction)(this.Action));

            // doShowDetail is attached both here and to __button2's Click, so it receives either
            // the grid or that button as sender.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            // The handler name doSerch is used as it stands, and it must match the method on the
            // action exactly.
            __button1.Click += new System.EventHandler(action.doSerch);
            __button2.Click += new System.EventHandler(action.doShowDetail);
            __button3.Click += new System.EventHandler(action.doShowLine);
        }
    }
}

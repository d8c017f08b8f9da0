/*
 * Binds a layered list form to PTypeGiveMeListAction. Controls are fetched into fields, then the
 * grid's non-next-layer double-click, its row hover and three unnamed buttons are routed to the
 * action. Unlike the other forms here, it attaches no Loading handler.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Common;

namespace CarpaClient.GiveBill
{
    public class PTypeGiveMeListForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            startdate = this.GetControl<Label>("startdate");
            enddate = this.GetControl<Label>("enddate");
            grid = this.GetControl<XWGrid>("grid");
            btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            printPannel = this.GetControl<HSpacer>("printPannel");
            Button __button1 = this.GetControl<Button>("__button1");
            // btnPre, btnNext, btnPrint and printPannel get no handlers here and are only stored
            // as fields.
            btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            PTypeGiveMeListAction acm = (PTypeGiveMeListAction)base.Action;
            // NonNextLayerDoubleClick and __button2 share doShowDetail, while __button3 goes to
            // doShowLine and __button1 goes to doInput.
            grid.NonNextLayerDoubleClick += new System.EventHandler(acm.doShowDetail);
            grid.RowMouseEnter += acm.doRowMouseEnter;
            __button1.Click += new System.EventHandler(acm.doInput);
            __button2.Click += new System.EventHandler(acm.doShowDetail);
            __button3.Click += new System.EventHandler(acm.doShowLine);
        }
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
    }
}

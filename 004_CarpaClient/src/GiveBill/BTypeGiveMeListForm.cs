/*
 * Fetches a grid form's date labels, print controls and previous/next layer buttons, then hands
 * three button clicks and two grid events to BTypeGiveMeListAction. doShowDetail is reached both
 * from __button2 and from a grid double-click, while __button1 and __button3 run doInput and
 * doShowLine.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.GiveBill
{
    /// <summary>
    /// 往来对账单
    /// </summary>
    public class BTypeGiveMeListForm : Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        /// <summary>
        /// btnPre and btnNext are only fetched; they get no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        protected override void InitializeAction()
        {
            startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button inputButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button detailButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button lineButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            BTypeGiveMeListAction action = (BTypeGiveMeListAction)base.Action;
            // NonNextLayerDoubleClick is subscribed instead of RowDoubleClick, so doShowDetail
            // runs only on double-clicks the grid reports under that event; the same handler also
            // serves __button2.
            grid.NonNextLayerDoubleClick += action.doShowDetail;
            grid.RowMouseEnter += action.doRowMouseEnter;
            inputButton.Click += action.doInput;
            detailButton.Click += action.doShowDetail;
            lineButton.Click += action.doShowLine;
        }
    }
}

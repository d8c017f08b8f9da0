/*
 * Sets up the interaction-analysis tree form. It fetches labels, a grid, layer navigation buttons
 * and six buttons. Form lifecycle, grid selection, data binding and summary events, plus the six
 * button clicks, are all routed to methods on QP_BInteAnsiTreeAction. Only the labels, grid, layer
 * buttons and setCredit are kept in fields. The five anonymous buttons survive only through their
 * handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.QP.Stat
{
    public class QP_BInteAnsiTreeForm:Form
    {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal TextLabel cfullname;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button setCredit;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.stype = this.GetControl<TextLabel>("stype");
            this.cfullname = this.GetControl<TextLabel>("cfullname");
            this.grid = this.GetControl<XWGrid>("grid");
            // The __buttonN controls are fetched into locals in the same sequence as their
            // handlers below, so button1 through button6 pair by number with their hookups.
            Button button1 = this.GetControl<Button>("__button1");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Button button2 = this.GetControl<Button>("__button2");
            this.setCredit = this.GetControl<Button>("setCredit");
            Button button3 = this.GetControl<Button>("__button3");
            Button button4 = this.GetControl<Button>("__button4");
            Button button5 = this.GetControl<Button>("__button5");
            Button button6 = this.GetControl<Button>("__button6");
            QP_BInteAnsiTreeAction action = (QP_BInteAnsiTreeAction)this.Action;
            // Loaded and Loading both go to the action, so it handles the form's lifecycle at two
            // separate events.
            this.Loaded += new EventHandler(action.OnLoaded);
            this.Loading += new EventHandler(action.OnLoading);
            // The grid reports selection, binding and summary events to separate action methods.
            // Any per-row state the action relies on has to come from these callbacks.
            this.grid.SelectionChanged += new EventHandler(action.doSelectionChanged);

            this.grid.AfterDataBind += new EventHandler(action.afterdatabind);
            this.grid.SummaryLoaded += new EventHandler(action.onSummaryLoaded);
            // Button hookups follow. setCredit is the only one also kept as a field, so other code
            // can reach it directly.
            button1.Click += new EventHandler(action.doGridPagerRefresh);
            button2.Click += new EventHandler(action.doShowLine);
            this.setCredit.Click += new EventHandler(action.doCreditSet);
            button3.Click += new EventHandler(action.doShowARDetail);
            button4.Click += new EventHandler(action.doShowAPDetail);
            button5.Click += new EventHandler(action.doShowDetail);
            button6.Click += new EventHandler(action.doShowTips);
        }
    }
}

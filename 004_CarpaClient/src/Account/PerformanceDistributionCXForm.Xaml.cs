/*
 * Fetches the date labels, the type label, the grid, the previous and next layer buttons and three
 * action buttons. Grid row events and button clicks are then wired to the
 * PerformanceDistributionCXAction. Row double-click and the second unnamed button share
 * doShowDetail, so showing detail runs the same code from either. The layer buttons are stored but
 * get no handler in this method.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class PerformanceDistributionCXForm : Form
    {
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // __button1 and __button2 stay locals; their clicks go to the refresh and detail
            // handlers below, and nothing else keeps a reference to them.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnLine = base.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            PerformanceDistributionCXAction _action_local = (PerformanceDistributionCXAction)this.Action;
            this.grid.RowDoubleClick += _action_local.doShowDetail;
            // RowMouseEnter can fire repeatedly as the pointer crosses rows, so doRowMouseEnter
            // may run many times while the user merely browses the grid.
            this.grid.RowMouseEnter += _action_local.doRowMouseEnter;
            this.grid.AfterReset += _action_local.doAfterRest;
            __button1.Click += _action_local.doGridPagerRefresh;
            this.btnLine.Click += _action_local.doShowLine;
            __button2.Click += _action_local.doShowDetail;
        }
        
        internal Galbenia.Windows.Controls.Label startdate;
        
        internal Galbenia.Windows.Controls.Label enddate;
        
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        internal Galbenia.Windows.Controls.Button btnLine;
    }
}

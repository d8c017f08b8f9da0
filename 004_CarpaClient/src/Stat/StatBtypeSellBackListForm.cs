/*
 * Drives a list report with drill-down. InitializeAction fetches the title and date labels, the
 * hidden ckRed field, the XWGrid, the print and layer buttons, and btnRed, then routes six events
 * to StatBtypeSellBackListAction. Two of those events share doShowDetail: the grid's
 * NonNextLayerDoubleClick and a click on the generated __button2. RowMouseEnter, btnRed and the
 * other two generated buttons each have their own handler.
 */
namespace CarpaClient.Stat {
    
    
    /// <summary>
    /// StatBtypeSellBackListForm
    /// </summary>
    public class StatBtypeSellBackListForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control ckRed
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField ckRed;
        
        /// <summary>
        /// Control lblTitle
        /// </summary>
        internal global::Galbenia.Windows.Controls.Label lblTitle;
        
        /// <summary>
        /// Control startdate
        /// </summary>
        internal global::Galbenia.Windows.Controls.Label startdate;
        
        /// <summary>
        /// Control enddate
        /// </summary>
        internal global::Galbenia.Windows.Controls.Label enddate;
        
        /// <summary>
        /// Control grid
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        /// <summary>
        /// Control btnPrint
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// Control printPannel
        /// </summary>
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        
        /// <summary>
        /// Control btnPre
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        /// <summary>
        /// Control btnNext
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        /// <summary>
        /// Control btnRed
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnRed;
        
        /// <summary>
        /// The non-user-code attribute lets Just My Code stepping skip this method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.ckRed = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ckRed");
            this.lblTitle = this.GetControl<global::Galbenia.Windows.Controls.Label>("lblTitle");
            // On this form startdate and enddate are Labels, so they display the range rather than
            // take input.
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            // btnPre and btnNext are fetched into fields, but this method attaches no handler to
            // either.
            this.btnPre = this.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnRed = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnRed");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnInput = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The three generated buttons go into locals named after their roles, because __button
            // ids carry no meaning. Renumbering those ids would silently change which handler each
            // button runs.
            global::Galbenia.Windows.Controls.Button btnShowDetail = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            global::Galbenia.Windows.Controls.Button btnShowLine = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
			StatBtypeSellBackListAction action = (StatBtypeSellBackListAction) this.Action;
            // doShowDetail is subscribed twice, here and on btnShowDetail, so its signature must
            // fit both the grid event's delegate and Click's. Changing either event type forces a
            // change that suits both.
            this.grid.NonNextLayerDoubleClick += action.doShowDetail;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            btnInput.Click += action.doInput;
            // btnRed is both a stored field and wired here. The hidden ckRed field fetched above
            // is not touched by this method beyond its lookup.
            this.btnRed.Click += action.doRed;
            btnShowDetail.Click += action.doShowDetail;
            btnShowLine.Click += action.doShowLine;
        }
    }
}

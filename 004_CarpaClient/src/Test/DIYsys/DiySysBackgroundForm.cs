/*
 * Runs a layered grid browser with brand and goods buttons. InitializeAction looks up an FXGrid
 * from CarpaClient.Controls, a print button, a ReportAction, the UpStoryBtn, NextStoryBtn and
 * AptoinGoodsBtn buttons and two HPanels. It then binds thirteen handlers on
 * DiySysBackgroundAction. The grid alone drives six of them, through its GetRowNo, RowDoubleClick,
 * AfterDataBind, SelectionChanged, RowKeyDown and RowRendering events; the other seven are button
 * clicks.
 */
namespace CarpaClient.Test.DIYsys {
    
    
    /// <summary>
    /// DiySysBackgroundForm
    /// </summary>
    public class DiySysBackgroundForm : global::Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// Control grid
        /// </summary>
        internal global::CarpaClient.Controls.FXGrid grid;
        
        /// <summary>
        /// Control btnPrint
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// Control printEsType
        /// </summary>
        internal global::Galbenia.Windows.Controls.ReportAction printEsType;
        
        /// <summary>
        /// Control UpStoryBtn
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button UpStoryBtn;
        
        /// <summary>
        /// Control NextStoryBtn
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button NextStoryBtn;
        
        /// <summary>
        /// Control AptoinGoodsBtn
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button AptoinGoodsBtn;
        
        /// <summary>
        /// Control btnpanel
        /// </summary>
        internal global::Galbenia.Windows.Controls.HPanel btnpanel;
        
        /// <summary>
        /// Control goodsBtn
        /// </summary>
        internal global::Galbenia.Windows.Controls.HPanel goodsBtn;
        
        /// <summary>
        /// The non-user-code attribute makes Just My Code stepping pass over these thirteen
        /// subscriptions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            //------------------------------------------------------------------
            //获取动作。动作名称取自页面中的动作编号。
            //------------------------------------------------------------------
            this.grid = this.GetControl<global::CarpaClient.Controls.FXGrid>("grid");
            // grid is the project's own FXGrid type, not the library XWGrid used by the other list
            // forms shown.
            this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printEsType = this.GetControl<global::Galbenia.Windows.Controls.ReportAction>("printEsType");
            this.UpStoryBtn = this.GetControl<global::Galbenia.Windows.Controls.Button>("UpStoryBtn");
            this.NextStoryBtn = this.GetControl<global::Galbenia.Windows.Controls.Button>("NextStoryBtn");
            this.AptoinGoodsBtn = this.GetControl<global::Galbenia.Windows.Controls.Button>("AptoinGoodsBtn");
            // goodsBtn is an HPanel despite its name. Both btnpanel and goodsBtn are fetched as
            // panels and receive no events.
            this.btnpanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("btnpanel");
            this.goodsBtn = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("goodsBtn");

            //------------------------------------------------------------------
            //关联动作与控件
            //------------------------------------------------------------------
            global::Galbenia.Windows.Controls.Button btnAddClass = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button btnAlterClass = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            global::Galbenia.Windows.Controls.Button btnDelClass = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
            global::Galbenia.Windows.Controls.Button btnDirector = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button4");
			DiySysBackgroundAction action = (DiySysBackgroundAction) this.Action;
            // The grid's events all run on the action. Any handler that touches the buttons or
            // panels depends on the lookups above having completed first.
            this.grid.GetRowNo += action.doGetNoRows;
            // A row double-click and a NextStoryBtn click are separate subscriptions, going to
            // doShowNextStore and NextStory respectively.
            this.grid.RowDoubleClick += action.doShowNextStore;
            this.grid.AfterDataBind += action.ChangeBtnIsVisible;
            this.grid.SelectionChanged += action.doChangeNextstoreBtnIsVisible;
            this.grid.RowKeyDown += action.doUpOrDown;
            this.grid.RowRendering += action.doRender;
            // UpStoryBtn, NextStoryBtn and AptoinGoodsBtn are stored fields and wired directly,
            // while the four generated buttons below are locals.
            this.UpStoryBtn.Click += action.UpStory;
            this.NextStoryBtn.Click += action.NextStory;
            this.AptoinGoodsBtn.Click += action.SetPtype;
            // __button1 through __button4 are bound in id order to doAddBrand, doModifyBrand,
            // DelBrand and DelGoods. The local names btnAddClass, btnAlterClass, btnDelClass and
            // btnDirector differ from the handler names, so follow the handler, not the local
            // name, when tracing a button.
            btnAddClass.Click += action.doAddBrand;
            btnAlterClass.Click += action.doModifyBrand;
            btnDelClass.Click += action.DelBrand;
            btnDirector.Click += action.DelGoods;
        }
    }
}

/*
 * Binds a selector form with three tab pages, for the Atype, Btype and Stype lists, plus eight
 * hidden fields. Each page repeats one pattern: a filter text box whose Enter key and an unnamed
 * button run the same filter handler, a grid with previous and next layer buttons, and an unnamed
 * button that confirms the selection. The Btype and Stype grids also have a multi-select column
 * whose Change event goes to a checkbox handler. Both of those grids share one handler before data
 * binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{
    // 表单类：CredenceAtypeSelector
	public class CredenceAtypeSelectorForm : Form
	{
        /// <summary>
        /// Eight hidden fields with no visible editor; this method only assigns them, and none of
        /// them gets an event handler.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField BTypeLx;

        internal global::Galbenia.Windows.Controls.HiddenField Mbty;

        internal global::Galbenia.Windows.Controls.HiddenField Mbty2;

        internal global::Galbenia.Windows.Controls.HiddenField mAty;

        internal global::Galbenia.Windows.Controls.HiddenField mSty;

        internal global::Galbenia.Windows.Controls.HiddenField IfBtypeAll;

        internal global::Galbenia.Windows.Controls.HiddenField KbtypeLimit;

        internal global::Galbenia.Windows.Controls.HiddenField GbtypeLimit;

        /// <summary>
        /// The page control and its three tab pages are stored but get no handlers here, so
        /// switching tabs runs no code from this method.
        /// </summary>
        internal global::Galbenia.Windows.Controls.PageControl PageControl;

        internal global::Galbenia.Windows.Controls.TabPage AtypePage;

        internal global::Galbenia.Windows.Controls.TextEdit Crefilter;

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.XWPrevLayerButton CrePre;

        internal global::Galbenia.Windows.Controls.HSpacer CreSpacer;

        internal global::Galbenia.Windows.Controls.XWNextLayerButton CreNext;

        internal global::Galbenia.Windows.Controls.Button btnAddNew;

        internal global::Galbenia.Windows.Controls.TabPage BtypePage;

        internal global::Galbenia.Windows.Controls.TextEdit bfilter;

        internal global::Galbenia.Windows.Controls.XWGrid btypegrid;

        internal global::Galbenia.Windows.Controls.XWPrevLayerButton Pre;

        internal global::Galbenia.Windows.Controls.XWNextLayerButton Next;

        internal global::Galbenia.Windows.Controls.Button addBtype;

        internal global::Galbenia.Windows.Controls.TabPage StypePage;

        internal global::Galbenia.Windows.Controls.TextEdit sfilter;

        internal global::Galbenia.Windows.Controls.XWGrid stypegrid;

        internal global::Galbenia.Windows.Controls.XWPrevLayerButton stypePre;

        internal global::Galbenia.Windows.Controls.XWNextLayerButton stypeNext;

        protected override void InitializeAction()
        {
			this.BTypeLx = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BTypeLx");
			this.Mbty = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Mbty");
			this.Mbty2 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Mbty2");
			this.mAty = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("mAty");
			this.mSty = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("mSty");
			this.IfBtypeAll = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("IfBtypeAll");
			this.KbtypeLimit = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("KbtypeLimit");
			this.GbtypeLimit = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("GbtypeLimit");
			this.PageControl = this.GetControl<global::Galbenia.Windows.Controls.PageControl>("PageControl");
			this.AtypePage = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("AtypePage");
			this.Crefilter = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("Crefilter");
			// Unnamed buttons are kept in locals rather than fields, since they are only needed
			// long enough to attach their Click handlers.
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.CrePre = this.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("CrePre");
			this.CreSpacer = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("CreSpacer");
			this.CreNext = this.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("CreNext");
			this.btnAddNew = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnAddNew");
			global::Galbenia.Windows.Controls.Button btn__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			this.BtypePage = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("BtypePage");
			this.bfilter = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("bfilter");
			global::Galbenia.Windows.Controls.Button btn__button3 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
			this.btypegrid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("btypegrid");
			// Columns are looked up by a name that joins the owning grid's name and the column's
			// own name, each preceded by the same separator character.
			global::Galbenia.Windows.Controls.MultiSelectColumn col__卍btypegrid卍multiSelectColumn1 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍btypegrid卍multiSelectColumn1");
			this.Pre = this.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("Pre");
			this.Next = this.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("Next");
			this.addBtype = this.GetControl<global::Galbenia.Windows.Controls.Button>("addBtype");
			global::Galbenia.Windows.Controls.Button btn__button4 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button4");
			this.StypePage = this.GetControl<global::Galbenia.Windows.Controls.TabPage>("StypePage");
			this.sfilter = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("sfilter");
			global::Galbenia.Windows.Controls.Button btn__button5 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button5");
			this.stypegrid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("stypegrid");
			global::Galbenia.Windows.Controls.MultiSelectColumn col__卍stypegrid卍multiSelectColumn1 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍stypegrid卍multiSelectColumn1");
			this.stypePre = this.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("stypePre");
			this.stypeNext = this.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("stypeNext");
			global::Galbenia.Windows.Controls.Button btn__button6 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button6");
            // All twenty-one subscriptions below go to this one action object, so its handlers
            // share whatever state it holds.
            CredenceAtypeSelectorAction action = (CredenceAtypeSelectorAction)this.Action;
            // Enter in the filter box and the first button both call the same filter handler, so
            // typing and clicking filter the same way.
            this.Crefilter.EnterPress += action.doCreFilter;
            btn__button1.Click += action.doCreFilter;
            // The Atype grid uses the NonNextLayerDoubleClick event rather than RowDoubleClick,
            // unlike the Btype grid below, and it sends layer changes to a separate handler.
            this.grid.NonNextLayerDoubleClick += action.doRowDblClick;
            this.grid.LayerChange += action.doLayerChanged;
            this.btnAddNew.Click += action.doAddAtype;
            btn__button2.Click += action.doBtnSelectClick;
            this.bfilter.EnterPress += action.dobFilter;
            btn__button3.Click += action.dobFilter;
            // Double-click and Enter on a Btype row share one handler, which gives mouse and
            // keyboard the same selection path.
            this.btypegrid.RowDoubleClick += action.doBtypeGridRowDblClick;
            this.btypegrid.RowEnterPress += action.doBtypeGridRowDblClick;
            // The Btype and Stype grids both send BeforeDataBind to the same handler, so any
            // change to that handler affects both pages.
            this.btypegrid.BeforeDataBind += action.doBindHistoryData;
            // The two multi-select columns use different handlers: doCheckBox for Btype and
            // doCheckSBox for Stype.
            col__卍btypegrid卍multiSelectColumn1.Change += action.doCheckBox;
            this.addBtype.Click += action.doAddBtype;
            btn__button4.Click += action.doBtypeBtnSelectClick;
            this.sfilter.EnterPress += action.dosFilter;
            btn__button5.Click += action.dosFilter;
            // Like Atype, the Stype grid uses NonNextLayerDoubleClick for the mouse and
            // RowEnterPress for the keyboard, and both go to one handler.
            this.stypegrid.NonNextLayerDoubleClick += action.doStypeGridRowDblClick;
            this.stypegrid.RowEnterPress += action.doStypeGridRowDblClick;
            this.stypegrid.BeforeDataBind += action.doBindHistoryData;
            col__卍stypegrid卍multiSelectColumn1.Change += action.doCheckSBox;
            // The last unnamed button confirms the Stype page; each page's confirm button has its
            // own handler.
            btn__button6.Click += action.doStypeBtnSelectClick;
        }
	}
}

/*
 * Binds a search-and-pick form over a tree grid to SearchOneTreeSingleAction. Eleven hidden fields
 * and nine text editors are fetched into fields, along with the grid and its previous and next
 * layer buttons, while three buttons stay local. Form Loading and Loaded go to doFormLoading and
 * doFormLoaded. Filtering starts from the filter box's Enter key or from __button1. A pick comes
 * from a double-click on a row without a next layer, the grid's row Enter key, or __button3.
 */
using CarpaClient.Common;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;


namespace SelneFen.Common
{
    public class SearchOneTreeSingleForm : Form
    {
        /// <summary>
        /// The hidden fields hold values that have no visible editor; they are internal, so code in
        /// the same assembly can read them once InitializeAction has run.
        /// </summary>
        internal HiddenField userid;
        
        internal HiddenField sysInputCount;
        
        internal HiddenField typeid;
        
        internal HiddenField fullname;
        
        internal HiddenField husercode;
        
        internal HiddenField stypeid;
        
        internal HiddenField sfullname;
        
        internal HiddenField ifserial;
        
        internal HiddenField serialcount;
        
        internal HiddenField mAty;
        
        internal HiddenField iscombination;
        
        /// <summary>
        /// filter feeds two routes into doFilter, its EnterPress event and __button1's click, so
        /// pressing Enter in the box and clicking the button reach the same handler.
        /// </summary>
        internal TextEdit filter;
        
        internal TextEdit usercode;
        
        internal TextEdit pfullname;
        
        internal TextEdit entrycode;
        
        internal TextEdit dwgno;
        
        internal TextEdit area;
        
        internal TextEdit type;
        
        internal TextEdit generaltype;
        
        internal TextEdit generaldwgno;
        
        internal XWGrid grid;
        
        internal XWPrevLayerButton btnPre;
        
        internal XWNextLayerButton btnNext;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.userid = base.GetControl<HiddenField>("userid");
            this.sysInputCount = base.GetControl<HiddenField>("sysInputCount");
            this.typeid = base.GetControl<HiddenField>("typeid");
            this.fullname = base.GetControl<HiddenField>("fullname");
            this.husercode = base.GetControl<HiddenField>("husercode");
            this.stypeid = base.GetControl<HiddenField>("stypeid");
            this.sfullname = base.GetControl<HiddenField>("sfullname");
            this.ifserial = base.GetControl<HiddenField>("ifserial");
            this.serialcount = base.GetControl<HiddenField>("serialcount");
            this.mAty = base.GetControl<HiddenField>("mAty");
            this.iscombination = base.GetControl<HiddenField>("iscombination");
            this.filter = base.GetControl<TextEdit>("filter");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.usercode = base.GetControl<TextEdit>("usercode");
            this.pfullname = base.GetControl<TextEdit>("pfullname");
            this.entrycode = base.GetControl<TextEdit>("entrycode");
            this.dwgno = base.GetControl<TextEdit>("dwgno");
            this.area = base.GetControl<TextEdit>("area");
            this.type = base.GetControl<TextEdit>("type");
            this.generaltype = base.GetControl<TextEdit>("generaltype");
            this.generaldwgno = base.GetControl<TextEdit>("generaldwgno");
            Button __button2;
            SearchOneTreeSingleAction __act;
            __button2 = base.GetControl<Button>("__button2");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button3;
            __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The cast fixes the action type; a different Action throws InvalidCastException
            // before Loading or Loaded are subscribed, so neither load handler would be attached.
            __act = ((SearchOneTreeSingleAction)(this.Action));
            // Loading and Loaded are subscribed inside this method, so they only reach the action
            // if InitializeAction runs before the form raises them.
            this.Loading += new System.EventHandler(__act.doFormLoading);
            this.Loaded += new System.EventHandler(__act.doFormLoaded);
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__act.doFilter);
            __button1.Click += new System.EventHandler(__act.doFilter);
            __button2.Click += new System.EventHandler(__act.doQuery);
            // NonNextLayerDoubleClick and __button3 both lead to doRowDbClick. RowEnterPress goes
            // to doEnterPress instead, which receives CancelEventArgs and so can set Cancel.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(__act.doRowDbClick);
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__act.doEnterPress);
            __button3.Click += new System.EventHandler(__act.doRowDbClick);
        }
    }
}

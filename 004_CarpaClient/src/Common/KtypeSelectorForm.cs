/*
 * Binds a selector form to a KtypeSelectorAction. The filter text box and a filter button both
 * call doFilter, so pressing Enter in the box and clicking the button run the same handler. A grid
 * double-click goes through NonNextLayerDoubleClick to doRowDblClick, btnAdd calls doAddKtype, and
 * the OK button calls doBtnSelectClick.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Common
{
    public class KtypeSelectorForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField mKty;
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// The previous-layer and next-layer buttons are only looked up; no handler is attached to
        /// them in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button btnAdd;
        internal Galbenia.Windows.Controls.HSpacer HSpacerAdd;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.mKty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mKty");
            this.filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button btnfilter = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.HSpacerAdd = base.GetControl<Galbenia.Windows.Controls.HSpacer>("HSpacerAdd");
            Galbenia.Windows.Controls.Button btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            KtypeSelectorAction _action = ((KtypeSelectorAction)(this.Action));

            this.Loading += _action.onLoading;
            this.filter.EnterPress += _action.doFilter;
            btnfilter.Click += _action.doFilter;
            // This grid subscribes to NonNextLayerDoubleClick where other forms use
            // RowDoubleClick, so doRowDblClick is bound to that event only.
            this.grid.NonNextLayerDoubleClick += _action.doRowDblClick;
            this.btnAdd.Click += _action.doAddKtype;
            btnOk.Click += _action.doBtnSelectClick;
        }
    }
}

/*
 * Wires a searchable, layered selector form to an EtypeSelectorByCustomAction. InitializeAction
 * fetches the search panel, the filter text edit, the grid and the previous and next layer
 * buttons, then subscribes the handlers. Pressing Enter in filter runs doSearch, and the first
 * unnamed button runs doSearchData. A NonNextLayerDoubleClick on the grid runs doRowDbl_Click, and
 * the second unnamed button runs doBtnSelectClick.
 */
using CarpaClient.Base;
namespace SelneFen.Base
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class EtypeSelectorByCustomForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HPanel SearchPnl;
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// The layer buttons are stored without any subscription in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.SearchPnl = this.GetControl<Galbenia.Windows.Controls.HPanel>("SearchPnl");
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The casts below select EnterPress as seen on TextEditBase and
            // NonNextLayerDoubleClick as seen on XWGrid.
            EtypeSelectorByCustomAction __action = (EtypeSelectorByCustomAction)this.Action;
            ((Galbenia.Windows.Controls.TextEditBase)(this.filter)).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doSearch);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__action.doSearchData);
            ((Galbenia.Windows.Controls.XWGrid)(this.grid)).NonNextLayerDoubleClick += new System.EventHandler(__action.doRowDbl_Click);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(__action.doBtnSelectClick);
        }
    }
}

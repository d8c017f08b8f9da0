/*
 * Connects an operator search form to SearchOperatorAction through the form's Loading and Loaded
 * events, filtering from a text box or a button, and picking a row by double-click, Enter or a
 * confirm button. All controls are looked up by name first and every handler is attached
 * afterwards, so each subscription relies on a field or local already fetched above it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common {
    public class SearchOperatorForm:Form {
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        protected override void InitializeAction() {
            this.filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            SearchOperatorAction action = ((SearchOperatorAction)(this.Action));
            this.Loading += new System.EventHandler(action.doFormLoading);
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            // Pressing Enter in the filter box and clicking __button1 both reach doFilter, so the
            // two ways of searching share one code path.
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            __button1.Click += new System.EventHandler(action.doFilter);
            // Row selection has three entries: doRowDbClick, doEnterPress, whose CancelEventArgs
            // lets the handler set Cancel, and doConfirm on __button2. btnPre and btnNext get no
            // handler here.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDbClick);
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            __button2.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

/*
 * Connects a selector form's filter box, grid, layer buttons and two unnamed buttons to a
 * StypeSelectorAction. The form's Loading event calls onLoading; filtering runs from both the
 * Enter key in the filter box and ___button1; and a choice comes either from the grid's
 * NonNextLayerDoubleClick event or from ___button2.
 */
namespace CarpaClient.Common
{
    using System;
    using Galbenia.Windows.Controls;

    #region StypeSelectorForm
    public class StypeSelectorForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit filter;

        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;

        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button ___button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button ___button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            // The explicit cast throws InvalidCastException unless Action is a
            // StypeSelectorAction.
            CarpaClient.Common.StypeSelectorAction thisAction = ((CarpaClient.Common.StypeSelectorAction)(this.Action));
            this.Loading += new System.EventHandler(thisAction.onLoading);
            // doFilter is bound here to an EventHandler<EnterPressEventArgs> and below to a plain
            // EventHandler, so the doFilter method group must fit both delegate types.
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(thisAction.doFilter);
            ___button1.Click += new System.EventHandler(thisAction.doFilter);
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(thisAction.doRowDblClick);
            ___button2.Click += new System.EventHandler(thisAction.doBtnSelectClick);
        }

        public StypeSelectorForm()
        {
        }
    }
    #endregion
}

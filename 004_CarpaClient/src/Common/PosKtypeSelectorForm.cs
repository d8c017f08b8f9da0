/*
 * Presents a filterable grid with previous-layer and next-layer buttons, an add button and a
 * select button, all wired to a PosKtypeSelectorAction. onLoading is attached to the form's
 * Loading event rather than to Loaded, which the other forms here use.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class PosKtypeSelectorForm : Form
    {
        #region 设计器生成的代码
        internal HiddenField mKty;
        internal TextEdit filter;
        internal XWGrid grid;
        /// <summary>
        /// btnPre and btnNext are kept as fields but receive no handlers in this method.
        /// </summary>
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnAdd;
        internal HSpacer HSpacerAdd;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.mKty = this.GetControl<HiddenField>("mKty");

            this.filter = this.GetControl<TextEdit>("filter");

            Button __button1 = this.GetControl<Button>("__button1");

            this.grid = this.GetControl<XWGrid>("grid");

            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");

            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");

            this.btnAdd = this.GetControl<Button>("btnAdd");

            this.HSpacerAdd = this.GetControl<HSpacer>("HSpacerAdd");

            Button __button2 = this.GetControl<Button>("__button2");

            var action = (PosKtypeSelectorAction)this.Action;

            this.Loading += action.onLoading;

            // Pressing Enter in the filter box and clicking __button1 both reach doFilter.
            this.filter.EnterPress += action.doFilter;

            __button1.Click += action.doFilter;

            // doRowDblClick is attached to NonNextLayerDoubleClick rather than RowDoubleClick, so
            // XWGrid decides which double-clicks raise it.
            grid.NonNextLayerDoubleClick += action.doRowDblClick;

            btnAdd.Click += action.doAddKtype;

            __button2.Click += action.doBtnSelectClick;

        }
        #endregion
    }
}

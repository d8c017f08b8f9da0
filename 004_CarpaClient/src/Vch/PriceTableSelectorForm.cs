/*
 * Builds a price-table selector dialog. The query fields shusercode, shfullname, Currency,
 * shexplain and shcomment and a grid are resolved by name, and two buttons are fetched as
 * "__button1" and "__button2". Clicking the first runs Query, double-clicking a grid row runs
 * RowSelected, and clicking the second runs doOK, all on the form's PriceTableSelectorAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
namespace CarpaClient.Vch
{
    public class PriceTableSelectorForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit shusercode;
        internal Galbenia.Windows.Controls.TextEdit shfullname;
        internal Galbenia.Windows.Controls.XWSelectorEdit Currency;
        internal Galbenia.Windows.Controls.TextEdit shexplain;
        internal Galbenia.Windows.Controls.TextEdit shcomment;
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            shusercode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("shusercode");
            shfullname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("shfullname");
            Currency = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Currency");
            shexplain = base.GetControl<Galbenia.Windows.Controls.TextEdit>("shexplain");
            shcomment = base.GetControl<Galbenia.Windows.Controls.TextEdit>("shcomment");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            PriceTableSelectorAction action = (PriceTableSelectorAction)base.Action;
            button1.Click += action.Query;
            // A row double-click and a click on the second button go to different handlers,
            // RowSelected and doOK, so a change to one does not alter the other.
            grid.RowDoubleClick += action.RowSelected;
            button2.Click += action.doOK;
        }

        public PriceTableSelectorForm()
        {
        }
    }
}

/*
 * Binds three text edits, the GoodsList grid and three locally held buttons, then routes them to a
 * DiySysBgApointedGoodsAction. __button1 goes to doFindGoods, a GoodsList double-click to
 * doSelected, __button2 to doShowPtypeinfo and __button3 to ApointGoods.
 */
namespace CarpaClient.Test.DIYsys
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Controls.Primitives;

    public class DiySysBgApointedGoodsForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit edusercode;
        internal Galbenia.Windows.Controls.TextEdit edfullname;
        internal Galbenia.Windows.Controls.TextEdit edentrycode;
        internal Galbenia.Windows.Controls.XWGrid GoodsList;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.edusercode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edusercode");
            this.edfullname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edfullname");
            this.edentrycode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edentrycode");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.GoodsList = base.GetControl<Galbenia.Windows.Controls.XWGrid>("GoodsList");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // If Action is of another type, the cast throws and none of the four subscriptions
            // below is made.
            DiySysBgApointedGoodsAction action = ((DiySysBgApointedGoodsAction)(this.Action));
            __button1.Click += new EventHandler(action.doFindGoods);
            this.GoodsList.RowDoubleClick += new EventHandler(action.doSelected);
            __button2.Click += new EventHandler(action.doShowPtypeinfo);
            // ApointGoods is the one handler here without the do prefix, and the name must match
            // the action's method exactly or this line will not compile.
            __button3.Click += new EventHandler(action.ApointGoods);
        }
    }
}

/*
 * Binds a product query grid, a label and three buttons. The first button runs the detail handler,
 * which double-clicking a row also runs. The other two buttons go to doShowZeroHidden and
 * doShowZero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.LendBorrow
{
    // 表单类：LineProductQuery
	public class LineProductQueryForm : Form
	{
        internal global::Galbenia.Windows.Controls.TextLabel stype;

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.Button btnHidden;

        internal global::Galbenia.Windows.Controls.Button btnShow;

        protected override void InitializeAction()
        {
			this.stype = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("stype");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			// Unlike the first button, btnHidden and btnShow are stored in fields, so other code
			// in the assembly can reach them through their internal access.
			this.btnHidden = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnHidden");
			this.btnShow = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnShow");
            LineProductQueryAction action = (LineProductQueryAction)this.Action;
            this.grid.RowDoubleClick += action.doShowDetail;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            btn__button1.Click += action.doShowDetail;
            this.btnHidden.Click += action.doShowZeroHidden;
            this.btnShow.Click += action.doShowZero;
        }
	}
}

/*
 * Wires a search dialog: a text box and a search button both run the query. A result row can be
 * picked by double-click, by Enter or with the OK button, and all three go through one handler. A
 * continue button adds an entry, and the form's Closing event also goes to the action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{
    // 表单类：SearchExpOrComSingle
	public class SearchExpOrComSingleForm : Form
	{
        internal global::Galbenia.Windows.Controls.HiddenField typeid;

        internal global::Galbenia.Windows.Controls.HiddenField fullname;

        internal global::Galbenia.Windows.Controls.TextEdit content;

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
			this.typeid = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("typeid");
			this.fullname = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("fullname");
			this.content = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("content");
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			// The second and third unnamed buttons get readable local names here, while the lookup
			// strings keep the numbered control names.
			global::Galbenia.Windows.Controls.Button btnContinue = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
            SearchExpOrComSingleAction action = (SearchExpOrComSingleAction)this.Action;
            // Closing is attached like the control events, so the action's close handler runs
            // whenever this form raises Closing.
            this.Closing += action.thCloseing;
            this.content.EnterPress += action.doQuery;
            btn__button1.Click += action.doQuery;
            this.grid.NonNextLayerDoubleClick += action.doRowDbClick;
            this.grid.RowEnterPress += action.doRowDbClick;
            btnContinue.Click += action.doAdd;
            btnOk.Click += action.doRowDbClick;
        }
	}
}

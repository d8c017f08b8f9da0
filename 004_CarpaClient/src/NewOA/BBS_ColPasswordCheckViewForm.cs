/*
 * Gets one grid and one unnamed button and sends the button's Click to the action's DoReadme
 * handler; the grid is stored but has no event attached here, so working with the grid runs no
 * code from this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.NewOA
{
    // 表单类：BBS_ColPasswordCheckView
	public class BBS_ColPasswordCheckViewForm : Form
	{
        internal global::Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            BBS_ColPasswordCheckViewAction action = (BBS_ColPasswordCheckViewAction)this.Action;
            btn__button1.Click += action.DoReadme;
        }
	}
}

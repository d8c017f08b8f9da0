/*
 * Fetches the typeid hidden field and the menuDescrtion memo box, and sends the single button's
 * Click to BBS_ColExplainAction.doOK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
    public class BBS_ColExplainForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField typeid;
        internal Galbenia.Windows.Controls.MemoEdit menuDescrtion;

        protected override void InitializeAction()
        {
            // typeid and menuDescrtion get no handler here; they are stored in fields only.
            typeid = GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            menuDescrtion = GetControl<Galbenia.Windows.Controls.MemoEdit>("menuDescrtion");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            button1.Click += (button1.Action as BBS_ColExplainAction).doOK;
        }
    }
}

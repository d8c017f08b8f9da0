/*
 * Prepares a VIP integral change query form: a hidden branchid, the vipcardno and Employee
 * selectors and a result grid are fetched by name, and __button1 runs doStat on
 * UVipQryIntegralModifyAction.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Common;
using CarpaClient.Common;

namespace CarpaClient.Vip
{
    public class UVipQryIntegralModifyForm : Form
    {
        /// <summary>
        /// branchid is a HiddenField here rather than a selector, so this screen shows the user no
        /// control for choosing a branch.
        /// </summary>
        internal HiddenField branchid;
        internal XWSelectorEdit vipcardno;
        internal XWSelectorEdit Employee;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            branchid = GetControl<HiddenField>("branchid");
            vipcardno = GetControl<XWSelectorEdit>("vipcardno");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            UVipQryIntegralModifyAction action = (UVipQryIntegralModifyAction)Action;
            __button1.Click += new EventHandler(action.doStat);
        }
    }
}

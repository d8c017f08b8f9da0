/*
 * Wires a grid-only selection form: after the grid is fetched by name, three buttons are routed to
 * the GroupAtypeAction's SelectAll, CancleAll and SelectOk handlers.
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

namespace CarpaClient.Account
{
    public class GroupAtypeForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            // The buttons are kept only as locals, because nothing in this form uses them after
            // their Click subscriptions below.
            Button __button1 = GetControl<Button>("__button1");
            Button __button2 = GetControl<Button>("__button2");
            Button __button3 = GetControl<Button>("__button3");
            GroupAtypeAction action = (GroupAtypeAction)Action;
            __button1.Click += new EventHandler(action.SelectAll);
            __button2.Click += new EventHandler(action.CancleAll);
            __button3.Click += new EventHandler(action.SelectOk);
        }
    }
}

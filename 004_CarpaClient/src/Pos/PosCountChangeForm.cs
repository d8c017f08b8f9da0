/*
 * Binds a memo editor and one button, and sends the button's clicks to
 * PosCountChangeAction.PosCountChange.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Pos
{
    public class PosCountChangeForm : Form
    {
        internal Galbenia.Windows.Controls.MemoEdit mesMemo;
        internal Galbenia.Windows.Controls.Button b_poscount;

        public PosCountChangeForm()
        {
        }

        protected override void InitializeAction()
        {
            mesMemo = GetControl<Galbenia.Windows.Controls.MemoEdit>("mesMemo");
            b_poscount = GetControl<Galbenia.Windows.Controls.Button>("b_poscount");

            // The cast throws InvalidCastException if Action is any other type.
            var action = (PosCountChangeAction)Action;
            b_poscount.Click += action.PosCountChange;
        }
    }
}

/*
 * Wires the BBS desktop form: a list view and six buttons are fetched by key, and each button's
 * Click goes to its own BBS_DesktopAction handler, with no handler shared between buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
    public class BBS_DesktopForm : Form
    {
        /// <summary>
        /// listDesktop gets no event in this method; it is only stored in a field.
        /// </summary>
        internal Galbenia.Windows.Controls.ListView listDesktop;
        internal Galbenia.Windows.Controls.Button seach;
        internal Galbenia.Windows.Controls.Button viewNews;
        internal Galbenia.Windows.Controls.Button viewRestore;

        protected override void InitializeAction()
        {
            listDesktop = GetControl<Galbenia.Windows.Controls.ListView>("listDesktop");
            seach = GetControl<Galbenia.Windows.Controls.Button>("seach");
            viewNews = GetControl<Galbenia.Windows.Controls.Button>("viewNews");
            viewRestore = GetControl<Galbenia.Windows.Controls.Button>("viewRestore");
            // The three unnamed buttons stay in locals; by key order they are wired to doTakeItem,
            // doTakeSequence and doIntegral.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button button3 = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // Each handler comes from the button's own Action cast to BBS_DesktopAction; an Action
            // of another type makes the cast null and the subscription throw
            // NullReferenceException.
            seach.Click += (seach.Action as BBS_DesktopAction).doSearch;
            viewNews.Click += (viewNews.Action as BBS_DesktopAction).doViewNews;
            viewRestore.Click += (viewRestore.Action as BBS_DesktopAction).doViewRestore;
            button1.Click += (button1.Action as BBS_DesktopAction).doTakeItem;
            button2.Click += (button2.Action as BBS_DesktopAction).doTakeSequence;
            button3.Click += (button3.Action as BBS_DesktopAction).doIntegral;
        }
    }
}

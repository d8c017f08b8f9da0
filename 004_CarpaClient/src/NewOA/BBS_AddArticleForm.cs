/*
 * Looks up the form's one named control, a WebBrowser kept in wb, and casts Action to
 * BBS_AddArticleAction. No event handler is attached.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
    public class BBS_AddArticleForm : Form
    {
        internal WebBrowser wb;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.wb = base.GetControl<WebBrowser>("wb");
            BBS_AddArticleAction action = ((BBS_AddArticleAction)(this.Action));
        }
    }
}

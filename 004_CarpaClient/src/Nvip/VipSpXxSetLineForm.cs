/*
 * Looks up three buttons by name and attaches each one's Click to doFilter, doModify or
 * doBatchModify on a VipSpXxSetLineAction; no other events are wired.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Nvip
{
    public partial class VipSpXxSetLineForm : Form
    {
        protected override void InitializeAction()
        {
            // These lookups rely on the markup names; a missing control would give null and its
            // Click subscription would throw.
            Galbenia.Windows.Controls.Button filterButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button modifyButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button batchModifyButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");

            filterButton.Click += ((VipSpXxSetLineAction)(this.Action)).doFilter;
            modifyButton.Click += ((VipSpXxSetLineAction)(this.Action)).doModify;
            batchModifyButton.Click += ((VipSpXxSetLineAction)(this.Action)).doBatchModify;
        }
    }
}

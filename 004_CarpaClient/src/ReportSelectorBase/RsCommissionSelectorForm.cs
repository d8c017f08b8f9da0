/*
 * Fetches a filter box, a search button, a grid and a button for RsCommissionSelectorForm and
 * casts its Action, without attaching any event handler here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using System.Windows.Controls.Primitives;
using CarpaClient.Controls;

using CarpaClient.Utils;
using CarpaClient.Common;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 实体选择
    /// </summary>
    public class RsCommissionSelectorForm : Form
    {
        internal TextEdit filter;
        internal Button search;
        internal XWGrid grid;
        internal Button btn;

        #region Initialize Code
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.filter = this.GetControl<TextEdit>("filter");
            this.search = this.GetControl<Button>("search");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btn = this.GetControl<Button>("btn");
            // The cast throws InvalidCastException if Action is not a RsCommissionSelectorAction,
            // even though the local is not used afterwards.
            RsCommissionSelectorAction action_ = (RsCommissionSelectorAction)this.Action;
		}
        #endregion
    }
}

/*
 * Binds the stored-consume list to NVipStoredConsumeListAction. The grid and report action are
 * stored in fields, and only btnFilter is wired, to doFilter.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.Nvip
{
    public class NVipStoredConsumeListForm : Form
    {
        internal XWGrid grid;
        internal ReportAction NVipStoredConsumeList;
        internal Button btnFilter;

        protected override void InitializeAction()
        {
            grid = this.GetControl<XWGrid>("grid");
            NVipStoredConsumeList = this.GetControl<ReportAction>("NVipStoredConsumeList");
            btnFilter = this.GetControl<Button>("btnFilter");
            // If Action is another type, the cast throws InvalidCastException before btnFilter is
            // wired.
            NVipStoredConsumeListAction action = (NVipStoredConsumeListAction)Action;

            this.btnFilter.Click += action.doFilter;

        }
    }

}

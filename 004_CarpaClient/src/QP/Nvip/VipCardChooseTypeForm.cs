/*
 * Form for a page with a single grid: InitializeAction looks up the control named "grid" and keeps
 * it for the action, and no events are wired here.
 */
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Common;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// VipCardChooseTypeForm 是一个页面。
    /// </summary>
    public class VipCardChooseTypeForm : Form
    {
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
        }

        public VipCardChooseTypeForm()
        {
        }
    }
}

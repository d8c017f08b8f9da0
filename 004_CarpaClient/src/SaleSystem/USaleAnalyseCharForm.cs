/*
 * Hooks the chart screen's two drop-downs, grid and button to USaleAnalyseCharAction. Each
 * drop-down has its own change handler, the grid calls the action before and after data binding
 * through DoBeforeDataBind and DoAfterDataBind, and __button1 calls DoshowPicture.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.SaleSystem
{
    public class USaleAnalyseCharForm : Form
    {
        internal DropDownEdit xmdrp;
        internal DropDownEdit sjdrp;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.xmdrp = base.GetControl<DropDownEdit>("xmdrp");
            this.sjdrp = base.GetControl<DropDownEdit>("sjdrp");
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button1 = base.GetControl<Button>("__button1");
            CarpaClient.SaleSystem.USaleAnalyseCharAction USaleAnalyseCharAction = (CarpaClient.SaleSystem.USaleAnalyseCharAction) this.Action;
            this.xmdrp.Change += new EventHandler(USaleAnalyseCharAction.xmdrpchange);
            this.sjdrp.Change += new EventHandler(USaleAnalyseCharAction.sjdrpchange);
            // Both binding events are subscribed on the grid field, so grid must already be
            // assigned above when these lines run.
            this.grid.BeforeDataBind += new EventHandler(USaleAnalyseCharAction.DoBeforeDataBind);
            this.grid.AfterDataBind += new EventHandler(USaleAnalyseCharAction.DoAfterDataBind);
            __button1.Click += new EventHandler(USaleAnalyseCharAction.DoshowPicture);
        }
    }
}

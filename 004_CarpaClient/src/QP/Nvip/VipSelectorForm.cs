/*
 * Hooks a VIP card picker to VipSelectorAction. Five hidden fields and a grid are fetched by name,
 * and both a row double-click and __button1 call doConfirm.
 */
namespace CarpaClient.QP.Nvip
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;

    public class VipSelectorForm : Form
    {
        /// <summary>
        /// None of the hidden fields gets a handler; because they are internal, other types in the
        /// same assembly can reach them.
        /// </summary>
        internal HiddenField vipcardid;
        internal HiddenField vipcardcode;
        internal HiddenField BName;
        internal HiddenField CartdState;
        internal HiddenField EndDate;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            this.vipcardid = base.GetControl<HiddenField>("vipcardid");
            this.vipcardcode = base.GetControl<HiddenField>("vipcardcode");
            this.BName = base.GetControl<HiddenField>("BName");
            this.CartdState = base.GetControl<HiddenField>("CartdState");
            this.EndDate = base.GetControl<HiddenField>("EndDate");

            this.grid = base.GetControl<XWGrid>("grid");
            Button __button1 = base.GetControl<Button>("__button1");
            VipSelectorAction action = (VipSelectorAction)base.Action;
            // The double-click and the button share doConfirm, so confirming a row behaves the
            // same either way.
            this.grid.RowDoubleClick += new EventHandler(action.doConfirm);
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}

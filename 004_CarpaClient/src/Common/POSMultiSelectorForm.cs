/*
 * Binds a filter box, a grid, and previous and next layer buttons. Enter in filter and the
 * __button1 click go to doFilter, and the __button2 click goes to doConfirm on the
 * POSMultiSelectorAction.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Common
{
    public class POSMultiSelectorForm : Form
    {
        internal TextEdit filter;

        internal XWGrid grid;

        internal XWPrevLayerButton btnPre;

        internal XWNextLayerButton btnNext;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.filter = base.GetControl<TextEdit>("filter");
            Button button__button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // btnPre and btnNext are fetched and stored but get no handlers here. Whatever they do
            // is left to the controls themselves or to other code.
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            Button button__button2 = base.GetControl<Button>("__button2");
            POSMultiSelectorAction action = (POSMultiSelectorAction)base.Action;
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            button__button.Click += new EventHandler(action.doFilter);
            button__button2.Click += new EventHandler(action.doConfirm);
        }
    }
}

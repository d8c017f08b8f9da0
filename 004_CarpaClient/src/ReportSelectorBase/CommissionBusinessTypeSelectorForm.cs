/*
 * Connects a selector dialog's filter box, grid and layer buttons to a
 * CommissionBusinessTypeSelectorAction. Controls are fetched by layout name first, and handlers
 * are subscribed after that. Filtering reaches doFilter both from Enter in the filter box and from
 * the first button, so any change to doFilter affects both paths.
 */
using System;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.ReportSelectorBase
{
    public class CommissionBusinessTypeSelectorForm : Form
    {
        internal TextEdit filter;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        protected override void InitializeAction()
        {
            this.filter = this.GetControl<TextEdit>("filter");
            // The two unnamed buttons are kept only as locals, so after this method finishes
            // nothing else can reach them.
            Button __button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = this.GetControl<Button>("__button2");
            CommissionBusinessTypeSelectorAction action = ((CommissionBusinessTypeSelectorAction)(this.Action));
            this.Loaded += new EventHandler(action.doFormLoaded);
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            __button1.Click += new EventHandler(action.doFilter);
            // Enter on a row passes CancelEventArgs, so doEnterPress can cancel it; double-clicks
            // arrive through NonNextLayerDoubleClick, not a plain row double-click.
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doRowDbClick);
            __button2.Click += new EventHandler(action.doConfirm);
        }
    }
}

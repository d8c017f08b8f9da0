/*
 * Connects a layered list grid and three unnamed buttons to DepYsCxListAction. InitializeAction
 * first resolves the controls by name and then subscribes the action's handlers, so the lookups
 * must come before the subscriptions that dereference them.
 */
namespace CarpaClient.Account
{
    using System;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;

    public class DepYsCxListForm : Form
    {
        internal HiddenField ntype;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        protected override void InitializeAction()
        {
            ntype = base.GetControl<HiddenField>("ntype");
            grid = base.GetControl<XWGrid>("grid");
            btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            // These three buttons are held only in locals, so once this method returns the form
            // keeps no reference to them beyond their subscriptions.
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            DepYsCxListAction _this = (DepYsCxListAction)base.Action;
            grid.RowMouseEnter += _this.doRowMouseEnter;
            grid.NonNextLayerDoubleClick += _this.doShowDwDetail;
            // Shares doShowDwDetail with the grid's NonNextLayerDoubleClick, so this button and
            // that double-click run the same handler.
            __button1.Click += _this.doShowDwDetail;
            __button2.Click += _this.doShowZyDetail;
            __button3.Click += _this.doShowLine;
        }
    }
}

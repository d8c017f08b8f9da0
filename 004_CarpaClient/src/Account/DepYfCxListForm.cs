/*
 * Fetches a layered list grid, its previous and next layer buttons, and three plain buttons by
 * name, then hooks them to DepYfCxListAction. The grid's NonNextLayerDoubleClick and __button1
 * both reach doShowDwDetail, so a double-click and a button press open the same detail. The other
 * two buttons go to doShowZyDetail and doShowLine.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Account
{
    public class DepYfCxListForm : Form
    {
        internal HiddenField ntype;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        public DepYfCxListForm()
        {
        }

        protected override void InitializeAction()
        {
            this.ntype = this.GetControl<HiddenField>("ntype");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");

            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");

            DepYfCxListAction action = (DepYfCxListAction)this.Action;
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // The event routed here is NonNextLayerDoubleClick rather than RowDoubleClick, and
            // btnPre and btnNext get no handlers in this method.
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDwDetail);
            __button1.Click += new EventHandler(action.doShowDwDetail);
            __button2.Click += new EventHandler(action.doShowZyDetail);
            __button3.Click += new EventHandler(action.doShowLine);
        }
    }
}

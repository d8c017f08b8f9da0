/*
 * Wires a layered multi-select selector to VerifyStypeSelectorAction. Filtering runs from Enter in
 * txtSearch or from the first button. The grid reports Enter on a row, data binding completion,
 * row double-clicks and layer changes, and a multi-select column reports its changes. The second
 * button confirms. Every handler is a method of the one action instance obtained by casting
 * this.Action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class VerifyStypeSelectorForm : Form
    {
        internal TextEdit txtSearch;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        public VerifyStypeSelectorForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.txtSearch = this.GetControl<TextEdit>("txtSearch");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            // The multi-select column is fetched by its full name and kept local, needed only for
            // the Change subscription below.
            MultiSelectColumn multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            EventHandler<EnterPressEventArgs> action5 = ((VerifyStypeSelectorAction)this.Action).doFilter;
            this.txtSearch.EnterPress += action5;

            EventHandler action51 = ((VerifyStypeSelectorAction)this.Action).doFilter;
            button1.Click += action51;

            // EnterPress receives CancelEventArgs from RowEnterPress, giving the action a Cancel
            // flag for that keypress.
            EventHandler<System.ComponentModel.CancelEventArgs> action = ((VerifyStypeSelectorAction)this.Action).EnterPress;
            this.grid.RowEnterPress += action;

            // AfterDataBind hands control to the action whenever the grid raises that event after
            // binding.
            EventHandler action2 = ((VerifyStypeSelectorAction)this.Action).AfterDataBind;
            this.grid.AfterDataBind += action2;

            EventHandler action3 = ((VerifyStypeSelectorAction)this.Action).DoubleClick;
            this.grid.RowDoubleClick += action3;

            // DoLayerChanging receives XWGridLayerChangingEventArgs; no other form here handles a
            // grid's LayerChanging event.
            EventHandler<XWGridLayerChangingEventArgs> action4 = ((VerifyStypeSelectorAction)this.Action).DoLayerChanging;
            this.grid.LayerChanging += action4;

            // ckOnChange gets a ColumnChangeEventArgs from the multi-select column.
            EventHandler<ColumnChangeEventArgs> action21 = ((VerifyStypeSelectorAction)this.Action).ckOnChange;
            multiSelectColumn1.Change += action21;

            // The second unnamed button confirms through doConfirm, which is the last subscription
            // made.
            EventHandler action6 = ((VerifyStypeSelectorAction)this.Action).doConfirm;
            button2.Click += action6;

        }
    }
}

/*
 * Connects a layered bank account selector to Te_BankATypeSelectorAction. Enter in txtSearch and
 * the first button call doFilter. In the grid, Enter on a row calls doEnterPress, RowDoubleClick
 * calls doConfirm and NonNextLayerDoubleClick calls doRowDbClick. The second button also calls
 * doConfirm.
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
    public class Te_BankATypeSelectorForm : Form
    {
        internal TextEdit txtSearch;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        public Te_BankATypeSelectorForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.txtSearch = this.GetControl<TextEdit>("txtSearch");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            // doFilter is attached to both EnterPress and the first button's Click, so both inputs
            // run the same filtering method.
            EventHandler<EnterPressEventArgs> action5 = ((Te_BankATypeSelectorAction)this.Action).doFilter;
            this.txtSearch.EnterPress += action5;

            EventHandler action51 = ((Te_BankATypeSelectorAction)this.Action).doFilter;
            button1.Click += action51;

            EventHandler<System.ComponentModel.CancelEventArgs> action = ((Te_BankATypeSelectorAction)this.Action).doEnterPress;
            this.grid.RowEnterPress += action;

            // RowDoubleClick goes straight to doConfirm, the same method as the second button,
            // rather than to doRowDbClick.
            EventHandler action2 = ((Te_BankATypeSelectorAction)this.Action).doConfirm;
            this.grid.RowDoubleClick += action2;

            // NonNextLayerDoubleClick is a separate grid event with its own handler, doRowDbClick.
            EventHandler action3 = ((Te_BankATypeSelectorAction)this.Action).doRowDbClick;
            this.grid.NonNextLayerDoubleClick += action3;

            EventHandler action4 = ((Te_BankATypeSelectorAction)this.Action).doConfirm;
            button2.Click += action4;
        }


    }
}

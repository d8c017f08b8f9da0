/*
 * Routes events in a unit-conversion grid form to BillPTypeUnitConvertAction. A row double-click,
 * Enter on a row and the Confirm button all call OnConfirm. The button in either of two selector
 * columns calls SelectPtypeUnit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class BillPTypeUnitConvertForm : Form
    {
        internal HiddenField ReturnData;
        internal XWGrid grid;
        internal Galbenia.Windows.Controls.Button Confirm;

        public BillPTypeUnitConvertForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.ReturnData = this.GetControl<HiddenField>("ReturnData");
            this.grid = this.GetControl<XWGrid>("grid");
            // The two selector columns are fetched by their full control names and kept only as
            // locals, because they are needed just to attach the ButtonClick handlers below.
            SelectorColumn selectorColumn1 = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
            SelectorColumn selectorColumn2 = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn2");
            this.Confirm = this.GetControl<Galbenia.Windows.Controls.Button>("Confirm");

            EventHandler action = ((BillPTypeUnitConvertAction)this.Action).OnConfirm;
            this.grid.RowDoubleClick += action;

            // OnConfirm is bound as both EventHandler and EventHandler<CancelEventArgs>. This
            // compiles either through an overload or because a method taking EventArgs also
            // accepts the derived CancelEventArgs.
            EventHandler<System.ComponentModel.CancelEventArgs> action21 = ((BillPTypeUnitConvertAction)this.Action).OnConfirm;
            this.grid.RowEnterPress += action21;

            // Both columns share SelectPtypeUnit, so any difference in behavior between them has
            // to come from the sender or the event arguments.
            EventHandler<SelectorButtonClickEventArgs> action3 = ((BillPTypeUnitConvertAction)this.Action).SelectPtypeUnit;
            selectorColumn1.ButtonClick += action3;

            EventHandler<SelectorButtonClickEventArgs> action4 = ((BillPTypeUnitConvertAction)this.Action).SelectPtypeUnit;
            selectorColumn2.ButtonClick += action4;

            EventHandler action61 = ((BillPTypeUnitConvertAction)this.Action).OnConfirm;
            this.Confirm.Click += action61;

        }
    }
}

/*
 * Looks up the form's named controls and keeps the hidden fields and grid in internal fields. It
 * then sends three events to the form's AcCheckItemsAction: Enter and button clicks in the grid's
 * selector column, and the confirm button's click. The hidden fields and grid get no handler here.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Account
{
	public class AcCheckItemsForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.HiddenField assitemsids;
        internal Galbenia.Windows.Controls.HiddenField returnValue;
        internal Galbenia.Windows.Controls.HiddenField assitdata;
        internal Galbenia.Windows.Controls.XWGrid grid;

       protected override void InitializeAction()
        {
            this.assitemsids = this.GetControl<Galbenia.Windows.Controls.HiddenField>("assitemsids");
            this.returnValue = this.GetControl<Galbenia.Windows.Controls.HiddenField>("returnValue");
            this.assitdata = this.GetControl<Galbenia.Windows.Controls.HiddenField>("assitdata");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The selector column and button are held only as locals, since they are needed just
            // to attach handlers.
            Galbenia.Windows.Controls.SelectorColumn selectorColumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
             // The cast throws InvalidCastException unless Action is an AcCheckItemsAction, and in
             // that case no handler is attached.
             AcCheckItemsAction action = (AcCheckItemsAction)Action;
            selectorColumn1.EnterPress += new EventHandler<SelectorEnterPressEventArgs>(action.doEnterPress);
            selectorColumn1.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.doAciClick);
            button1.Click+=new EventHandler(action.doConfirm);
            
        }
	}
}

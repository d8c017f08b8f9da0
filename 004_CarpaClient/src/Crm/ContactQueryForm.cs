using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
namespace CarpaClient.Crm {
    public class ContactQueryForm : Form
    {
        protected override void InitializeAction()
        {
            Button button1 = base.GetControl<Button>("__button1");
            // This form keeps no control fields; the confirm button is its only link to
            // ContactQueryAction.
            ContactQueryAction action = (ContactQueryAction)this.Action;
            button1.Click += new EventHandler(action.doConfirm);
        }
    }
}

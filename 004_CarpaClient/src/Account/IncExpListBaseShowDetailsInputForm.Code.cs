/*
 * Binds a small input form to its action. It looks up two radio buttons and an OK button from the
 * layout by name, then sends the OK click to IncExpListBaseShowDetailsInputAction.doConfirm.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Account
{ 
    public class IncExpListBaseShowDetailsInputForm : Galbenia.Windows.Controls.Form
    {   
        internal Galbenia.Windows.Controls.RadioButton rdoAll;
        internal Galbenia.Windows.Controls.RadioButton rdoSpecified;
        internal Galbenia.Windows.Controls.Button btnOk;
        protected override void InitializeAction()
        {
            this.rdoAll = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rdoAll");
            this.rdoSpecified = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rdoSpecified");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
        
            // The cast throws InvalidCastException if the form's Action is of another type. The
            // radio buttons get no handler here and are only stored as fields.
            IncExpListBaseShowDetailsInputAction action = (IncExpListBaseShowDetailsInputAction)this.Action;
        
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}

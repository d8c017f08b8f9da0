/*
 * Fetches the grid and the OK and close buttons of a credit prompt form into fields, and casts the
 * form's Action to LanvatoCreditPromptAction without subscribing any events in this class.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Vch
{ 
    public class LanvatoCreditPromptForm : Galbenia.Windows.Controls.Form
    {   
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.OkButton btnOk;
        internal Galbenia.Windows.Controls.CloseButton btnClose;
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.OkButton>("btnOk");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
        
            // The cast still throws InvalidCastException if the form is given another action type.
            LanvatoCreditPromptAction action = (LanvatoCreditPromptAction)this.Action;
        }
    }
}

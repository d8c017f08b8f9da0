/*
 * Binds an edit form's hidden type id, text editors, date editor, driver selector and OK button.
 * It then hooks three handlers on CarEditAction: the form's Loaded event to doLoaded, Enter in the
 * driver selector to doEnterPress, and the OK click to doOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
namespace CarpaClient.CarMgr
{
    public class CarEditForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField typeid;
        internal Galbenia.Windows.Controls.TextEdit edPlatenumber;
        internal Galbenia.Windows.Controls.TextEdit edCartype;
        internal Galbenia.Windows.Controls.DateEdit edReceptiondate;
        internal Galbenia.Windows.Controls.XWSelectorEdit edDriver;
        internal Galbenia.Windows.Controls.Button btnOk;

        protected override void InitializeAction()
        {
            this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.edPlatenumber = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edPlatenumber");
            this.edCartype = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edCartype");
            this.edReceptiondate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("edReceptiondate");
            this.edDriver = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("edDriver");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // Throws InvalidCastException if Action is not a CarEditAction, and then none of the
            // three handlers is attached.
            CarEditAction action = (CarEditAction)Action;
            // Every field is assigned above this subscription, so all of them are already set when
            // a Loaded notification reaches doLoaded.
            this.Loaded += new EventHandler(action.doLoaded);
            // Only Enter is handled on the driver selector, not Change, so picking a value
            // triggers nothing from this form's wiring until Enter is pressed.
            this.edDriver.EnterPress += new EventHandler<EnterPressEventArgs>(action.doEnterPress);
            this.btnOk.Click += new EventHandler(action.doOk);
        }
    }
}

/*
 * Binds a login time form to UserLoginTimeSetAction. The startTime and endTime text editors are
 * kept in fields, and __button1's click calls save.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;


    public class UserLoginTimeSetForm : Form
    {
        internal TextEdit startTime;
        internal TextEdit endTime;

        protected override void InitializeAction()
        {
            this.startTime = base.GetControl<TextEdit>("startTime");
            this.endTime = base.GetControl<TextEdit>("endTime");
            Button __button1 = base.GetControl<Button>("__button1");
            UserLoginTimeSetAction action = (UserLoginTimeSetAction)base.Action;
            // save is the only handler here; neither editor has one.
            __button1.Click += new EventHandler(action.save);
        }

    }
}

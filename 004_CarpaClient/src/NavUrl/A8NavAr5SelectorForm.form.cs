/*
 * Looks up the five named controls of a selector form into fields. Only one event is wired here:
 * the OK button's Click goes to A8NavAr5SelectorAction.doOk.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.NavUrl
{
    public class A8NavAr5SelectorForm : Form
    {
        internal XWSelectorEdit stypeFullName;
        internal DropDownEdit Mode;
        internal DropDownEdit Type;
        internal NumberEdit Top;
        internal Button btnOk;
        protected override void InitializeAction()
        {
            this.stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            this.Mode = GetControl<DropDownEdit>("Mode");
            this.Type = GetControl<DropDownEdit>("Type");
            this.Top = GetControl<NumberEdit>("Top");
            this.btnOk = GetControl<Button>("btnOk");




           // An Action of another type makes this cast throw InvalidCastException. btnOk must
           // already be assigned, or the subscription below throws NullReferenceException.
           A8NavAr5SelectorAction theAction = (A8NavAr5SelectorAction)this.Action;


            this.btnOk.Click += theAction.doOk;
        }
    }
}

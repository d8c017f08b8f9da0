/*
 * Binds a bill-header setup dialog: seven selector inputs (three Branch selectors, two Ktype
 * selectors, Btype and Employee) are fetched by name before SetBillHeadInfoAction is hooked in.
 * Changing the first Branch selector calls SetBtypeNewTag, and __button1 confirms through DoOk.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;

namespace CarpaClient.BillCenter
{
    public class SetBillHeadInfoForm : Form
    {
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Branch2;
        internal XWSelectorEdit sKtype2;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Branch3;

        protected override void InitializeAction()
        {
            Branch = GetControl<XWSelectorEdit>("Branch");
            sKtype = GetControl<XWSelectorEdit>("sKtype");
            Branch2 = GetControl<XWSelectorEdit>("Branch2");
            sKtype2 = GetControl<XWSelectorEdit>("sKtype2");
            sBtype = GetControl<XWSelectorEdit>("sBtype");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Branch3 = GetControl<XWSelectorEdit>("Branch3");
            Button __button1 = GetControl<Button>("__button1");
            SetBillHeadInfoAction action = (SetBillHeadInfoAction)Action;
            // Only Branch gets a Change handler. Changes to Branch2, Branch3 or any other selector
            // call no action code until __button1 is pressed.
            Branch.Change += new EventHandler(action.SetBtypeNewTag);
            __button1.Click += new EventHandler(action.DoOk);
        }
    }
}

using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock
{
    public class AllotDistQueryConfigForm : Form
    {
        internal CheckBox je;
        internal CheckBox dbc;
        protected override void InitializeAction()
        {
            je = GetControl<CheckBox>("je");
            dbc = GetControl<CheckBox>("dbc");
            // The button is kept only in a local.
            Button _Button1;
            _Button1 = GetControl<Button>("__button1");
            AllotDistQueryConfigAction _AllotDistQueryConfigAction = (AllotDistQueryConfigAction)this.Action;
            _Button1.Click += new EventHandler(_AllotDistQueryConfigAction.doConfirm);
        }
    }
}

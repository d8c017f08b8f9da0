using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Serial
{
    public class LendSerialDealFilterForm : Form
    {
        internal HiddenField tag;
        internal HiddenField hstate;
        internal HiddenField tablename;
        internal TextEdit serial;
        internal DropDownEdit state;
        protected override void InitializeAction()
        {
            tag = GetControl<HiddenField>("tag");
            hstate = GetControl<HiddenField>("hstate");
            tablename = GetControl<HiddenField>("tablename");
            serial = GetControl<TextEdit>("serial");
            state = GetControl<DropDownEdit>("state");
            // The cast still requires the form's Action to be a LendSerialDealFilterAction and
            // throws InvalidCastException otherwise.
            LendSerialDealFilterAction _LendSerialDealFilterAction = (LendSerialDealFilterAction)this.Action;
        }
    }
}

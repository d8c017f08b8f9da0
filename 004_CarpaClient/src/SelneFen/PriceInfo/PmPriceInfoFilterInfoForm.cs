/*
 * Binds a filter-entry form to PmPriceInfoFilterInfoAction: three text editors and a drop-down are
 * stored in internal fields, and the confirm button calls doConfirm. Only the button raises a
 * subscribed event here; the editors are fetched so their values can be read, not subscribed to.
 */
using CarpaClient.PriceInfo;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;

namespace SelneFen.PriceInfo
{
    public class PmPriceInfoFilterInfoForm : Form
    {
        internal TextEdit usercode;
        
        internal TextEdit fullname;
        
        internal TextEdit entrycode;
        
        internal DropDownEdit edproperty;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.usercode = base.GetControl<TextEdit>("usercode");
            this.fullname = base.GetControl<TextEdit>("fullname");
            this.entrycode = base.GetControl<TextEdit>("entrycode");
            this.edproperty = base.GetControl<DropDownEdit>("edproperty");
            Button __button1;
            PmPriceInfoFilterInfoAction __act;
            __button1 = base.GetControl<Button>("__button1");
            // If Action is of another type, this cast throws and doConfirm is never attached.
            __act = ((PmPriceInfoFilterInfoAction)(this.Action));
            __button1.Click += new System.EventHandler(__act.doConfirm);
        }
    }
}

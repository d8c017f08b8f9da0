/*
 * Loads twenty named settings controls into fields: twelve standalone check boxes, three check box
 * and drop-down pairs, and two radio buttons. Only the unnamed button gets a handler,
 * UserNavSetAction.doConfirm. None of the fields subscribes to any event in this method, so their
 * state is left for other code to read through the fields.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using RadioButton = Galbenia.Windows.Controls.RadioButton;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Service
{
    public class UserNavSetForm : Form
    {
        internal CheckBox grgzt;
        internal CheckBox xsgl;
        internal CheckBox cggl;
        internal CheckBox ccys;
        internal CheckBox wlgl;
        internal CheckBox cbfy;
        internal CheckBox zzgl;
        internal CheckBox xtgl;
        internal CheckBox yyzx;
        internal CheckBox cygncd;
        internal CheckBox jyqk;
        internal CheckBox bjb;
        internal CheckBox kshbb1;
        internal DropDownEdit bb1;
        internal CheckBox kshbb2;
        internal DropDownEdit bb2;
        internal CheckBox kshbb3;
        internal DropDownEdit bb3;
        internal RadioButton rad1;
        internal RadioButton rad2;
        protected override void InitializeAction()
        {
            this.grgzt = GetControl<CheckBox>("grgzt");
            this.xsgl = GetControl<CheckBox>("xsgl");
            this.cggl = GetControl<CheckBox>("cggl");
            this.ccys = GetControl<CheckBox>("ccys");
            this.wlgl = GetControl<CheckBox>("wlgl");
            this.cbfy = GetControl<CheckBox>("cbfy");
            this.zzgl = GetControl<CheckBox>("zzgl");
            this.xtgl = GetControl<CheckBox>("xtgl");
            this.yyzx = GetControl<CheckBox>("yyzx");
            this.cygncd = GetControl<CheckBox>("cygncd");
            this.jyqk = GetControl<CheckBox>("jyqk");
            this.bjb = GetControl<CheckBox>("bjb");
            // Each kshbb check box is looked up next to the bb drop-down with the same digit,
            // giving three matching pairs.
            this.kshbb1 = GetControl<CheckBox>("kshbb1");
            this.bb1 = GetControl<DropDownEdit>("bb1");
            this.kshbb2 = GetControl<CheckBox>("kshbb2");
            this.bb2 = GetControl<DropDownEdit>("bb2");
            this.kshbb3 = GetControl<CheckBox>("kshbb3");
            this.bb3 = GetControl<DropDownEdit>("bb3");
            // rad1 and rad2 are fetched as separate fields, and this method sets no grouping
            // between them.
            this.rad1 = GetControl<RadioButton>("rad1");
            this.rad2 = GetControl<RadioButton>("rad2");
            Button __button1 = GetControl<Button>("__button1");





           // The cast throws InvalidCastException when Action has another type, and then the
           // confirm button never gets its handler.
           UserNavSetAction theAction = (UserNavSetAction)this.Action;


            // Confirming is the only event route this form wires.
            __button1.Click += theAction.doConfirm;
        }
    }
}

/*
 * Pulls thirty-one check boxes and an OK button out of the form's layout by name and stores each
 * in an internal field whose name matches its lookup key. It then wires the OK button to doOk on
 * the form's ArApExtendBtypeDetailsAction. The check boxes get no handlers here; they are kept in
 * internal fields so other code can read their state.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    public class ArApExtendBtypeDetailsForm : Form
    {
        /// <summary>
        /// Each field is internal, so any type in the same assembly can reach the control directly.
        /// The string passed to GetControl is what ties a field to its control in the layout, so a
        /// rename must change both the field and the key.
        /// </summary>
        internal CheckBox usercode;

        internal CheckBox fullname;

        internal CheckBox pycode;

        internal CheckBox tel1;

        internal CheckBox tel2;

        internal CheckBox tel3;

        internal CheckBox telandaddress;

        internal CheckBox postcode;

        internal CheckBox www;

        internal CheckBox email;

        internal CheckBox fax;

        internal CheckBox areatypeid;

        internal CheckBox taxnumber;

        internal CheckBox bank;

        internal CheckBox bankname;

        internal CheckBox bankandacount;

        internal CheckBox comment;

        internal CheckBox etypeid;

        internal CheckBox linkman1;

        internal CheckBox linktel1;

        internal CheckBox linkmobile1;

        internal CheckBox linkman2;

        internal CheckBox linktel2;

        internal CheckBox linkmobile2;

        internal CheckBox sheng;

        internal CheckBox shi;

        internal CheckBox xian;

        internal CheckBox ckarlimittime;

        internal CheckBox ckpaymentltime;

        internal CheckBox salezekou;

        internal CheckBox buyzekou;

        internal Button btnOk;

        /// <summary>
        /// DebuggerNonUserCode marks this method as non-user code. With Just My Code enabled, the
        /// debugger steps over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Order matters in one place: btnOk must be assigned before the subscription at the
            // end reads it. Moving the subscription above the lookups would dereference an
            // unassigned field.
            this.usercode = base.GetControl<CheckBox>("usercode");
            this.fullname = base.GetControl<CheckBox>("fullname");
            this.pycode = base.GetControl<CheckBox>("pycode");
            this.tel1 = base.GetControl<CheckBox>("tel1");
            this.tel2 = base.GetControl<CheckBox>("tel2");
            this.tel3 = base.GetControl<CheckBox>("tel3");
            this.telandaddress = base.GetControl<CheckBox>("telandaddress");
            this.postcode = base.GetControl<CheckBox>("postcode");
            this.www = base.GetControl<CheckBox>("www");
            this.email = base.GetControl<CheckBox>("email");
            this.fax = base.GetControl<CheckBox>("fax");
            this.areatypeid = base.GetControl<CheckBox>("areatypeid");
            this.taxnumber = base.GetControl<CheckBox>("taxnumber");
            this.bank = base.GetControl<CheckBox>("bank");
            this.bankname = base.GetControl<CheckBox>("bankname");
            this.bankandacount = base.GetControl<CheckBox>("bankandacount");
            this.comment = base.GetControl<CheckBox>("comment");
            this.etypeid = base.GetControl<CheckBox>("etypeid");
            this.linkman1 = base.GetControl<CheckBox>("linkman1");
            this.linktel1 = base.GetControl<CheckBox>("linktel1");
            this.linkmobile1 = base.GetControl<CheckBox>("linkmobile1");
            this.linkman2 = base.GetControl<CheckBox>("linkman2");
            this.linktel2 = base.GetControl<CheckBox>("linktel2");
            this.linkmobile2 = base.GetControl<CheckBox>("linkmobile2");
            this.sheng = base.GetControl<CheckBox>("sheng");
            this.shi = base.GetControl<CheckBox>("shi");
            this.xian = base.GetControl<CheckBox>("xian");
            this.ckarlimittime = base.GetControl<CheckBox>("ckarlimittime");
            this.ckpaymentltime = base.GetControl<CheckBox>("ckpaymentltime");
            this.salezekou = base.GetControl<CheckBox>("salezekou");
            this.buyzekou = base.GetControl<CheckBox>("buyzekou");
            this.btnOk = base.GetControl<Button>("btnOk");
            // If the form was opened with some other action type, this cast throws
            // InvalidCastException. The OK button is then left without a handler.
            ArApExtendBtypeDetailsAction action = (ArApExtendBtypeDetailsAction)base.Action;
            // doOk is the only handler attached on this form. Clicking OK is the one point here
            // where the checked boxes can be acted on.
            this.btnOk.Click += new EventHandler(action.doOk);
        }
    }
}

/*
 * Binds a sales input form to EtypeSaleInputAction. The scheme controls and the stypeFullName
 * selector are stored in fields, but only __selectorEdit1 and btnOk get handlers. The selector's
 * button click and its selection go to doBillSelect and doBillSelectSelected, and btnOk goes to
 * doConfirm.
 */
namespace CarpaClient.QP.Stat
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;

    public class EtypeSaleInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal Button defaultScheme;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            // __selectorEdit1 is a local, not a field, so after this method returns it is
            // reachable only through the handlers attached to it.
            SelectorEdit __selectorEdit1 = base.GetControl<SelectorEdit>("__selectorEdit1");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            EtypeSaleInputAction action = (EtypeSaleInputAction)base.Action;
            __selectorEdit1.ButtonClick += new EventHandler(action.doBillSelect);
            // SelectorSelected is a second event on the same control; it carries
            // SelectorSelectedEventArgs and is handled separately from ButtonClick.
            __selectorEdit1.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doBillSelectSelected);
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}

/*
 * Binds a sales query input form to saleQueryInputAction. It fetches two hidden fields, the scheme
 * controls, a drop-down, an end date and two selectors by name into internal fields. It attaches
 * just one handler: doConfirm on __button1.
 */
namespace CarpaClient.Sale
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;

    public class saleQueryInputForm : Form
    {
        /// <summary>
        /// saleflag and buyType are hidden fields with no handlers; as internal members they can be
        /// reached from elsewhere in the assembly.
        /// </summary>
        internal HiddenField saleflag;
        internal HiddenField buyType;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DropDownEdit DataList;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ktypeFullName;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            this.saleflag = base.GetControl<HiddenField>("saleflag");
            this.buyType = base.GetControl<HiddenField>("buyType");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.DataList = base.GetControl<DropDownEdit>("DataList");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.ktypeFullName = base.GetControl<XWSelectorEdit>("ktypeFullName");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            Button __button1 = base.GetControl<Button>("__button1");
            // The cast ties this form to saleQueryInputAction; any other action type makes it
            // throw InvalidCastException before the button is wired.
            saleQueryInputAction action = (saleQueryInputAction)base.Action;
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}

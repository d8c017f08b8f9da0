using System;
using SelneFen.Stock;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock
{
    public class AllotQueryConditionForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit ptypecategory;
        internal XWSelectorEdit ptype;
        internal XWSelectorEdit etype;
        internal CheckBox gl;
        internal Button defaultScheme;
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            stypePanel = GetControl<HPanel>("stypePanel");
            ptypecategory = GetControl<XWSelectorEdit>("ptypecategory");
            ptype = GetControl<XWSelectorEdit>("ptype");
            etype = GetControl<XWSelectorEdit>("etype");
            gl = GetControl<CheckBox>("gl");
            defaultScheme = GetControl<Button>("defaultScheme");
            // Kept in a local, not a field, so no member of the form refers to it after setup.
            Button _Button1;
            _Button1 = GetControl<Button>("__button1");
            // Throws InvalidCastException unless the form's Action is an
            // AllotQueryConditionAction.
            AllotQueryConditionAction _AllotQueryConditionAction = (AllotQueryConditionAction)this.Action;
            _Button1.Click += new EventHandler(_AllotQueryConditionAction.doConfirm);
        }
    }
}

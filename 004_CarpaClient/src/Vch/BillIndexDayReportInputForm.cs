/*
 * Gathers a filter form's inputs into fields and connects the form to
 * BillIndexDayReportInputAction. These inputs are a scheme panel and grid, a start and end date,
 * several selector editors and two check boxes. InitializeAction first resolves every control by
 * name and then casts Action. It attaches just two handlers: the form's own Loaded event and the
 * confirm button's Click. The selectors, check boxes and scheme buttons get no handlers here, so
 * any code acting on them reaches them through these internal fields.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System;
using Galbenia.Windows;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Vch
{
    public class BillIndexDayReportInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit billTypeName;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ptypecategory;
        internal XWSelectorEdit ptypeFullName;
        internal XWSelectorEdit dealFullName;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit ktypeFullName;
        internal CheckBox dx;
        internal CheckBox yh;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            billTypeName = GetControl<XWSelectorEdit>("billTypeName");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            ptypecategory = GetControl<XWSelectorEdit>("ptypecategory");
            ptypeFullName = GetControl<XWSelectorEdit>("ptypeFullName");
            dealFullName = GetControl<XWSelectorEdit>("dealFullName");
            etypeFullName = GetControl<XWSelectorEdit>("etypeFullName");
            ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
            dx = GetControl<CheckBox>("dx");
            yh = GetControl<CheckBox>("yh");
            defaultScheme = GetControl<Button>("defaultScheme");
            // Unlike the controls above, the confirm button stays a local, since it is used only
            // to subscribe doConfirm.
            Button confirmButton = GetControl<Button>("__button1");
            BillIndexDayReportInputAction action = (BillIndexDayReportInputAction)Action;
            // The action receives the form-level Loaded event as well as the confirm click, and
            // both subscriptions are made only after every field has been assigned.
            Loaded += action.doFormLoaded;
            confirmButton.Click += action.doConfirm;
        }

        public BillIndexDayReportInputForm()
        {
        }
    }
}

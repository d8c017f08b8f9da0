/*
 * Wires the form to a BatchCreateVoucherAction. InitializeAction first fetches each named control
 * into an internal field or a local. It then sends the form's Loaded event to doFormLoaded and the
 * __button1 click to doConfirm. Nothing in this class assigns the fields until InitializeAction
 * runs, so other code in the assembly can use them only after that.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Utils;
using System.Windows;

namespace CarpaClient.AC
{
    public class BatchCreateVoucherForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit billTypeName;
        internal DateEdit tstartdate;
        internal DateEdit tenddate;
        internal HPanel HStype;
        internal XWSelectorEdit stypeFullName;
        internal HPanel vochercreate;
        internal RadioButton vt;
        internal RadioButton vt2;
        internal Button defaultScheme;

        /// <summary>
        /// DebuggerNonUserCode marks the method as non-user code, so a debugger using Just My Code
        /// steps over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            //指定部件
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            billTypeName = GetControl<XWSelectorEdit>("billTypeName");
            tstartdate = GetControl<DateEdit>("tstartdate");
            tenddate = GetControl<DateEdit>("tenddate");
            HStype = GetControl<HPanel>("HStype");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            vochercreate = GetControl<HPanel>("vochercreate");
            vt = GetControl<RadioButton>("vt");
            vt2 = GetControl<RadioButton>("vt2");
            defaultScheme = GetControl<Button>("defaultScheme");
            // Kept as a local, so no field of the form refers to this button; it is fetched only
            // so doConfirm can be attached below.
            Button __button1=GetControl<Button>("__button1");

            //定义行为（设置事件处理函数）
            BatchCreateVoucherAction action=(BatchCreateVoucherAction)this.Action;
            // The cast above throws InvalidCastException unless Action is a
            // BatchCreateVoucherAction, so this form works only with that action type.
            this.Loaded += new EventHandler(action.doFormLoaded);
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}

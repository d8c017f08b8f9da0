/*
 * Fetches a label, a scheme panel and grid, scheme buttons, a check box, a panel, three selector
 * edits and two more buttons into internal fields. It then casts the Action to
 * CargoDistributeinputAction. Only checkcargo and btnOk get handlers: two events on the check box
 * and one click on btnOk.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MyMath = System.Math;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    public class CargoDistributeinputForm : Form
    {
        internal Label titleLb;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal CheckBox checkcargo;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeSelecotr;
        internal XWSelectorEdit ktypeSelector;
        internal XWSelectorEdit cargoptype;
        internal Button defaultScheme;
        internal Button btnOk;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            this.titleLb = this.GetControl<Label>("titleLb");
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.checkcargo = this.GetControl<CheckBox>("checkcargo");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            // The field and its lookup string are both spelled stypeSelecotr. Correcting only one
            // of them would break the match between field and control name.
            this.stypeSelecotr = this.GetControl<XWSelectorEdit>("stypeSelecotr");
            this.ktypeSelector = this.GetControl<XWSelectorEdit>("ktypeSelector");
            this.cargoptype = this.GetControl<XWSelectorEdit>("cargoptype");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            this.btnOk = this.GetControl<Button>("btnOk");
            // A form whose Action is not a CargoDistributeinputAction throws InvalidCastException
            // here, so no handler is attached.
            CargoDistributeinputAction act = (CargoDistributeinputAction)this.Action;
            // checkcargo feeds two handlers: Change goes to oncheckcargo and DataBind to
            // ondatabind. Removing either leaves that event unhandled, while the other keeps
            // working.
            this.checkcargo.Change += new EventHandler(act.oncheckcargo);
            this.checkcargo.DataBind += new EventHandler(act.ondatabind);
            this.btnOk.Click += new EventHandler(act.doConfirm);
        }
        #endregion

    }
}

/*
 * Wires a criteria form to VipConsumptionStatisticsInputAction. InitializeAction finds eighteen
 * controls by name and stores seventeen of them in internal fields. It then attaches four
 * handlers. The Change events of the Open, Stop and Loss check boxes all go to
 * action.doCheckState, and __button1's click goes to action.doConfirm. Every field is assigned
 * before the first subscription, so any handler call after wiring sees the fields already set.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Carpa.Silverlight.Action;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using System.ComponentModel;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// Description for VipConsumptionStatisticsInputForm
    /// </summary>
    [ActionContainer(typeof(VipConsumptionStatisticsInputAction))]
    public class VipConsumptionStatisticsInputForm : Form
    {
        /// <summary>
        /// This scheme block uses the same control names and types as in the other criteria forms
        /// of this document: a VPanel, a DataGrid, and save-as, delete, show and default buttons.
        /// </summary>
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit vktypeFullName;
        internal XWSelectorEdit vipcardtypename;
        /// <summary>
        /// Open, Stop and Loss share one handler, doCheckState, which runs once per Change on any
        /// of the three. For example, toggling two of the boxes produces two calls.
        /// </summary>
        internal CheckBox Open;
        internal CheckBox Stop;
        internal CheckBox Loss;
        internal XWSelectorEdit etypeFullName;
        /// <summary>
        /// CkName, Tel and Remark are plain TextEdit inputs with no handlers here. The action sees
        /// their text only by reading these fields.
        /// </summary>
        internal TextEdit CkName;
        internal TextEdit Tel;
        internal TextEdit Remark;
        internal Button defaultScheme;

        public VipConsumptionStatisticsInputForm()
        {

        }

        #region Initialize
        /// <summary>
        /// InitializeAction
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            
            var _schemePanel = GetControl<VPanel>("schemePanel");
            
            var _SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            
            var _saveAsScheme = GetControl<Button>("saveAsScheme");
            
            var _delectScheme = GetControl<Button>("delectScheme");
            
            var _showScheme = GetControl<SpeedButton>("showScheme");
            
            var _stypePanel = GetControl<HPanel>("stypePanel");
            
            var _stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            
            var _vktypeFullName = GetControl<XWSelectorEdit>("vktypeFullName");
            
            var _vipcardtypename = GetControl<XWSelectorEdit>("vipcardtypename");
            
            var _Open = GetControl<CheckBox>("Open");
            
            var _Stop = GetControl<CheckBox>("Stop");
            
            var _Loss = GetControl<CheckBox>("Loss");
            
            var _etypeFullName = GetControl<XWSelectorEdit>("etypeFullName");
            
            var _CkName = GetControl<TextEdit>("CkName");
            
            var _Tel = GetControl<TextEdit>("Tel");
            
            var _Remark = GetControl<TextEdit>("Remark");
            
            var _defaultScheme = GetControl<Button>("defaultScheme");
            
            // __button1 is used only for the doConfirm subscription at the end. No field is kept
            // for it.
            var _button1 = GetControl<Button>("__button1");
            
            // If Action is not a VipConsumptionStatisticsInputAction, this cast throws
            // InvalidCastException, and neither the fields nor the handlers below are set.
            var action = ((VipConsumptionStatisticsInputAction)(Action));
            this.schemePanel = _schemePanel;
            this.SchemeGrid = _SchemeGrid;
            this.saveAsScheme = _saveAsScheme;
            this.delectScheme = _delectScheme;
            this.showScheme = _showScheme;
            this.stypePanel = _stypePanel;
            this.stypeFullName = _stypeFullName;
            this.vktypeFullName = _vktypeFullName;
            this.vipcardtypename = _vipcardtypename;
            this.Open = _Open;
            this.Stop = _Stop;
            this.Loss = _Loss;
            this.etypeFullName = _etypeFullName;
            this.CkName = _CkName;
            this.Tel = _Tel;
            this.Remark = _Remark;
            this.defaultScheme = _defaultScheme;
            // The three check boxes subscribe to the same method. A change to any of them reaches
            // one entry point, doCheckState.
            _Open.Change += action.doCheckState;
            _Stop.Change += action.doCheckState;
            _Loss.Change += action.doCheckState;
            _button1.Click += action.doConfirm;
        
        }
        #endregion
    
    }
}

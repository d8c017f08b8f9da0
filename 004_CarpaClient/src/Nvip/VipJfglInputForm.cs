/*
 * Wires a criteria form to VipJfglInputAction. InitializeAction fetches eighteen named controls
 * and keeps seventeen of them in internal fields. Among them are selectors for stypeFullName,
 * vktypeFullName, vipcardtypename, etypeFullName and btypeFullName, a CkName text box and a
 * ZeroFlag check box. Afterwards, Open, Stop and Loss each report their Change to
 * action.doCheckState, and __button1's click reaches action.doConfirm. The fields are set before
 * any subscription is made.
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
    /// Description for VipJfglInputForm
    /// </summary>
    [ActionContainer(typeof(VipJfglInputAction))]
    public class VipJfglInputForm : Form
    {
        /// <summary>
        /// These are the same six scheme controls, with the same names, used by the other criteria
        /// forms here. Each is stored in its own internal field.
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
        /// This group of three check boxes is handled through one method. A Change on any one of
        /// them calls doCheckState once.
        /// </summary>
        internal CheckBox Open;
        internal CheckBox Stop;
        internal CheckBox Loss;
        internal XWSelectorEdit etypeFullName;
        internal TextEdit CkName;
        internal XWSelectorEdit btypeFullName;
        /// <summary>
        /// ZeroFlag is a check box with no handler attached here, unlike Open, Stop and Loss. Its
        /// state is seen only by reading the field.
        /// </summary>
        internal CheckBox ZeroFlag;
        internal Button defaultScheme;

        public VipJfglInputForm()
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
            
            var _btypeFullName = GetControl<XWSelectorEdit>("btypeFullName");
            
            var _ZeroFlag = GetControl<CheckBox>("ZeroFlag");
            
            var _defaultScheme = GetControl<Button>("defaultScheme");
            
            // __button1 is looked up for its click only and is not stored in a field.
            var _button1 = GetControl<Button>("__button1");
            
            // The cast precedes every field assignment and subscription. A wrong Action type
            // throws InvalidCastException before any of them happen.
            var action = ((VipJfglInputAction)(Action));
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
            this.btypeFullName = _btypeFullName;
            this.ZeroFlag = _ZeroFlag;
            this.defaultScheme = _defaultScheme;
            // Three subscriptions go to one shared handler. Checking and then unchecking Stop, for
            // instance, calls doCheckState twice.
            _Open.Change += action.doCheckState;
            _Stop.Change += action.doCheckState;
            _Loss.Change += action.doCheckState;
            // The confirm click is wired last, after the three Change handlers.
            _button1.Click += action.doConfirm;
        
        }
        #endregion
    
    }
}

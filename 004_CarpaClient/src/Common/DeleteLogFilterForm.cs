/*
 * Wires a filter form to DeleteLogFilterAction. InitializeAction finds the scheme panel, the
 * scheme grid and the scheme buttons, an XWSelectorEdit named etypeFullName and a DropDownEdit
 * named billState, all by name. It keeps them in internal fields. The one event hooked here is the
 * click of the button named __button1, which goes to action.doConfirm.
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

namespace CarpaClient.Common
{
    /// <summary>
    /// Description for DeleteLogFilterForm
    /// </summary>
    [ActionContainer(typeof(DeleteLogFilterAction))]
    public class DeleteLogFilterForm : Form
    {
        /// <summary>
        /// These fields are internal so other types in this assembly can reach the controls. Each
        /// stays null until InitializeAction copies in the control that GetControl returned for
        /// that name.
        /// </summary>
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit etypeFullName;
        internal DropDownEdit billState;
        internal Button defaultScheme;

        public DeleteLogFilterForm()
        {

        }
        #region Control Create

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
            
            var _etypeFullName = GetControl<XWSelectorEdit>("etypeFullName");
            
            var _billState = GetControl<DropDownEdit>("billState");
            
            var _defaultScheme = GetControl<Button>("defaultScheme");
            
            // No field is kept for __button1. The Click subscription at the end of this method is
            // its only use here.
            var _button1 = GetControl<Button>("__button1");
            
            // This cast runs before any handler is attached. If Action holds anything other than a
            // DeleteLogFilterAction, it throws InvalidCastException and no click handler gets
            // wired.
            var action = ((DeleteLogFilterAction)(Action));
            this.schemePanel = _schemePanel;
            this.SchemeGrid = _SchemeGrid;
            this.saveAsScheme = _saveAsScheme;
            this.delectScheme = _delectScheme;
            this.showScheme = _showScheme;
            this.etypeFullName = _etypeFullName;
            this.billState = _billState;
            this.defaultScheme = _defaultScheme;
            // The handler is added with +=. Each call that subscribes the same button object adds
            // one more subscription, and doConfirm then runs once per subscription on every click.
            _button1.Click += action.doConfirm;
        
        }
        #endregion

        #endregion
    }
}

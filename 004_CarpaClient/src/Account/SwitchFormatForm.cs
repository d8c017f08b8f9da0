/*
 * Links a form to SwitchFormatAction through the ActionContainer attribute. When InitializeAction
 * runs, it looks up six named option controls, five radio buttons and one check box, and keeps
 * them in internal fields. This method attaches no event handlers. Any use of the selected options
 * therefore happens in code that reads these fields.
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

namespace CarpaClient.Account
{
    /// <summary>
    /// Description for SwitchFormatForm
    /// </summary>
    [ActionContainer(typeof(SwitchFormatAction))]
    public class SwitchFormatForm : Form
    {
        /// <summary>
        /// These fields are internal, so other types in this assembly can reach the controls. Each
        /// field is null until InitializeAction assigns it.
        /// </summary>
        internal RadioButton onlyIni;
        internal RadioButton isDetail;
        internal RadioButton isAccount;
        internal RadioButton ptypeDetailShow1;
        internal RadioButton ptypeDetailShow2;
        internal CheckBox noarapbill;

        public SwitchFormatForm()
        {

        }

        #region Initialize
        /// <summary>
        /// InitializeAction
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            
            var _onlyIni = GetControl<RadioButton>("onlyIni");
            
            var _isDetail = GetControl<RadioButton>("isDetail");
            
            var _isAccount = GetControl<RadioButton>("isAccount");
            
            var _ptypeDetailShow1 = GetControl<RadioButton>("ptypeDetailShow1");
            
            var _ptypeDetailShow2 = GetControl<RadioButton>("ptypeDetailShow2");
            
            var _noarapbill = GetControl<CheckBox>("noarapbill");
            
            var action = ((SwitchFormatAction)(Action));
            // The fields are assigned only after every lookup has run. If any GetControl call
            // throws, none of the six fields is set.
            this.onlyIni = _onlyIni;
            this.isDetail = _isDetail;
            this.isAccount = _isAccount;
            this.ptypeDetailShow1 = _ptypeDetailShow1;
            this.ptypeDetailShow2 = _ptypeDetailShow2;
            this.noarapbill = _noarapbill;
        
        }
        #endregion
    
    }
}

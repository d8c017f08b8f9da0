/*
 * Binds a criteria form to BuyStatDetailInputAction. InitializeAction fetches fifteen controls by
 * name and stores every one of them in an internal field. These include the startDate and endDate
 * DateEdits, the XWSelectorEdits selectptypecategory and ptype, a DropDownEdit ptypeproperty, a
 * SelectorEdit billType, a Label SM and an OK button. It then attaches three handlers: billType's
 * ButtonClick to doBillSelect, its SelectorSelected to doBillSelectSelected, and btnOk's Click to
 * doConfirm.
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


namespace CarpaClient.Stat
{
    /// <summary>
    /// Description for BuyStatDetailInputForm
    /// </summary>
    [ActionContainer(typeof(BuyStatDetailInputAction))]
    public class BuyStatDetailInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        /// <summary>
        /// startDate and endDate are separate DateEdit controls with no handlers attached here.
        /// Their values reach the action only through these fields.
        /// </summary>
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal HPanel stypePanel;
        internal XWSelectorEdit selectptypecategory;
        internal XWSelectorEdit ptype;
        internal DropDownEdit ptypeproperty;
        /// <summary>
        /// billType is the only input that gets handlers: one for its button and one for a
        /// selection.
        /// </summary>
        internal SelectorEdit billType;
        internal Label SM;
        internal Button defaultScheme;
        /// <summary>
        /// The OK button has its own name, so unlike the __button1 controls in the sibling forms it
        /// is kept in a field.
        /// </summary>
        internal Button btnOk;

        public BuyStatDetailInputForm()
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
            
            var _startDate = GetControl<DateEdit>("startDate");
            
            var _endDate = GetControl<DateEdit>("endDate");
            
            var _stypePanel = GetControl<HPanel>("stypePanel");
            
            var _selectptypecategory = GetControl<XWSelectorEdit>("selectptypecategory");
            
            var _ptype = GetControl<XWSelectorEdit>("ptype");
            
            var _ptypeproperty = GetControl<DropDownEdit>("ptypeproperty");
            
            var _billType = GetControl<SelectorEdit>("billType");
            
            var _SM = GetControl<Label>("SM");
            
            var _defaultScheme = GetControl<Button>("defaultScheme");
            
            var _btnOk = GetControl<Button>("btnOk");
            
            // The cast runs after the fifteen lookups and before any assignment. A mismatched
            // Action type throws here, leaving every field null and no handler attached.
            var action = ((BuyStatDetailInputAction)(Action));
            this.schemePanel = _schemePanel;
            this.SchemeGrid = _SchemeGrid;
            this.saveAsScheme = _saveAsScheme;
            this.delectScheme = _delectScheme;
            this.showScheme = _showScheme;
            this.startDate = _startDate;
            this.endDate = _endDate;
            this.stypePanel = _stypePanel;
            this.selectptypecategory = _selectptypecategory;
            this.ptype = _ptype;
            this.ptypeproperty = _ptypeproperty;
            this.billType = _billType;
            this.SM = _SM;
            this.defaultScheme = _defaultScheme;
            this.btnOk = _btnOk;
            // Pressing billType's button and picking a value from it are separate events. Each
            // reaches the action through its own handler.
            _billType.ButtonClick += action.doBillSelect;
            _billType.SelectorSelected += action.doBillSelectSelected;
            // The confirm handler is attached last, once every field is set.
            _btnOk.Click += action.doConfirm;
        
        }
        #endregion
    
    }
}

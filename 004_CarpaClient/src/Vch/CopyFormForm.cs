/*
 * Binds a small form to CopyFormAction. InitializeAction fetches two labels, a NumberEdit named
 * values and the btnOk button. It stores all four in fields and sends btnOk's click to
 * action.doOk.
 */
using System;
using SelneFen.Vch;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Carpa.Silverlight.Action;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using System.ComponentModel;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Description for CopyFormForm
    /// </summary>
    [ActionContainer(typeof(CopyFormAction))]
    public class CopyFormForm : Form
    {
        internal Label lblname;
        /// <summary>
        /// No handler is attached to values. An edit to it reaches the action only when something
        /// reads this field.
        /// </summary>
        internal NumberEdit values;
        internal Label lblname1;
        internal Button btnOk;

        public CopyFormForm()
        {

        }

        #region Initialize
        /// <summary>
        /// InitializeAction
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            
            var _lblname = GetControl<Label>("lblname");
            
            var _values = GetControl<NumberEdit>("values");
            
            var _lblname1 = GetControl<Label>("lblname1");
            
            var _btnOk = GetControl<Button>("btnOk");
            
            var action = ((CopyFormAction)(Action));
            this.lblname = _lblname;
            this.values = _values;
            this.lblname1 = _lblname1;
            this.btnOk = _btnOk;
            // This is the form's single subscription, added after all four fields are assigned.
            _btnOk.Click += action.doOk;
        
        }
        #endregion
    
    }
}

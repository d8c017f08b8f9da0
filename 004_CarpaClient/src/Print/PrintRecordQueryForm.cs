/*
 * Links a form to PrintRecordQueryAction via ActionContainer. Its InitializeAction looks up no
 * controls and wires no events, so this class holds no fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Carpa.Silverlight.Action;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using System.ComponentModel;


namespace CarpaClient.Print
{
    /// <summary>
    /// Description for PrintRecordQueryForm
    /// </summary>
    [ActionContainer(typeof(PrintRecordQueryAction))]
    public class PrintRecordQueryForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the PrintRecordQueryForm class.
        /// </summary>
        public PrintRecordQueryForm()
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
            // This cast is the whole body of the method. An Action of any other type surfaces as
            // an InvalidCastException when InitializeAction runs.
            var action = ((PrintRecordQueryAction)(Action));
        }
        #endregion

        #endregion
    }
}

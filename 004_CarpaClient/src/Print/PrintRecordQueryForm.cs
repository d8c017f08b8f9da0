using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Client;
using Carpa.Silverlight;
using Carpa.Silverlight.Action;
using Carpa.Silverlight.Compiler;
using Carpa.Silverlight.Core;
using Carpa.Silverlight.Service;
using Carpa.Silverlight.WebClient;
using Carpa.Utility;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Controls.XiWa;
using Proxy.CarpaServer.Schemes;
using System.Windows.Browser;
using Carpa.Silverlight.Designer;
using System.ComponentModel;
using Proxy.CarpaServer.BaseManager;
using Proxy.CarpaServer.Material;
using Carpa.CarpaClient.Utils;
using Galbenia.Windows.Controls.Chart;
using Carpa.Silverlight.Scheduler;
using Carpa.Silverlight.XPSDocumentsControl;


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
            // The form has no named controls to bind, so only the action is fetched; the cast
            // still requires the ActionContainer attribute to name PrintRecordQueryAction.
            var action = ((PrintRecordQueryAction)(Action));
        }
        #endregion

        #endregion
    }
}

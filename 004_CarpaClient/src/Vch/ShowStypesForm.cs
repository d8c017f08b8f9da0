using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Carpa.Silverlight.Controls;
using Carpa.Silverlight.Core;
using Carpa.Silverlight.Forms;
using Carpa.Silverlight.Forms.Actions;
using Carpa.Silverlight.Controls.Actions;
using Carpa.Silverlight.Controls.PropertyGrid;
using Carpa.Silverlight.Controls.DataGrid;
using Carpa.Silverlight.Controls.Design;
using Carpa.Silverlight.Controls.Tab;
using Carpa.Silverlight.Controls.Combos;
using Carpa.Silverlight.Controls.Inputs;
using Carpa.Silverlight.Controls.Interfaces;
using Carpa.Silverlight.Controls.Panels;
using Carpa.Silverlight.Controls.Resources;
using Carpa.Silverlight.Controls.Dojo;
using Carpa.Silverlight.Events;
using Carpa.Silverlight.Script.Expression ;
using Carpa.Controls;
using CarpaClient;
using CarpaServer.Proxy;
using Carpa.Json;
using CarpaClient.Utils;
using CarpaClient.Moudles;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Read-only list screen with a single grid. No events are wired here, so the grid's behaviour
    /// comes from its Action.
    /// </summary>
    public class ShowStypesForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");

            // The cast is kept even though nothing is wired. It still fails fast if the Action
            // attached to the form is not a ShowStypesAction.
            ShowStypesAction action = (ShowStypesAction)this.Action;
        }

        public ShowStypesForm()
        {
        }
    }
}

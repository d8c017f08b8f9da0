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

namespace CarpaClient.Stock
{
    /// <summary>
    /// Cargo distribution view. The grid and close button get no handlers here, and the cast only
    /// checks the Action type.
    /// </summary>
    public class CargoDistributionForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            CargoDistributionAction action = (CargoDistributionAction)this.Action;
        }

        public CargoDistributionForm()
        {
        }
    }
}

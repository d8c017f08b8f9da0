#pragma warning disable 1591
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Carpa.Json;
using Carpa.Collections;
using Carpa.ComponentModel;
using Carpa.Data;
using Carpa.Net;
using Carpa.Reflection;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Charts;
using Galbenia.Windows.Controls.Extensions;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Controls.Extensions.CalendarWork;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Data;
using Galbenia.Windows.Extensions;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Tools;
using Galbenia.Windows.Tools.Bitmaps;
using CarpaClient.Bills;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Scheduler;
using CarpaClient.SchemeData;
using CarpaClient.SchemeGrid;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account 
{
    /// <summary>
    /// Page with no logic of its own; its behaviour comes from its gaml layout and the base class.
    /// </summary>
    public class BillDzCxGcSpAction : Galbenia.Windows.Controls.PageAction<BillDzCxGcSpForm, CarpaServer.Account.Proxy.BillDzCxGcSpServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public BillDzCxGcSpAction(BillDzCxGcSpForm form)
            : base(form)
        {
        }

        public BillDzCxGcSpAction()
        {
        }

        protected override BillDzCxGcSpForm CreateForm()
        {
            // Loads the layout from the gaml file; the form's control names must match the ones
            // this class uses.
            return GamlReader.LoadForm<BillDzCxGcSpForm>("Account/BillDzCxGcSp.gaml");
        }

    }
}

using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Search;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Core;
using Carpa.Net;
using CarpaClient.vch;
using CarpaClient.vch.Retail;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls.Excel;
using Carpa.Runtime;
using Carpa.FzDrp.Reporting.ClientReport;
using Carpa.Modeling;
using Galbenia.Windows.Applications;
using Carpa.Collections.ListSort;
using System.Windows;
using Carpa.Compiler;
using CarpaClient.OcxDeviceInterface;
using Galbenia.Serialization;
using BelnoRel;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using CarpaServer.vch.Proxy;
using CarpaServer.vch;
using CarpaServer.vch.Common;

namespace CarpaClient.Stock
{
    public class QuantityDetailAction : PageAction<QuantityDetailForm, QuantityDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public QuantityDetailAction(QuantityDetailForm form)
            : base(form)
        { }

        public QuantityDetailAction()
        {
        }

        protected override QuantityDetailForm CreateForm()
        {
            return GamlReader.LoadForm<QuantityDetailForm>("Stock/QuantityDetail.gaml");
        }
    }
}

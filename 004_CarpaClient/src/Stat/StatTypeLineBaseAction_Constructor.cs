using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Data;
using System.Windows.Controls.Navigation;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Charts;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.Base;
using CarpaClient.AR;
using CarpaClient.AP;
using CarpaClient.CS;
using CarpaClient.CGSH;
using CarpaClient.Filter;
using CarpaClient.Inventory;
using CarpaClient.Trans;
using CarpaClient.FilterDetail;
using Carpa.Collections;
using CarpaClient.Utils.BeetleExcelExport;

namespace CarpaClient.Stat
{
    public partial class StatTypeLineBaseAction
    {
        public StatTypeLineBaseAction(StatTypeLineBaseForm form)
            : base(form)
        {
        }
        public StatTypeLineBaseAction()
        {
        }
        /// <summary>
        /// The form layout is read from the gaml resource each time the action creates its form, so
        /// control and column names used below must exist in that file.
        /// </summary>
        protected override StatTypeLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<StatTypeLineBaseForm>("Stat/StatTypeLineBase.gaml");
        }
    }
}

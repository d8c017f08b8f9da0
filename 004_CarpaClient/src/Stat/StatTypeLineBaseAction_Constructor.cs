/*
 * Supplies the two constructors, one handing an existing form to the base class and one
 * parameterless, plus the override that builds the form when the base asks for one by loading the
 * Stat/StatTypeLineBase.gaml layout through GamlReader.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.Base;
using Carpa.Collections;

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
        protected override StatTypeLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<StatTypeLineBaseForm>("Stat/StatTypeLineBase.gaml");
        }
    }
}

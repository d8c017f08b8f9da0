/*
 * Loads the group-condition form from its GAML layout. All other behaviour comes from the
 * ReportBasePager base class, since Initialize only calls the base.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    public class ShowGroupConditionAction : ReportBasePager<ShowGroupConditionForm, ShowGroupConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public ShowGroupConditionAction(ShowGroupConditionForm form) : base(form)
        {
        }

        public ShowGroupConditionAction()
        {
        }

        protected override ShowGroupConditionForm CreateForm()
        {
            // The path is relative to the GAML resource root used by GamlReader.
            return GamlReader.LoadForm<ShowGroupConditionForm>("Stock/ShowGroupCondition.gaml");
        }
    }
}

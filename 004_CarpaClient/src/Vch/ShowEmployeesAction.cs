/*
 * Page that only loads vch/ShowEmployees.gaml and runs the base initialization; it has no handlers
 * or service calls of its own, so its behavior comes from the form and the base PageAction.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.vch.Proxy;
using CarpaClient.Selector;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.vch
{
	public class ShowEmployeesAction: PageAction<ShowEmployeesForm, ShowEmployeesServiceProxy>
	{
        public ShowEmployeesAction(ShowEmployeesForm form)
            : base(form)
        {
        }

        public ShowEmployeesAction()
        {
        }

        protected override ShowEmployeesForm CreateForm()
        {
            return GamlReader.LoadForm<ShowEmployeesForm>("vch/ShowEmployees.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
	}
}

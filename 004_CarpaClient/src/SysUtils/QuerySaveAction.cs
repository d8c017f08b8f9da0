/*
 * Ties the form loaded from SysUtils/QuerySave.gaml to its service proxy, adding nothing beyond
 * base initialization. One constructor wraps an existing form; the parameterless one leaves
 * creation to CreateForm.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.SysUtils.Proxy;
using Galbenia.Windows;
using Carpa.Collections;
using System.Windows;
using Carpa.Net;
using System.Windows.Controls;
using CarpaClient.Selector;
using Galbenia.Common;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;

namespace CarpaClient.SysUtils
{
    public class QuerySaveAction : PageAction<QuerySaveForm, QuerySaveServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
        }

        public QuerySaveAction(QuerySaveForm form)
            : base(form)
        {
        }

        public QuerySaveAction()
        {
        }

        protected override QuerySaveForm CreateForm()
        {
            return GamlReader.LoadForm<QuerySaveForm>("SysUtils/QuerySave.gaml");
        }
    }
}

/*
 * Backs the QueryCon dialog: its OK handler only calls the form's DoOk, and CreateForm loads the
 * layout from Base/QueryCon.gaml.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class QueryConAction : PageAction<QueryConForm,QueryConServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doOk(Object sender, EventArgs e)
        {
            // No validation or service call happens here, so the form finishes with whatever it
            // holds.
            Form.DoOk();
        }


        public QueryConAction(QueryConForm form) : base(form)
        {

        }

        public QueryConAction()
        {

        }


        protected override QueryConForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<QueryConForm>("Base/QueryCon.gaml");
        }
    }
}

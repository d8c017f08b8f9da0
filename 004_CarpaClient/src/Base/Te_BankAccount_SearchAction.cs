/*
 * Acts as a thin search page action whose OK handler hands control to the form's own DoOk, so the
 * search logic itself lives in the form rather than here.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class Te_BankAccount_SearchAction : PageAction<Te_BankAccount_SearchForm, Te_BankAccount_SearchServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void doOk(object sender, EventArgs e)
        {
            Form.DoOk();
        }
        public Te_BankAccount_SearchAction(Te_BankAccount_SearchForm form)
            : base(form)
		{

		}

		public Te_BankAccount_SearchAction()
		{
		}

		#region Form Create
		protected override Te_BankAccount_SearchForm CreateForm()
		{
            return GamlReader.LoadForm<Te_BankAccount_SearchForm>("Base/Te_BankAccount_Search.gaml");
		}
		#endregion
    }
}

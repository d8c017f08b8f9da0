/*
 * Ties the form defined in Account/CheckeSkLine.gaml to CheckeSkLineServiceProxy through
 * PageAction. It adds no behaviour beyond base initialization and only supplies the form.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Account;


namespace CarpaClient.Account
{
    public class CheckeSkLineAction : PageAction<CheckeSkLineForm, CheckeSkLineServiceProxy>
	{

        public override void Initialize()
        {
            base.Initialize();
        }

		#region Initialize

		public CheckeSkLineAction(CheckeSkLineForm form)
			: base(form)
		{
		}

		public CheckeSkLineAction()
		{
		}

		protected override CheckeSkLineForm CreateForm()
		{
            // The form's layout comes from this gaml path, so renaming that file means changing
            // this string.
            return GamlReader.LoadForm<CheckeSkLineForm>("Account/CheckeSkLine.gaml");
		}
		#endregion
	}
}

/*
 * Runs the copy form. It builds the form from its gaml layout and adds nothing to the base
 * initialization. Its OK handler only calls the form's DoOk.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Controls;
using CarpaServer.Vch;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch;

namespace SelneFen.Vch
{
	public class CopyFormAction : PageAction<CopyFormForm, CopyFormServiceProxy>
	{

		public override void Initialize()
		{
			base.Initialize();
			
		}
		internal void doOk(object sender, EventArgs e)
		{
			Form.DoOk();
		}
		public CopyFormAction(CopyFormForm form)
			: base(form)
		{
		}
		public CopyFormAction()
		{
		}

		protected override CopyFormForm CreateForm()
		{
			return GamlReader.LoadForm<CopyFormForm>(@"Vch/CopyForm.gaml");
		}
	}
}

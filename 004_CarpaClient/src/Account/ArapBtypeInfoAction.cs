/*
 * Opens a page whose form is loaded from Account/ArapBtypeInfo.gaml and paired with
 * ArapBtypeInfoServiceProxy. It adds no handlers of its own beyond the base initialization.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
	public class ArapBtypeInfoAction : PageAction<ArapBtypeInfoForm, ArapBtypeInfoServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		public ArapBtypeInfoAction(ArapBtypeInfoForm form)
			: base(form)
		{
		}

		public ArapBtypeInfoAction()
		{
		}

		protected override ArapBtypeInfoForm CreateForm()
		{
			return GamlReader.LoadForm<ArapBtypeInfoForm>("Account/ArapBtypeInfo.gaml");
		}
	}
}

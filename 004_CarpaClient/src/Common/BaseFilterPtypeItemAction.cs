/*
 * Backs a dialog page whose only handler, doConfirm, accepts the dialog by calling the form's
 * DoOk. When the base page needs a form, CreateForm loads it from the Common/BaseFilterPtypeItem
 * layout file.
 */
namespace CarpaClient.Common
{
	using CarpaServer.Common.Proxy;

	using Galbenia.Windows.Common;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using System;

	[GMap()]
	public class BaseFilterPtypeItemAction : PageAction<BaseFilterPtypeItemForm, BaseFilterPtypeItemServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		public void doConfirm(object sender, EventArgs e)
		{
			this.Form.DoOk();
		}

		public BaseFilterPtypeItemAction(BaseFilterPtypeItemForm form)
			: base(form)
		{
		}

		public BaseFilterPtypeItemAction()
		{
		}

		protected override BaseFilterPtypeItemForm CreateForm()
		{
			return GamlReader.LoadForm<BaseFilterPtypeItemForm>("Common/BaseFilterPtypeItem.gaml");
		}
	}
}

/*
 * Shows the batch voucher error list page, whose form is loaded from its gaml file; confirming
 * only completes the form.
 */
namespace CarpaClient.Vch
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.Vch.Proxy;
	
	public class PassVchBatchErrorListAction : PageAction<PassVchBatchErrorListForm, PassVchBatchErrorListServiceProxy>
	{
		public override void Initialize ()
		{
			base.Initialize ();
		}
		
		/// <summary>
		/// No service call or check is made before DoOk.
		/// </summary>
		internal void doConfirm(object sender, EventArgs e)
		{
			this.Form.DoOk();
		}
		
		public PassVchBatchErrorListAction (PassVchBatchErrorListForm form) : base(form)
		{
		}
		
		public PassVchBatchErrorListAction ()
		{
		}
		
		protected override PassVchBatchErrorListForm CreateForm()
		{
			return GamlReader.LoadForm<PassVchBatchErrorListForm>("Vch/PassVchBatchErrorList.gaml");
		}
	}
}

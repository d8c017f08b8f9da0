/*
 * Shows a filter dialog for physical-inventory base data, loaded from its GAML layout, whose
 * confirm button only closes it with OK.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
	public class PhysicalInventoryBaseFilterAction:PageAction<PhysicalInventoryBaseFilterForm,PhysicalInventoryBaseFilterServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// The button does no validation or saving of its own; closing with OK is its whole effect.
		/// </summary>
		internal void  doConfirm(object sender, EventArgs e)
		{
			Form.DoOk();
		}

		public PhysicalInventoryBaseFilterAction(PhysicalInventoryBaseFilterForm form):base(form)
		{

		}


		#region 私有方法
		public  PhysicalInventoryBaseFilterAction()
		{

		}

		protected override PhysicalInventoryBaseFilterForm CreateForm()
		{
			return GamlReader.LoadForm<PhysicalInventoryBaseFilterForm>("Stock/PhysicalInventoryBaseFilter.gaml");
		}
		#endregion
	}
}

/*
 * Confirms a draft bill validity choice: doConfirm maps the state of ck to a "1" or "2" string in
 * k and then calls DoOk; the form itself comes from a GAML layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
	/// <summary>
	/// 选择票证有效性	/// </summary>
	public class DraftBillSelectStockAction : PageAction<DraftBillSelectStockForm, DraftBillSelectStockServiceProxy>
	{
	
		public override void Initialize()
		{
			base.Initialize();
			
		}
		
		/// <summary>
		/// 确定
		/// </summary>
		public void doConfirm(object sender, EventArgs e)
		{
			// k is written before DoOk is called so that the chosen value ("2" when ck is checked,
			// "1" otherwise) is already set when DoOk runs.
			if(this.Form.ck.IsChecked)
			{
			this.Form.k.Value = "2";
			}else{
			this.Form.k.Value = "1";
			}
			this.Form.DoOk();
		}

		#region 构造函数
		public DraftBillSelectStockAction(DraftBillSelectStockForm form)
			:base(form)
		{
		
		}

		public DraftBillSelectStockAction()
		{
		
		}
		#endregion
		/// <summary>
		/// This path must match where the .gaml layout lives.
		/// </summary>
		protected override DraftBillSelectStockForm CreateForm()
		{
			return GamlReader.LoadForm<DraftBillSelectStockForm>("Vch/DraftBillSelectStock.gaml");
		}
	}
}

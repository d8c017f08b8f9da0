/*
 * Lets the user pick one row from a grid and hand it back. doConfirm takes the selected row,
 * copies its unitsid into typeid, keeps the row in ReturnData and closes the form with DoOk, so a
 * caller reads ReturnData once the form returns.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.ReportSelectorBase.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;


namespace CarpaClient.ReportSelectorBase
{
	/// <summary>
	/// 客户端处理逻辑
	/// </summary>
	public class RUSingleAction : PageAction<RUSingleForm, RUSingleServiceProxy>
	{
		/// <summary>
		/// Null until doConfirm stores a selected row.
		/// </summary>
		private IHashObject _returnData = null;
		public IHashObject ReturnData
		{
			get { return this._returnData; }
			set { this._returnData = value; }
		}
		public override void Initialize()
		{
			base.Initialize();
		}
		public void doConfirm(object sender, EventArgs e)
		{
			IHashObject dataset = Form.grid.SelectedRowData;
			// With no selected row nothing is stored and the form stays open.
			if (dataset == null)
				return;

			// The row also carries its unit id under typeid, so a reader of ReturnData can use
			// either key.
			dataset["typeid"] = dataset.GetValue<string>("unitsid");
			this._returnData = dataset;
			Form.DoOk();
		}
		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="form">客户端窗体对象</param>
		public RUSingleAction(RUSingleForm form) : base(form) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public RUSingleAction() { }

		/// <summary>
		/// 创建客户端窗体对象
		/// </summary>
		protected override RUSingleForm CreateForm()
		{
			return GamlReader.LoadForm<RUSingleForm>("ReportSelectorBase/RUSingle.gaml");
		}

		#endregion
	}
}

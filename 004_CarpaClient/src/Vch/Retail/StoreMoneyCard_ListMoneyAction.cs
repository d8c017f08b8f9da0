/*
 * Backs the stored-value card payment list page. CreateForm loads its layout from a GAML file,
 * Initialize applies the read-only page parameter to the grid, and each row delete must pass a
 * confirmation prompt.
 */
using Galbenia.Windows.Common;
using Carpa.Silverlight;
using Carpa.Collections ;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaServer.vch.Retail.Proxy;

namespace CarpaClient.vch.Retail
{
	/// <summary>
	/// StoreMoneyCard_ListMoneyAction
	/// </summary>
	public class StoreMoneyCard_ListMoneyAction : PageAction<StoreMoneyCard_ListMoneyForm, StoreMoneyCard_ListMoneyServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
            // A true isreadonly parameter hides the delete column and locks the grid. A missing
            // parameter counts as false, so both stay editable.
            this.Form.Grid.Columns["__rowDelete"].IsVisible = !PageParams.GetValue<bool>("isreadonly", false);
            this.Form.Grid.IsReadOnly = PageParams.GetValue<bool>("isreadonly", false);
        }

		#region Event Response 
		internal void OnDeleteRowData(object sender, RowDeleteColumnClickEventArgs e) {
            // Setting e.Cancel when the user declines stops the row from being removed.
            if (!Galbenia.Windows.Common.UIUtils.Confirm("确定将删除此行VIP卡储值支付记录，确定码？"))
                e.Cancel = true;
        }
		#endregion
		#region Constructors
		/// <summary>
		/// 指定表单对象构造
		/// </summary>
		public StoreMoneyCard_ListMoneyAction(StoreMoneyCard_ListMoneyForm form)
			: base(form)
		{
		}
		
		/// <summary>
		/// 缺省构造。
		/// </summary>
		public StoreMoneyCard_ListMoneyAction()
		{
		}
		#endregion

		#region Create Form
		/// <summary>
		/// 创建表单对象。
		/// </summary>
		/// <returns>返回 StoreMoneyCard_ListMoneyForm </returns>
		protected override StoreMoneyCard_ListMoneyForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StoreMoneyCard_ListMoneyForm>("vch/Retail/StoreMoneyCard_ListMoney.gaml");
        }
		#endregion
	}
}

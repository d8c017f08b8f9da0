/*
 * Runs a paged product query report for lend/borrow. Initialize fills the branch label from the
 * page parameters, and export and print are allowed only by their permission flags. The row
 * handlers open a hover tip, a detail page or a trend page for the selected grid row, keyed by
 * ptypeid and typeid. The form layout is loaded from a gaml file.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.LendBorrow.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Utils;



namespace CarpaClient.LendBorrow
{
	// 页面行为类
	[Serializable]
	public class ProductQueryAction : ReportBasePager<ProductQueryForm, ProductQueryServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();  
            // An empty sfullname parameter shows the default label 所辖分支机构; any other value is
            // shown as given.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            // The branch label appears only when SysData.IfSType is set.
            this.Form.stype.IsVisible =SysData.IfSType;		            
		} 

		public override bool ExportLimit()
		{
			// The export button in the base report is gated by this lend/borrow search export
			// permission.
			return Limit.LIMIT_LENDBORROW_SEARCH_EXPORT;
		}

		public override bool PrintLimit()
		{
			// Printing is gated the same way, by the matching print permission.
			return Limit.LIMIT_LENDBORROW_SEARCH_PRINT;
		}
		#region UIEvent
		/// <summary>
		/// 移动查看
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
            // Shows a tip for the row under the mouse.
            new SetTipListTraveler().Set(sender, e);
		}
        /// <summary>
        /// 查看产品模型动态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
            // Opens DetailProductQueryAction for the selected grid row. The row's ptypeid is
            // matched to typeid, and this form's action is passed along.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(DetailProductQueryAction)), this.Form.Action);
        }
        /// <summary>
        /// 查看产品模型走势
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowLine(object sender, EventArgs e)
        {
            // Opens the trend page LineProductQueryAction for the selected row, using the ptype,
            // ptypeid and typeid columns.
            new LineTwoTraveler("ptype", "ptypeid", "typeid", "").ShowLine(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(LineProductQueryAction)));
        }
        #endregion
        #region 构造函数
        public ProductQueryAction(ProductQueryForm form)
			: base(form)
		{
		}
		
		public ProductQueryAction()
		{
		}
		#endregion

		protected override ProductQueryForm CreateForm()
		{
			return GamlReader.LoadForm<ProductQueryForm>("LendBorrow/ProductQuery.gaml");
		}
	}
}

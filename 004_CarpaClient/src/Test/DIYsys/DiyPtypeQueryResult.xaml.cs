/*
 * Shows product query results on a paging report base. Export and print are gated on goods
 * permissions, rows are coloured by status, and hovering shows a tip. View or a double-click opens
 * an edit of the selected row's typeid. The utilities object is created in Initialize, so doView
 * depends on Initialize having run first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Base;
using CarpaServer.Test.DIYsys.Proxy;
using CarpaServer.Test.Proxy;
using Carpa.Net;
using CarpaClient.Plug;

namespace CarpaClient.Test.DIYsys {
	/// <summary>
	/// 页面动作类
	/// </summary>
	public class DiyPtypeQueryResultAction : ReportBasePager<DiyPtypeQueryResultForm, DiyPtypeQueryResultServiceProxy> {
		private BaseIntf baseIntf = null;
		private BaseUtilsClient baseClient;									//基本UI类
		#region 初始化
		public override void Initialize() {
			base.Initialize();
			// baseIntf is still null at this point, so the utilities object is built with a null
			// interface.
			baseClient = new BaseUtilsClient(baseIntf);                          //基础接口类
            
		}
		#endregion
		#region 权限定义
		/// <summary>
		/// 商品目录详表引出权限
		/// </summary>		
		public override bool ExportLimit() {
			return Limit.LIMIT_GOODS_BASE_EXPORT;
		}
		/// <summary>
		/// 商品目录详表打印权限
		/// </summary>		
		public override bool PrintLimit() {
			return Limit.LIMIT_GOODS_BASE_PRINT;
		}
		#endregion
		#region 行渲染事件
		public void doView(object sender, EventArgs e) {
			IHashObject selectedRow = Form.grid.SelectedRowData;
			if (selectedRow == null) {
				return;
			}
			string inputCode = selectedRow["typeid"].ToString();
			//货品类别资料
			PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
			// Opens the edit for the selected typeid through the utilities with type code "P"; a
			// missing selection has already returned.
			baseClient.doEdit(Form, "P", inputCode, false, "", "");
		}
		#endregion

		#region 以下为继承 ReportBase<DiyPtypeQueryResultForm, DiyPtypeQueryResultServiceProxy, BaseIntf> 类的公用方法
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
			bool out_flag = false;						//是否显示底部商品图片
			// out_flag is false, so the tip helper is told not to show the bottom product picture.
			new SetTipBaseTraveler( out_flag).SetTipBase(sender, e);
		}
		public void doRending(object sender, DataGridRowRenderingEventArgs e) {
			// deleted is tested first, so a row that is both deleted and stopbuy gets the stopped
			// colour; rows with neither keep the default colour.
			if (((e.RowData as IHashObject).GetValue<int>("deleted")) == 1) {		//已经停用的
				e.TextColor = CarpaClient.Base.BaseUtilsClient.stopColor();	//停用商品
			} else if (((e.RowData as IHashObject).GetValue<int>("stopbuy")) == 1) {
						e.TextColor = CarpaClient.Base.BaseUtilsClient.stopbuyColor();			//停采商品
			}
		}
		public void doRowDbClick(object sender, EventArgs e) {
			doView(sender, e);       //双击查看
		}
		#endregion
		#region 窗体产生方式
		/// <summary>
		/// 新建窗体产生方式
		/// </summary>
		public DiyPtypeQueryResultAction(DiyPtypeQueryResultForm form)
			: base(form) {
		}
		public DiyPtypeQueryResultAction() {
		}
		protected override DiyPtypeQueryResultForm CreateForm() {
			return GamlReader.LoadForm<DiyPtypeQueryResultForm>("Test/DIYsys/DiyPtypeQueryResult.gaml");		// GAML方式加载窗体
		}
		#endregion
	}
}

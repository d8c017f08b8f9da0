/*
 * Backs a dialog for picking a customised field from a grid. When the user confirms a row, the
 * row's "custfieldid" and "custfieldname" go into the hidden SelectId and SelectName controls.
 * DoOk then closes the dialog, and the caller reads the choice from those controls. With no row
 * selected the handler returns and the dialog stays open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.BillCodeSet.Proxy;

//@CodeCopy
//MdStart
namespace CarpaClient.BillCodeSet
{	/// <summary>
	/// 表单操作类文件: BillConfigSelectCustFieldAction
	/// 创建时间：2009-08-15
	/// 说明：本文件只能手动修改
	/// </summary>
	public class BillConfigSelectCustFieldAction:PageAction<BillConfigSelectCustFieldForm,BillConfigSelectCustFieldServiceProxy>
	{
		#region 初始化
		/// <summary>
		/// 表单初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}
		#endregion
		#region SelectCustField()
		/// <summary>
		/// 选择客户化字段
		/// </summary>
		internal void SelectCustField(object sender,EventArgs e)
		{
			var rowdata = this.Form.FieldGrid.SelectedRowData;
			if(rowdata == null)
				return;
			// Both keys are read with ToString, so a row lacking either value throws before DoOk
			// is reached.
			this.Form.SelectId.Value=rowdata["custfieldid"].ToString() ;
            this.Form.SelectName.Value = rowdata["custfieldname"].ToString();
			this.Form.DoOk();
		}
		#endregion
        #region 构造函数

		/// <summary>
		/// 用表单作为参数的构造函数
		/// </summary>
		/// <param name="form">表单(BillConfigSelectCustFieldForm)实例</param>
		public BillConfigSelectCustFieldAction(BillConfigSelectCustFieldForm form):base(form)
		{
		}
		/// <summary>
		/// 不指定表单的构造函数
		/// </summary>
		public BillConfigSelectCustFieldAction()
		{
		}
		/// <summary>
		/// 装载页面方法
		/// </summary>
		/// <returns></returns>
		protected override BillConfigSelectCustFieldForm CreateForm()
		{
            return GamlReader.LoadForm<BillConfigSelectCustFieldForm>("BillCodeSet/BillConfigSelectCustField.gaml");
		}
		#endregion
	}
	//MdEnd
}

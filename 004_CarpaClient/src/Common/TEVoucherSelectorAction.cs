/*
 * Backs a voucher picking dialog. It loads its form from a gaml layout and clears the
 * show-selected box at start, and doFilter reloads the grid through its pager using the period,
 * type and cash filters. The select handler stores the grid's current row in ReturnValue. It
 * closes the form with DoOk only when a row is chosen and its isselected field is not "√", so the
 * caller can then read ReturnValue. A separate handler opens the chosen row's voucher in a modal
 * page.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
	/// <summary>
	/// 凭证代理类.
	/// </summary>
	public class TEVoucherSelectorAction : PageAction<TEVoucherSelectorForm, CarpaServer.Common.Proxy.TEVoucherSelectorServiceProxy>
	{
		private IHashObject returnValue;
		/// <summary>
		/// 返回当前选择的行数据.
		/// </summary>
		public IHashObject ReturnValue {
			get { return returnValue; }
			set { returnValue = value; }
		}
		
		/// <summary>
		/// 初始化输入操作
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		    this.Form.ShowSelected.IsChecked=false;
		}
		
		/// <summary>
		/// 单击确定按钮.
		/// </summary>
		/// <param name="sender">参数.</param>
		/// <param name="e">参数.</param>
		internal void doBtnSelectClick(object sender, System.EventArgs e)
		{
			// ReturnValue is assigned before the checks, so it still holds a rejected row while
			// the dialog stays open.
			ReturnValue = Form.grid.SelectedRowData;
			if (ReturnValue == null)
			{
				MessageBox.Show("请选择凭证！");
			}
			else if (ReturnValue.GetValue<string>("isselected","") == "√")
			{
				// A row marked "√" is already in use. A row with no isselected field reads as ""
				// and is accepted.
				MessageBox.Show("凭证已经被选用过，不能再选择使用了！");
			}
			else
			{
				Form.DoOk();
			}
		}
		
		internal void doShowVoucher(object sender, EventArgs e) {
			IHashObject rd = this.Form.grid.SelectedRowData;
			// Without a selected row the handler does nothing.
			if (rd == null)
				return;
			HashObject hobj = new HashObject();
			hobj.Add("BillnumberId", rd["billnumberid"]);
			hobj.Add("showsourcebill", "1");
			hobj.Add("istevoucherselector", "1");
			hobj.Add("queryauditatype", 1);
			// NewVoucherShow decides the path: either the AC voucher page, or the URL returned by
			// doReturnVchUrl(210) opened through PageManager. Both receive the same hobj
			// parameters.
			if(SysData.NewVoucherShow){
				var page=new AC.SpecialtyUIVoucherBill();
				page.PageParams=hobj;
				page.ShowModal();
			}else{
				var item = CommonUtils.doReturnVchUrl(210);
				UIUtils.CheckError(item["url"] == null, "没有找到单据链接地址！");
				// The width is forced to 970, while the height still comes from the returned item.
				item["width"] = 970;
				PageManager.ShowModal(item["url"].ToString(), hobj, Convert.ToDouble(item["width"]), Convert.ToDouble(item["height"]));
			}
		}

		/// <summary>
		/// 过滤数据操作
		/// </summary>
		/// <param name="sender">参数.</param>
		/// <param name="e">参数.</param>
		internal void doFilter(object sender, System.EventArgs e)
		{
			IHashObject queryparam = new HashObject();
			queryparam["period"] = this.Form.VoucherPeriod.Value;
			// The mapping is inverted: a checked box sends 0 and an unchecked box sends 1.
			queryparam["showselected"] = this.Form.ShowSelected.IsChecked ? 0 : 1;//凭证是否被使用。
			queryparam["stypeid"] = this.Form.Stype.Value;
			queryparam["iscash"] = this.Form.IsCash.Value;

			this.Form.grid.Pager.Refresh(queryparam);
		}
		
		/// <summary>
		/// 构建一个UIAction代理类.
		/// </summary>
		/// <param name="form">凭证选择界面.</param>
		public TEVoucherSelectorAction(TEVoucherSelectorForm form) : base(form)
		{
		}

		/// <summary>
		/// 构建一个空的UIAction代理类.
		/// </summary>
		public TEVoucherSelectorAction()
		{
		}

		/// <summary>
		/// 创建界面.
		/// </summary>
		/// <returns>界面实例.</returns>
		protected override TEVoucherSelectorForm CreateForm()
		{
			return GamlReader.LoadForm<TEVoucherSelectorForm>("Common/TEVoucherSelector.gaml");
		}
	}
}

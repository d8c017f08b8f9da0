/*
 * Runs a selection dialog in which the user searches a grid and picks a row, which becomes
 * ReturnValue before the form closes through DoOk. doFilter rebuilds the pager arguments on each
 * search. Enter and double-click both go through doConfirm, so a caller reads ReturnValue once the
 * dialog has ended.
 */
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Common.Proxy;

namespace CarpaClient.Common {

	/// <summary>
	/// 凭证来源选择器实例.
	/// </summary>
	public class AcVoucherGroupSelectorAction : PageAction<AcVoucherGroupSelectorForm, AcVoucherGroupSelectorServiceProxy> {
		
		// 返回值
		private IHashObject dvc;
		
		/// <summary>
		/// 初始化.
		/// </summary>
		public override void Initialize() { 
			base.Initialize();
		}
		
		/// <summary>
		/// 获取返回值.
		/// </summary>
		public IHashObject ReturnValue {
			get { return dvc; }
			private set { dvc = value; }
		}
	
		/// <summary>
		/// 搜索.
		/// </summary>
		public void doFilter(object sender, EventArgs e) {
			IHashObject args = new HashObject();
			args["search"] = Convert.ToString(Form.search.Value);
			args["vgid"] = null;
			// type is 2 when search text is present and 0 when the text is empty; vgid is always
			// sent as null.
			args["type"] = (Convert.ToString(Form.search.Value) != "" ? 2 : 0);
			Form.grid.Pager.Refresh(args); // 搜索
		}

		/// <summary>
		/// 确定选择.
		/// </summary>
		public void doConfirm(object sender, EventArgs e) {						
			IHashObject hobj = (IHashObject)Form.grid.SelectedRowData;
			// A missing or empty selection leaves the dialog open and ReturnValue unchanged.
			if(hobj == null || hobj.Count <= 0) return;

			this.ReturnValue = hobj;
			Form.DoOk();
		}
		/// <summary>
		/// 回车.
		/// </summary>
		public void doRowEnterClick(object sender, System.ComponentModel.CancelEventArgs e) {
			doConfirm(sender, e);
		}

		/// <summary>
		/// 双击.
		/// </summary>
		public void doRowDbClick(object sender, EventArgs e) {
			doConfirm(sender, e);
		}
        
		/// <summary>
		/// 构造方法.
		/// </summary>
		public AcVoucherGroupSelectorAction(AcVoucherGroupSelectorForm form) : base(form) {}
		
		/// <summary>
		/// 构造方法.
		/// </summary>
		public AcVoucherGroupSelectorAction() : base() {}
		
		/// <summary>
		/// 创建由此实例所管理的窗体.
		/// </summary>
		protected override AcVoucherGroupSelectorForm CreateForm() {
			return GamlReader.LoadForm<AcVoucherGroupSelectorForm>("Common/AcVoucherGroupSelector.gaml");
		}
	}
}

// Written after the search pages' callers (AtypeSearch, BtypeSearch, BranchSearch, EmployeeSearch, PtypeSearch, StockSearch, IniGoods, BranchList) and FilterTravelerToAnother.
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
	/// <summary>
	/// 取分类路径的页面（各页面的 FzGetPath 调本页服务的 FzGetPath）
	/// </summary>
	public interface BaseFzPathIntf
	{
		void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess);
	}

	public partial class BaseUtilsClient
	{
		/// <summary>
		/// 查询页的确定：以界面上的条件（编号、全名等）重新查询本页的列表
		/// </summary>
		public void doConfirm1(Galbenia.Windows.Controls.Form form)
		{
			RefreshSearch(form, new HashObject());
		}

		/// <summary>
		/// 会计科目查询页的确定：条件另带加盟类型（jmtype）与科目类型（type）
		/// </summary>
		public void doConfirm1(Galbenia.Windows.Controls.Form form, int jmType, int type)
		{
			IHashObject extra = new HashObject();
			extra["jmtype"] = jmType;
			extra["type"] = type;
			RefreshSearch(form, extra);
		}

		/// <summary>
		/// 列表页的查询：带上列表的查询参数与界面上的条件，打开查询页
		/// </summary>
		public void doConfirm(Galbenia.Windows.Controls.Form form, PageAction searchAction)
		{
			IHashObject queryParams = SearchParams(form);
			queryParams.CopyTo(searchAction.PageParams);
			searchAction.ExecuteMDI();
		}

		private static IHashObject SearchParams(Galbenia.Windows.Controls.Form form)
		{
			DataGrid grid = form.GetControl<DataGrid>("grid");
			IHashObject queryParams = grid.Pager.QueryParams.Clone();
			form.SaveData().CopyTo(queryParams, true);
			queryParams["searchflag"] = true;
			return queryParams;
		}

		private static void RefreshSearch(Galbenia.Windows.Controls.Form form, IHashObject extra)
		{
			IHashObject queryParams = SearchParams(form);
			extra.CopyTo(queryParams, true);
			form.GetControl<DataGrid>("grid").Pager.Refresh(queryParams);
		}

		/// <summary>
		/// 取选中资料的分类路径，显示在页面的 path 上；服务器没有路径时显示传入的名称（全名，否则页面标题）。
		/// mode "A" 的 typeid 与 branchid 以下划线相连（服务器按第一个下划线拆开）
		/// </summary>
		public void FzGetPath(Galbenia.Windows.Controls.Form form, string mode, string typeid, string fullname, string title = "", string branchid = "")
		{
			Label path = form.GetControl<Label>("path");
			string id = mode == "A" ? typeid + "_" + branchid : typeid;
			((BaseFzPathIntf)baseIntf).FzGetPath(mode, id, delegate(string result)
			{
				string name = string.IsNullOrEmpty(result) ? (string.IsNullOrEmpty(fullname) ? title : fullname) : result;
				path.Text = "分类路径：" + name;
			});
		}
	}
}
